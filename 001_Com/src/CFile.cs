/*
 * Provides file-system helpers for the site. It offers a recursive directory copy and a recursive
 * directory delete. Two listings turn each subfolder of a path into a DataTable row holding an
 * image tag and the folder name, and GetTime returns the creation time of the application's
 * UserControls folder. CopyDir reports failure by returning false, while DeletetDir reports it by
 * throwing.
 */
using System;
using System.Data;
using System.Web;
using System.IO;
using System.Security.Cryptography;



namespace Com
{

	/// <summary>
	/// CFile 文件与目录操作
	/// </summary>
	public class CFile
	{
		public CFile()
		{
		}

  //复制文件夹
  public static bool CopyDir(string path,string destPath)
  {
   DirectoryInfo dir=new DirectoryInfo(path);
   DirectoryInfo destdir=new DirectoryInfo(destPath);
   bool bcopy=false;
   // Any exception, including the ones thrown on purpose below, ends the copy and leaves bcopy
   // false; files already copied stay where they are.
   try
   {
   if(dir.Exists)//源目录存在时才复制
   {
     // The destination's parent must already exist; only the last level of the destination is
     // created here.
     if(!destdir.Parent.Exists) throw new Exception();
    if(!destdir.Exists)destdir.Create();
    //复制文件
    foreach(FileInfo file in dir.GetFiles())
    {
     file.CopyTo(destPath+"/"+file.Name,true);
    }
    //复制子目录
    foreach(DirectoryInfo subdir in dir.GetDirectories())
    {
     // Recurses once per subfolder, so a failure at any depth makes the whole call return false.
     if(!CopyDir(subdir.FullName,Path.Combine(destdir.FullName,subdir.Name))) throw new Exception();
    }
   }
   // A missing source directory also reaches this line, so the call returns true with nothing
   // copied.
   bcopy=true;
    }
    catch {}
   return bcopy;
  }

  //删除文件夹
	public static void DeletetDir(string path) 
	{ 
      
      
        if(System.IO.Directory.Exists(path)) 
        { 
            try
            { 
                System.IO.Directory.Delete(path,true);//删除目录下的所有子目录和文件 
            } 
            catch(Exception e) 
            { 
                throw new Exception("产生了一个错误()-> " + e.ToString());
            } 
        } 
     
	} 

  
  #region Other Operations
  public DataTable GetLogo(string path)
  {
   DataTable dt=new DataTable();
   dt.Columns.Add(new DataColumn("pic"));
   dt.Columns.Add(new DataColumn("modname"));
   DataRow dr;
   DirectoryInfo di=new DirectoryInfo(path);
   string pic="";
   if(di.Exists)
   {
    foreach(DirectoryInfo d in di.GetDirectories())
    {
     pic="<img src=Logo/"+d.Name+"/mod.jpg width=100 height=100>";
     dr=dt.NewRow();
     dr[0]=pic;
     dr[1]=d.Name;
     dt.Rows.Add(dr);
    }
   }
   return dt;
  }

  public DataTable GetMod(string path)
  {
   DataTable dt=new DataTable();
   dt.Columns.Add(new DataColumn("pic"));
   dt.Columns.Add(new DataColumn("modname"));
   DataRow dr;
   DirectoryInfo di=new DirectoryInfo(path);
   string pic="";

  

   if(di.Exists)
   {
    foreach(DirectoryInfo d in di.GetDirectories())
    {
     pic="<img src=Mod/"+d.Name+"/mod.gif width=150 height=100>";
     dr=dt.NewRow();
     dr[0]=pic;
     dr[1]=d.Name;
     dt.Rows.Add(dr);
    }
   }
   return dt;
  }
	#endregion

	public static DateTime GetTime()
		{
		string uc=System.Web.HttpContext.Current.Request.PhysicalApplicationPath+"UserControls";
		DirectoryInfo d=new DirectoryInfo(uc);
		return d.CreationTime;

		}

	}
}
