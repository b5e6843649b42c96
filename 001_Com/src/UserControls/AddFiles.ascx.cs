/*
 * Admin control for one row of the Files table. On first load it remembers the referring URL and,
 * when ItemID is given, fills the title and description from that row. Add uploads a rar or zip
 * archive through UpLoad, then updates the row or inserts a new one under TabID. Delete removes
 * the stored file and then the row. Cancel and every successful action redirect to the remembered
 * referrer.
 */
namespace Com.UserControls
{
	using System;
	using System.Data.OleDb;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class AddFiles : CanAdmin
	{
		protected System.Web.UI.WebControls.ImageButton img;
		protected System.Web.UI.WebControls.LinkButton AddButton;
		protected System.Web.UI.WebControls.LinkButton DelButton;
		protected System.Web.UI.WebControls.LinkButton CancelButton;
		protected System.Web.UI.HtmlControls.HtmlTextArea Content;			

		protected System.Web.UI.HtmlControls.HtmlInputText Title;

		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.HtmlControls.HtmlInputFile file1;
		protected System.Web.UI.WebControls.Label Meg;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.Button Button1;
		public int TabID=0;
		public int ItemID=0;
		private void Page_Load(object sender, System.EventArgs e)
		{			
			// Convert.ToInt32 turns a missing query value into 0, so a missing ItemID means a new
			// record.
			TabID=Convert.ToInt32(Request.QueryString["TabID"]);	
			ItemID=Convert.ToInt32(Request.QueryString["ItemID"]);	

			
			if(!IsPostBack )
			{
				// This is captured only on the first request. On postbacks the referrer would be
				// this page itself.
				this.ViewState["Url"]=this.Page.Request.UrlReferrer;
				BindData();
			}
		
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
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
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			this.DelButton.Click += new System.EventHandler(this.DelButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		public void BindData()
		{ 
			if(ItemID>0)
			{
				DataBase db=new DataBase();
				OleDbDataReader dr=db.GetDataReader("select * from Files where ItemID="+ItemID+"");
				if(dr.Read())
				{
					Title.Value=dr["Title"].ToString();
					Content.Value=dr["Content"].ToString();	
					// The stored file name is kept for DelButton_Click, which builds the full path
					// under UserLoad\UpLoad from it.
					this.ViewState["Path"]=dr["Path"].ToString();
				}
				dr.Close();
			}
		}


		private void DelButton_Click(object sender, System.EventArgs e)
		{
			//获取应用程序所在跟目录
			string rpath=this.Page.Request.PhysicalApplicationPath;
			//获取要删除的文件路径
			string path=rpath +"UserLoad\\UpLoad\\"+Convert.ToString(this.ViewState["Path"]);
			// The file on disk is removed before the database row is deleted.
			Tool t=new Tool();
			//删除目录中的文件
			t.DelUserFile(path);

			DataBase fdb=new DataBase();
			fdb.SqlFunction("delete from Files where ItemID="+ItemID+"");

			Response.Redirect(Convert.ToString(this.ViewState["Url"]));
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(Convert.ToString(this.ViewState["Url"]));
		}
		
		private void AddButton_Click(object sender, System.EventArgs e)
		{			
			string sql="";
			UpLoad u=new UpLoad();
			u.PostedFile=file1.PostedFile;
			u.SavePath=Request.PhysicalApplicationPath+"UserLoad\\UpLoad\\";
			// The limit is 5100 KB, and only rar and zip archives are accepted.
			u.FileLength=5100;
			u.Extension="rar,zip";
			if(u.Upload())
			{
				string fpath=u.FileName;
				// After a successful Upload this is the saved file's size in KB, not the 5100
				// limit set above. It is stored as FileSize.
				int flength=u.FileLength;

				// A positive ItemID means an existing row is being edited. The new upload's file
				// name replaces that row's Path.
				if(ItemID>0)
					sql="UPDATE  Files SET Title='"+Tool.HtmlToText(Title.Value)+"',Content='"+Tool.HtmlToText(Content.Value)+"',Path='"+fpath+"',FileSize="+flength+" WHERE ItemID="+ItemID+"";
				else
					sql="INSERT INTO Files (Title,Content,Path,AddTime,TabID,FileSize) "+"VALUES ('"+Tool.HtmlToText(Title.Value)+"','"+Tool.HtmlToText(Content.Value)+"','"+fpath+
						"','"+DateTime.Now+"',"+TabID+","+flength+")";				

				
				DataBase db=new DataBase();
				db.SqlFunction(sql);
					
				
				
				Response.Redirect(Convert.ToString(this.ViewState["Url"]));
			}
			else
			{
				// On a failed check or save, UpLoad's message is shown through Tool.Message. The
				// page stays put and nothing is written to the database.
				Response.Write(Tool.Message(u.Meg));
				return;
			}
		}

	}
}
