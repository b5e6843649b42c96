using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.ComponentModel;
using System.Design;
using System.Drawing;
using System.Drawing.Imaging;

namespace WebControlForCalderia
{
	[ToolboxData("<{0}:AspUpImage runat=server></{0}:AspUpImage>"),
	Description("ASP.Net Web应用程序图像上传控件"),
	Designer("WebControlForCalderia.UpImageDesigner,WebControlForCalderia")]
	public class AspUpImage : System.Web.UI.WebControls.WebControl,INamingContainer
	{
		#region 变量区
		/// <summary>
		/// newname and oldname are set only when the matching save path is configured and written;
		/// m_BigSize is the upload size in KB; m_Meg holds the last validation or error message.
		/// </summary>
		private string newname;
		private string oldname;
		private string oSavePath;
		private string zSavePath;
		private string copyright;
		private int zipRate;
		private int m_FileSize;
		private int m_BigSize;
		private string m_Meg;
		
		
		#endregion
		
		#region 自定义控件区
		Panel Panel1 = new Panel();
		
		/// <summary>
		/// The input whose posted data UpImages reads; it is added to the control tree in
		/// CreateChildControls.
		/// </summary>
		HtmlInputFile filUpload = new HtmlInputFile();
		#endregion
		
		#region 属性方法区
		public AspUpImage()
		{
		}

		public string NewName
		{
			get
			{
				return newname;
			}
		}

		public string OldName
		{
			get
			{
				return oldname;
			}
		}

		public int FileSize
		{
			get
			{
				return m_FileSize;
			}
			set
			{
				m_FileSize = value;
			}
		}


		public int BigSize
		{
			get
			{
				return m_BigSize;
			}
		}

		public bool Must
		{
			get
			{
				// Stored in ViewState under "ShowFirstLast"; it defaults to false when unset.
				object o = ViewState["ShowFirstLast"]; 
				return( o == null ) ? false : (bool)o;
			}
			set
			{
				ViewState["ShowFirstLast"] = value; 
			}

		}

		public string FileProperty
		{
			// A comma-separated extension list kept in ViewState; when null or empty, any
			// extension passes.
			get{return (string)ViewState["_FileProperty"];}
			set{ViewState["_FileProperty"] = value;}
		}
		
		/// <summary>
		/// No success path assigns this, so it keeps whatever value it had when the image is saved.
		/// </summary>
		public string Meg
		{
			get
			{
				return m_Meg;
			}
		}

		[Browsable(true),
		Description("设置压缩后图片高或宽的最大值")]
		public int ZipRate
		{
			// The maximum edge length of the thumbnail in pixels; UpImages turns 0 into 100.
			get
			{
				return zipRate;
			}
			set
			{
				zipRate = value;
			}
		}

		[Browsable(true),
		Description("原始图片保存路径")]
		public string OldSavePath
		{
			get
			{
				return oSavePath;
			}
			set
			{
				oSavePath = value;
			}
		}

		[Browsable(true),
		Description("压缩后图片保存路径")]
		public string NewSavePath
		{
			get
			{
				return zSavePath;
			}
			set
			{
				zSavePath = value;
			}
		}

