/*
 * Add-or-edit form for one Product row, chosen by the ProID query value, with TabID supplying the
 * category for new rows. On first load it remembers the referring URL in ViewState["Path"] and
 * fills the form from CProduct; the image file names travel between postbacks in ViewState["Simg"]
 * and ViewState["Bimg"]. AddButton_Click uploads through AspUpImage1, then writes an UPDATE or
 * INSERT. DelButton_Click and img_Click first delete the image files under UserLoad, then remove
 * the row or blank its image columns. Every button except img ends by redirecting to the
 * remembered URL.
 */
using System;
using System.Data;
namespace Com.UserControls
{
	/// <summary>
	///		AddPro 的摘要说明。
	///		
	/// </summary>
	public class AddPro : CanAdmin
	{

		/// <summary>
		/// Set on every request from the TabID query value. A missing value converts to 0, and this
		/// value goes into the INSERT built in AddButton_Click.
		/// </summary>
		public int TabID=0;

		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected WebControlForCalderia.AspUpImage AspUpImage1;
		protected System.Web.UI.WebControls.ImageButton img;
		protected System.Web.UI.WebControls.LinkButton AddButton;
		protected System.Web.UI.WebControls.LinkButton DelButton;
		protected System.Web.UI.WebControls.LinkButton CancelButton;
		protected System.Web.UI.HtmlControls.HtmlTextArea Content;
		protected System.Web.UI.HtmlControls.HtmlInputText t1;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;


		//绑定属性
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on postbacks too, not only the first load, so TabID is already filled when
			// AddButton_Click builds its INSERT.
			TabID = Convert.ToInt32(Request.QueryString["TabID"]);
			
			img.Attributes.Add("onclick", "return confirm('是否要删除图片？');");
			img.ToolTip = "点击删除图片";
			AspUpImage1.ZipRate=120;
			// The upload control's OldName is stored as Bimg and its NewName as Simg, which
			// matches these two folders and the columns written in AddButton_Click.
			AspUpImage1.OldSavePath=Request.ApplicationPath+"/UserLoad/Bimg";
			AspUpImage1.NewSavePath=Request.ApplicationPath+"/UserLoad/Simg";
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{

				// Captured only on the first GET. On a postback the referrer would be this page
				// itself, so the Add, Delete and Cancel redirects rely on this saved value.
				this.ViewState["Path"] =  this.Page.Request.UrlReferrer;
				BindData();
			
			}
		}
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.img.Click += new System.Web.UI.ImageClickEventHandler(this.img_Click);
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			this.DelButton.Click += new System.EventHandler(this.DelButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// 绑定数据
		/// </summary>
		public void BindData()
		{
			Com.CProduct Pro = new Com.CProduct();
			// A missing or non-numeric-free empty ProID gives 0, which skips the load and leaves a
			// blank form for adding.
			int ProID = Convert.ToInt32(Request.QueryString["ProID"]);
			if(ProID>0)
			{
				Pro.ProID = ProID;
			
				Pro.Select();
				t1.Value = Pro.ProductName;
				Content.Value = Pro.Content;
				// Keeping the names in ViewState lets ShowPic, img_Click and AddButton_Click use
				// them after a postback without querying again.
				this.ViewState["Simg"] = Pro.Simg;
				this.ViewState["Bimg"] = Pro.Bimg;
				
			}
			ShowPic();
		}

		/// <summary>
		/// 显示图片
		/// </summary>
		public void ShowPic()
		{
			// The image URL prefix comes from the referring URL, passed through
			// Tool.getPageUrlPart.
			string path =  Tool.getPageUrlPart(Request.ServerVariables["HTTP_REFERER"],"left");
			// When a small image is recorded, it is shown and the uploader is hidden. Otherwise a
			// placeholder is shown with the uploader, so deleting the image through img makes
			// uploading possible again.
			if(this.ViewState["Simg"] != null && Convert.ToString(this.ViewState["Simg"]) !="")
			{
				img.ImageUrl = path+"/UserLoad/Simg/"+this.ViewState["Simg"];
				AspUpImage1.Visible = false;
			}
			else
			{
				img.ImageUrl = path+"/Pic/null.gif";
				AspUpImage1.Visible = true;
			}
			img.Visible = true;
		}

		/// <summary>
		/// 删除产品
		/// </summary>
		private void DelButton_Click(object sender, System.EventArgs e)
		{
			//删除文件
			Com.CProduct cpro = new Com.CProduct();
			// Re-reads the row, so the files deleted are the ones the database names rather than
			// the ones in ViewState.
			cpro.ProID = Convert.ToInt32(Request.QueryString["ProID"]);
			cpro.Select();
			string bimg = cpro.Bimg;
			string simg = cpro.Simg;
			string Root = this.Page.Request.PhysicalApplicationPath;
			string bpath = Root+ "UserLoad\\Bimg\\"+bimg;
			string spath = Root+ "UserLoad\\Simg\\"+simg;
			Tool To = new Tool();
			To.DelUserFile(bpath);
			To.DelUserFile(spath);
			
			
			cpro.Delete();
			Response.Redirect(Convert.ToString(this.ViewState["Path"]));
		}

		/// <summary>
		/// 取消操作
		/// </summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(Convert.ToString(this.ViewState["Path"]));
		}

