/*
 * Checks one posted file against a list of allowed extensions and a size limit in kilobytes, then
 * saves it under a unique name in a target folder. Callers set PostedFile, SavePath, FileLength
 * and Extension, call Upload, and then read Meg, FileName and FileLength. After a successful save,
 * FileLength holds the saved file's size in KB instead of the limit.
 */
using System;
using System.IO;
using System.Web;
namespace Com
{
	public class UpLoad
	{
		string m_msg;
		HttpPostedFile m_postedfile=null;
		string m_savepath="";
		string m_extension="";
		string m_FileName="";
		int m_filelength=0;
		
		public UpLoad()
		{
		}
		public string FileName
		{
			get{return m_FileName;}
		}
		public string Meg
		{
			get {return m_msg;}
		}
		public HttpPostedFile PostedFile
		{

			get{return m_postedfile;}
			set{ m_postedfile=value;}
		}
		/// <summary>
		/// When no path is set, this falls back to the application's physical root. The value is
		/// joined directly to the file name, so a path that is set must end with a separator.
		/// </summary>
		public string SavePath
		{
			get
			{
				if(m_savepath!="")
					return m_savepath;
				else
					return HttpContext.Current.Request.PhysicalApplicationPath;
			}
			set{m_savepath=value;}
		}
		/// <summary>
		/// Zero means unset, which gives a default limit of 600 KB.
		/// </summary>
		public int FileLength
		{
			get 
			{
				if(m_filelength!=0)
					return m_filelength;
				else
					return 600;
			}
			set{m_filelength=value;}
		}
		/// <summary>
		/// A comma-separated list of lowercase extensions, with no dots; the default is "rar".
		/// </summary>
		public string Extension
		{
			get
			{
				if(m_extension!="")
					return m_extension;
				else
					return "rar";
			}
			set{m_extension=value;}
		}
		//上传文件
		public bool Upload()
		{
			bool result=false;
			if(PostedFile!=null)
			{
				string fileext=Path.GetExtension(PostedFile.FileName).TrimStart('.').ToLower();
				// Putting commas around both the list and the extension matches only whole
				// entries. With "rar,zip", ",zip," is found but ",zi," is not.
				if((","+Extension+",").IndexOf(","+fileext+",")==-1)
				{
					m_msg="请上传"+Extension+"类型文件!";
					result = false;
				}
				else if(PostedFile.ContentLength > FileLength*1024)
				{
					m_msg="请上传小于"+FileLength+"kb的文件!";
					result = false;
				}
				else
				{
					try
					{
						// The timestamp makes names sort by upload time. The GUID keeps names
						// distinct when two uploads fall in the same second.
						string filename=DateTime.Now.ToString("yyyyMMddHHmmss")+Guid.NewGuid().ToString("N")+"."+fileext;
						PostedFile.SaveAs(SavePath+filename);
						m_FileName=filename;

						// This adds one KB to the whole-KB count. 100 bytes gives 1, and 2048
						// bytes gives 3.
						FileLength=PostedFile.ContentLength/1024+1;
						m_msg="文件上传成功!";
						result = true;
					}
					catch
					{
						m_msg="文件上传失败!";
						result = false;
					}
				}
			}
			else
			{
				m_msg ="请正确选择上传目录!";
				result = false;
			}
			return result;
		}
	}
}