		[Description("版权信息"),
		Browsable(true)]
		public string CopyRight
		{
			get
			{
				return copyright;
			}
			set
			{
				copyright = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Maps 0 to 100 and returns any other value unchanged, negative ones included.
		/// </summary>
		private int GetSum(int izipRate)
		{
			if (izipRate==0)
			{
				izipRate=100;				
			}
			
			return izipRate;
		}

		#region 上传图像及数据方法

		/// <summary>
		/// 上传图片方法 old
		/// </summary>
		public void UpImages()
		{
			//判断文件路径是否为空 
			this.EnsureChildControls();
			// Both an empty value and a missing posted file set a message only when Must is true,
			// and otherwise return silently with Meg set to "".
			if (filUpload.Value == null || filUpload.Value == "")
			{
				if (Must)
				{
					m_Meg="请正确选择图片";
				}
				else
				{
					m_Meg="";
				}
			}
			else if (filUpload.PostedFile == null || Convert.ToString(filUpload.PostedFile) == "")
			{
				if (Must)
				{
					m_Meg="请正确选择图片";
				}
				else
				{
					m_Meg="";
				}
			}
			else 
			{
				HttpPostedFile ImgFile = filUpload.PostedFile;

				//判断文件类型
				string exName,strFileType;
				// Whole-entry match against ",list,": with "jpg,gif", "jpg" passes and "jp" is
				// rejected with a message.
				if (FileProperty!="" && FileProperty != null)
				{
					exName = Path.GetExtension(ImgFile.FileName).TrimStart('.').ToLower();//取出上传文件的扩展名
					strFileType = "," + FileProperty + ",";
					if(strFileType.IndexOf("," + exName + ",") < 0)
					{
						m_Meg = "只能选择" + FileProperty + "类型图片";
						return;
					}
				}

				//设置文件随机名组件
				Random rndNum = new Random(Guid.NewGuid().GetHashCode());
				
				//获得一个唯一的上传文件名
				//故意回避了程序设计的方法,不用GUID产生唯一的文件名
				string strName = rndNum.Next().ToString()+ rndNum.NextDouble().ToString().Substring(3);
				// Both files share one random base and differ only by the _b and _s suffix, so the
				// original and the thumbnail can be paired by name.
				string big_img,sm_img;
				big_img=strName+"_b.Jpeg";
				sm_img=strName+"_s.Jpeg";
				//存储文件

				System.Drawing.Image img;
				try
				{
					// A stream that cannot be decoded as an image raises ArgumentException and is
					// reported as an invalid selection.
					img=System.Drawing.Image.FromStream(filUpload.PostedFile.InputStream);
				}
				catch(System.ArgumentException)
				{
					m_Meg="请正确选择图片";
					return;
				}
				// The size is rounded up to whole KB: 1500 bytes gives 2, and only an empty file
				// gives 0.
				int size=(ImgFile.ContentLength+1023)/1024;
				if(size==0)
				{
					m_Meg = "图片大小不为能0";
				}
				else if (FileSize != 0 && size>FileSize)
				{
					m_Meg = "请输入小于" + FileSize.ToString() + "kb的文件";
				}
				else
				{
					decimal imgWidth=(decimal)img.Width,imgHeight=(decimal)img.Height,swidth=0,sheight=0;
					// The field itself is overwritten, so ZipRate reads 100 afterwards if it was
					// 0.
					zipRate=GetSum(zipRate);
					decimal sumbili=Convert.ToDecimal(zipRate);


					try
					{
						// Only when both sides are under the limit is the image saved unchanged.
						// With a limit of 100, an 80x60 image is kept as is, but a 100x50 image
						// goes to the resize branch.
						if((decimal )img.Width<sumbili && (decimal)img.Height<sumbili)
						{
				
							if(this.zSavePath!="" && zSavePath!=null)
							{
								img.Save(this.Page.Server.MapPath(zSavePath)+"/"+sm_img);
								newname=sm_img;
							}

							if(oSavePath!="" && oSavePath!=null)
							{
								img.Save(this.Page.Server.MapPath(oSavePath)+"/"+big_img);
								oldname=big_img;
							}
							m_BigSize= size;
							
						}
						else
						{
							//取原图的宽高比利
							if(imgHeight>=imgWidth)
							{
								// The longer side becomes the limit and the other side keeps the
								// ratio: 800x600 with a limit of 100 gives 100x75.
								sheight=sumbili;
								swidth=imgWidth*(sumbili/imgHeight);
							}
							else
							{
								swidth=sumbili;
								sheight=imgHeight*(sumbili/imgWidth);
							}

							// Convert.ToInt32 rounds to the nearest integer, so 133.33 becomes
							// 133.
							int mwidth=Convert.ToInt32(swidth);
							int mHeight=Convert.ToInt32(sheight);
							System.Drawing.Size newSize = new System.Drawing.Size(mwidth, mHeight);
							// The thumbnail is drawn from the whole source onto a new bitmap of
							// the scaled size.
							System.Drawing.Image simg = new System.Drawing.Bitmap(newSize.Width, newSize.Height);
							Graphics g = Graphics.FromImage(simg);
							//设置高质量插值法
							g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
							//设置高质量,低速度呈现平滑程度
							g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality; 
							//用指定的大小绘制指定的图象
							g.DrawImage(img,new Rectangle (0, 0, simg.Width, simg.Height), new Rectangle (0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
							//索引色的图片(如GIF)上不能绘图,先转为真彩色
							if((img.PixelFormat & PixelFormat.Indexed)!=0)
							{
								// The true-colour copy replaces img, and the indexed original is
								// released.
								System.Drawing.Image indexed=img;
								img=new Bitmap(indexed);
								indexed.Dispose();
							}
							Graphics gg = Graphics.FromImage(img);

							if(copyright !="" && copyright!=null)
							{
								System.Drawing.Brush brush = new System.Drawing.SolidBrush(Color.WhiteSmoke);
								gg.FillRectangle(brush,0,0,img.Width,18);
								brush = new System.Drawing.SolidBrush(Color.Black);
								//写入版权信息
								gg.DrawString(copyright,new Font("Arial",12),brush,(float)3,(float)2);
								brush = new System.Drawing.SolidBrush(Color.WhiteSmoke);
								g.FillRectangle(brush,0,0,simg.Width,18);
								brush = new System.Drawing.SolidBrush(Color.Black);
								g.DrawString(copyright,new Font("Arial",9),brush,0,0);

							}
							// Each version is saved only when its path is set, and the name it
							// reports is filled in only then.
							if(this.zSavePath!="" && zSavePath!=null)
							{
								simg.Save(this.Page.Server.MapPath(zSavePath)+"/"+sm_img);
								newname=sm_img;
							}
							if(oSavePath!="" && oSavePath!=null)
							{
								img.Save(this.Page.Server.MapPath(oSavePath)+"/"+big_img);
								oldname=big_img;
							}
							m_BigSize= size;
							g.Dispose();

							gg.Dispose();
							simg.Dispose();
						}
					}
					catch(System.ArgumentException e)
					{
						// The error is echoed into the response and any file written under either
						// name is removed, so no half pair stays on disk.
						this.Page.Response.Write("错误!->"+e.Message);
						m_Meg="图片保存失败";
						File.Delete(this.Page.Server.MapPath(oSavePath)+"/"+big_img);
						File.Delete(this.Page.Server.MapPath(zSavePath)+"/"+sm_img);

					}
				}
				// Reached after the size checks and after saving, whether it succeeded or not; the
				// early returns happen before img holds a decoded image.
				img.Dispose();
			}
		}
		#endregion
		
		#region 覆盖方法
		protected override void CreateChildControls() 
		{   
			// Panel1 is added empty; the visible output is the file input.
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
	/// Design-time view for AspUpImage.
	/// </summary>
	public class UpImageDesigner : System.Web.UI.Design.ControlDesigner
	{
		public UpImageDesigner()
		{		
		}

		//指定使用接口提供服务的主模块,获得HTML

		public override string GetDesignTimeHtml()
		{
			AspUpImage UIF = (AspUpImage)Component;
			// Gives the component the same 100 default that UpImages applies at run time, then
			// renders a plain file input.
			if(UIF.ZipRate==0)UIF.ZipRate=100;
			System.IO.StringWriter tsw = new System.IO.StringWriter();
			System.Web.UI.HtmlTextWriter thw = new System.Web.UI.HtmlTextWriter(tsw);
			System.Web.UI.HtmlControls.HtmlInputFile HifUpload = new HtmlInputFile();
			HifUpload.RenderControl(thw);
			return tsw.ToString();
		} 

		protected override string GetErrorDesignTimeHtml(System.Exception e)
		{
			// Shows the exception message in the standard designer placeholder.
			string strError="创建控件时出错！" + e.Message;//定义错误信息
			return CreatePlaceHolderDesignTimeHtml(strError);
		}
	}
}