		/// <summary>
		/// 添加产品
		/// </summary>
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			string sql = "";
			
			// The upload happens before any SQL. A non-empty Meg is shown as a message and the
			// save is abandoned.
			AspUpImage1.UpImages();	
			if(AspUpImage1.Meg!=null && AspUpImage1.Meg!="")
			{
				Response.Write(Tool.Message(AspUpImage1.Meg));
				return;
			}

			string Simg = AspUpImage1.NewName;
			string Bimg = AspUpImage1.OldName;

			// With no new upload the previous names are kept. For a new product ViewState holds
			// nothing, and Convert.ToString(null) gives "", so empty columns are written.
			if(Simg==""||Simg==null)
				Simg = Convert.ToString(this.ViewState["Simg"]);
			
			if(Bimg==""||Bimg==null)
				Bimg = Convert.ToString(this.ViewState["Bimg"]);


			// The mere presence of ProID chooses the statement. For example, ProID=5 gives UPDATE
			// … WHERE ProID=5, while no ProID gives an INSERT with an empty Title and the current
			// TabID.
			if(Request.QueryString["ProID"] !=null &&  Convert.ToString(Request.QueryString["ProID"]) !="")
			{

				sql = "UPDATE  Product SET ProductName='"+SqlText(t1.Value)+"', Content='"+SqlText(Tool.HtmlToText(Content.Value))+"',Bimg='"+SqlText(Bimg)+"',Simg='"+SqlText(Simg)+"' WHERE ProID="+Convert.ToInt32(Request.QueryString["ProID"])+"";
			}
			else
			{
				// AddTime is the string form of DateTime.Now in the server's current culture.
				sql = "INSERT INTO Product (ProductName,Title,Content,Bimg,Simg,AddTime,TabID) VALUES ('"+SqlText(t1.Value)+"','','"+SqlText(Tool.HtmlToText(Content.Value))+"','"+SqlText(Bimg)+"','"+SqlText(Simg)+"','"+DateTime.Now+"',"+TabID+")";
			}  
			
			DataBase Ob=new DataBase();
			Ob.SqlFunction(sql);

			Response.Redirect(Convert.ToString(this.ViewState["Path"]));
		}

		/// <summary>
		/// 删除图片
		/// </summary>
		private void img_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//先删除文件
			string simg = Convert.ToString(this.ViewState["Simg"]);
			string bimg = Convert.ToString(this.ViewState["Bimg"]);
			string Root = this.Page.Request.PhysicalApplicationPath;
			string bpath = Root+ "UserLoad\\Bimg\\"+bimg;
			string spath = Root+ "UserLoad\\Simg\\"+simg;
			
			Tool To = new Tool();
			To.DelUserFile(bpath);
			To.DelUserFile(spath);

			//再删除数据库
			string sql = "UPDATE  Product SET Bimg='',Simg='' WHERE ProID="+Convert.ToInt32(Request.QueryString["ProID"])+"";
			// Blanks both image columns once the files are gone.
			DataBase Ob = new DataBase();
			Ob.SqlFunction(sql);

			// Reloads the row, which now stores empty names in ViewState, so ShowPic falls back to
			// the placeholder and shows the uploader.
			BindData();
		}

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlText(string s)
		{
			// Doubles each single quote for use inside '…' literals; for example, O'Neil becomes
			// O''Neil. A null value stays null and concatenates as empty.
			return s == null ? null : s.Replace("'", "''");
		}
	}
}
