/*
 * Admin control that keeps the Info content for one TabID. On first load it shows that tab's
 * content in the rich-text editor and remembers the referrer. Save counts the tab's rows and
 * updates them if any exist, or inserts one if none do. Delete removes every Info row with that
 * TabID. Both redirect only when the database call reports success.
 */
namespace Com.UserControls
{
	using System;
	using System.Data;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class AddInfo1 : CanAdmin
	{
		protected FreeTextBoxControls.FreeTextBox FreeTextBox1;
		protected System.Web.UI.WebControls.LinkButton AddButton;
		protected System.Web.UI.WebControls.LinkButton DelButton;
		protected System.Web.UI.WebControls.LinkButton CancelButton;

		public int TabID=0;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing TabID converts to 0.
			TabID=Convert.ToInt32(Request.QueryString["TabID"]);

			
			if(!IsPostBack )
			{
				this.ViewState["Path"]=this.Page.Request.UrlReferrer;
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
			CInfo objInfo=new CInfo();
			objInfo.dbSelect="select * from Info where TabID="+TabID+"";
			objInfo.Select();

			// Stored text is turned back into HTML for the editor. Saving uses Tool.HtmlToText, so
			// these two conversions must stay paired.
			FreeTextBox1.Text=Tool.TextToHtml(objInfo.Content);
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			string sql="";
			string selecttab="SELECT Count(InfoID) As Total from Info where TabID="+TabID+"";
			CInfo o=new CInfo();
			// With one or more rows for the tab the query becomes an UPDATE of all of them. With
			// zero rows it becomes an INSERT.
			int total=o.RecordCount(selecttab);
			if(total>0)
			{
				sql="UPDATE Info SET Content='"+
					Tool.HtmlToText(FreeTextBox1.Text)+"',AddTime='"+DateTime.Now
					+"' where TabID="+TabID+"";
			}
			else
			{
				sql="INSERT INTO Info (Content,AddTime,TabID)"+ 
					"VALUES ('"+Tool.HtmlToText(FreeTextBox1.Text)+
					"','"+DateTime.Now+"',"
					+TabID+")";
			}
			
			
			DataBase db=new DataBase();
			// When SqlFunction returns false there is no redirect, and the page renders again with
			// the edited text still in place.
			if(db.SqlFunction(sql))
				Response.Redirect(Convert.ToString(this.ViewState["Path"]));
		}

		//删除信息
		private void DelButton_Click(object sender, System.EventArgs e)
		{
			
			DataBase db=new DataBase();
			if(db.SqlFunction("delete from Info where TabID="+TabID+""))
				Response.Redirect(Convert.ToString(this.ViewState["Path"]));
		}

		//取消
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
				Response.Redirect(Convert.ToString(this.ViewState["Path"]));
		}


	}
}
