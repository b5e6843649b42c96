/*
 * A server control that wraps a file input and saves the posted file to a server directory on
 * demand. The page sets FilePath, FileProperty (the allowed extensions), FileSize (a limit in KB)
 * and Must, then calls UpFile on postback. UpFile checks, in order, that a file was chosen, that
 * the directory exists, the extension and the size. It then saves the file under a name made of a
 * timestamp and a GUID. The outcome goes into GetUploadFileBool, and FileName holds either the
 * stored name or a message for the user. After a save, FileSize and FileType are overwritten with
 * the measured values. UploadDesigner shows a plain file box at design time.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Design;

/// <summary>
/// Up 的摘要说明
/// </summary>
namespace WebControlForCalderia
{
	[ToolboxData("<{0}:AspNetUploadFile runat=server></{0}:AspNetUploadFile>"),
	Description("ASP.Net Web应用程序文件上传控件"),
	Designer("WebControlForCalderia.UploadDesigner,WebControlForCalderia")]
	public class AspNetUploadFile : System.Web.UI.WebControls.WebControl,INamingContainer
	{
		#region 变量区
		/// <summary>
		/// Plain fields, not ViewState, so FilePath, FileProperty, FileSize and FileType must be
		/// set again on every request before UpFile runs.
		/// </summary>
		private string filepath;
		private string fileproperty;
		private string filetype;
		/// <summary>
		/// Limit in KB, where 0 means no limit; after a successful save it holds the measured size
		/// instead.
		/// </summary>
		private int  filesize;
		#endregion
		
		#region 自定义控件区
		Panel Panel1 = new Panel();
		
		/// <summary>
		/// The input whose posted file UpFile reads. CreateChildControls puts it in the control
		/// tree.
		/// </summary>
		HtmlInputFile filUpload = new HtmlInputFile();
		#endregion

		#region 属性方法区
		public AspNetUploadFile()
		{
		}
		[Browsable(true),
		Category("自定义选项"),
		DefaultValue(false),
		Description("在页面中上传文件栏目是否为必填栏目")]
		public bool Must
		{
			get
			{
				// Kept in ViewState under the key "ShowFirstLast" so it survives postbacks; when
				// the key is absent it reads as false.
				object o = ViewState["ShowFirstLast"]; 
				return( o == null ) ? false : (bool)o;
			}
			set
			{
				ViewState["ShowFirstLast"] = value; 
			}

		}

		[Category("自定义选项"),
		Description("文件上传路径,不填写则为当前页路径"),
		Browsable(true)]
		public string FilePath
		{
			get
			{
				return filepath;
			}
			set
			{
				filepath = value;
			}
		}
		
		[Category("自定义选项"),
		Description("文件大小(Kb,为0则不限制文件大小)"),
		Browsable(true)]
		public int FileSize
		{
			get
			{
				return filesize;
			}
			set
			{
				filesize = value;
			}
		}

		[Category("自定义选项"),
		Description("上传文件类型(如zip,rar,jpg,jpeg...)"),
		Browsable(true)]
		public string FileProperty
		{
			get
			{
				return fileproperty;
			}
			set
			{
				fileproperty = value;
			}
		}

		/// <summary>
		/// Has no designer attributes; UpFile sets it to the posted file's content type after it
		/// saves the file.
		/// </summary>
		public string FileType
		{
			get
			{
				return filetype;
			}
			set
			{
				filetype = value;
			}

		}

		[Browsable(false)]
		public string FileName
		{
			// Holds either the saved file name or a user-facing error message; GetUploadFileBool
			// tells which one.
			get{return (string)ViewState["_GetUploadFileStau"];}
			set{ViewState["_GetUploadFileStau"] = value;}
		}


		[Browsable(false)]
		public bool GetUploadFileBool
		{
			// The getter unboxes the ViewState entry directly, so read it only after UpFile has
			// run, because UpFile always stores a value here.
			get{return (bool)ViewState["_GetUploadFileBool"];}
			set{ViewState["_GetUploadFileBool"] = value;}
		}
		
		#endregion
		
		#region 上传图像及数据方法

		/// <summary>
		/// 上传方法
		/// </summary>
		/// <returns></returns>
		public bool UpFile()
		{
			string exName;//用于文件类型判断
			int FilesizeInt;//用于文件大小接收
			bool  blUpSave= false;

			// filUpload has to be in the control tree, which CreateChildControls does, before its
			// Value and PostedFile are read.
			this.EnsureChildControls();

			GetUploadFileBool = true;
			//如果文件路径为空 
			if (filUpload.Value == null || filUpload.Value == "")
			{
				// No file chosen: this is an error only when Must is set. Otherwise
				// GetUploadFileBool is true and FileName is "", but UpFile still returns false
				// because nothing was saved.
				if (Must)
				{
					GetUploadFileBool=false;
					FileName = "请正确选择上传文件";
				}
				else
				{
					GetUploadFileBool=true;
					FileName = "";
				}
			}
			else if (filUpload.PostedFile == null || Convert.ToString(filUpload.PostedFile) == "")
			{
				GetUploadFileBool=false;
				FileName = "请正确选择上传文件";
			}
			else if (Directory.Exists(FilePath))
			{
				//取出HTML控件的value存储的值
				HttpPostedFile objpf = filUpload.PostedFile;
				// The extension is taken without its dot and in lower case: Photo.JPG gives jpg.
				exName = Path.GetExtension(objpf.FileName).TrimStart('.').ToLower();//取出上传文件的扩展名
				if (FileProperty!="" && FileProperty != null)
				{
					// Commas around both the list and the extension make only whole entries match.
					// With "zip,rar,jpg", ",jpg," is found but ",jp," is not. List entries must be
					// lower case and without spaces to match the lowered extension.
					string strFileType = "," + FileProperty + ",";
					if(strFileType.IndexOf("," + exName + ",") > -1)
					{
						GetUploadFileBool=true;
						FileName = exName;
						// The size is rounded up to KB plus one: 500 bytes gives 1 and 2048 bytes
						// gives 3, so with FileSize 2 a file of exactly 2048 bytes is rejected.
						FilesizeInt = objpf.ContentLength/1024 + 1;
						if (FileSize != 0)
						{
							if (FilesizeInt > FileSize)
							{
								GetUploadFileBool=false;
								FileName = "请输入小于" + FileSize.ToString() + "kb的文件";
								blUpSave= false;
							}
							else
							{
								Random  rndNum = new Random();
								
								//获得一个唯一的上传文件名
								string strTempFilename = DateTime.Now.ToString("yyyyMMddHHmmss")+Guid.NewGuid().ToString("N")+ "." +exName;
								//存储文件
								filUpload.PostedFile.SaveAs(Path.Combine(FilePath,strTempFilename));
								// From here FileName switches from a message to the stored
								// timestamp+GUID name, and FileSize and FileType take the measured
								// KB and the content type.
								GetUploadFileBool=true;
								FileName = strTempFilename;
								FileSize = FilesizeInt;
								FileType = filUpload.PostedFile.ContentType;
								
								blUpSave= true;
							}
						}
						else
						{
							//获得一个唯一的上传文件名
							string strTempFilename = DateTime.Now.ToString("yyyyMMddHHmmss")+Guid.NewGuid().ToString("N")+ "." +exName;
							//存储文件
							filUpload.PostedFile.SaveAs(Path.Combine(FilePath,strTempFilename));
							GetUploadFileBool=true;
							FileName = strTempFilename;
							FileSize = FilesizeInt;
							FileType = filUpload.PostedFile.ContentType;

							blUpSave= true;
						}
					}
					else
					{
						GetUploadFileBool=false;
						FileName = "请选择" + FileProperty + "类型文件上传";
						blUpSave= false;
					}
				}
				else
				{
					// No extension list is set, so any extension is accepted and only the size
					// rule applies.
					FilesizeInt = objpf.ContentLength/1024 + 1;
					if (FileSize != 0)
					{
						if (FilesizeInt > FileSize)
						{
							GetUploadFileBool=false;
							FileName = "请输入小于" + FileSize + "kb的文件";
							blUpSave= false;
						}
						else
						{
							//获得一个唯一的上传文件名
							string strTempFilename = DateTime.Now.ToString("yyyyMMddHHmmss")+Guid.NewGuid().ToString("N")+ "." +exName;
							//存储文件
							filUpload.PostedFile.SaveAs(Path.Combine(FilePath,strTempFilename));
							GetUploadFileBool=true;
							FileName = strTempFilename;
							FileSize = FilesizeInt;
							FileType = filUpload.PostedFile.ContentType;

							blUpSave= true;
						}
					}
					else
					{
						//获得一个唯一的上传文件名
						string strTempFilename = DateTime.Now.ToString("yyyyMMddHHmmss")+Guid.NewGuid().ToString("N")+ "." +exName;
						//存储文件
						filUpload.PostedFile.SaveAs(Path.Combine(FilePath,strTempFilename));
						GetUploadFileBool=true;
						FileName = strTempFilename;
						FileSize = FilesizeInt;
						FileType = filUpload.PostedFile.ContentType;

						blUpSave= true;
					}
				}
			}
			else
			{
				// Directory.Exists is given FilePath unchanged, so it must be a physical path on
				// the server; a null or missing directory ends up here.
				GetUploadFileBool=false;
				FileName = "请正确选择上传目录";
				blUpSave= false;
			}
			
			// True only on the branches that actually wrote a file.
			return blUpSave;
		}
		#endregion

		#region 覆盖方法
		protected override void CreateChildControls() 
		{   
			// Panel1 is added empty; only the file input renders any content.
			this.Controls.Add(Panel1);
			this.Controls.Add(filUpload);
		}
		#endregion
	}
}//命名空间结束

//定义一个设计类专门控制自定义控件在设计环境下的行为
namespace WebControlForCalderia
{
	/// <summary>
	/// Design-time view for AspNetUploadFile.
	/// </summary>
	public class UploadDesigner : System.Web.UI.Design.ControlDesigner
	{
		public UploadDesigner()
		{		
		}

		//指定使用接口提供服务的主模块,获得HTML

		public override string GetDesignTimeHtml()
		{
			AspNetUploadFile UPF = (AspNetUploadFile)Component;
			System.IO.StringWriter tsw = new System.IO.StringWriter();
			System.Web.UI.HtmlTextWriter thw = new System.Web.UI.HtmlTextWriter(tsw);
			System.Web.UI.HtmlControls.HtmlInputFile HifUpload = new HtmlInputFile();
			// Renders a new, unattached file input to a string, so the designer shows a file box
			// whatever the control's properties are.
			HifUpload.RenderControl(thw);
			return tsw.ToString();
		} 

		protected override string GetErrorDesignTimeHtml(System.Exception e)
		{
			// Shows the exception message in the designer's standard placeholder box instead of
			// the control.
			string strError="创建控件时出错！" + e.Message;//定义错误信息
			return CreatePlaceHolderDesignTimeHtml(strError);
		}
	}
}
