/*
 * Admin control that edits one Info row as a news item, selected by InfoID in the query string. On
 * first load it fills the title and editor from that row and remembers the referrer. Save updates
 * the row, including its TabID, when InfoID is present. Without InfoID, Save inserts a new row
 * with the current time under TabID. Delete goes through CInfo. Every action redirects to the
 * remembered referrer.
 */
namespace Com.UserControls
{
	using System;
	using System.Data;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class AddNews : CanAdmin
	{
		protected FreeTextBoxControls.FreeTextBox FreeTextBox1;
			
		protected System.Web.UI.HtmlControls.HtmlInputText Title;
		protected System.Web.UI.WebControls.LinkButton DelButton;
		protected System.Web.UI.WebControls.LinkButton CancelButton;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.LinkButton AddButton;
		public int TabID=0;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing TabID converts to 0, and that value is written on both insert and update.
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

		/// <summary>
		/// 读取新闻表字段数据
		/// </summary>
		public void BindData()
		{ 			
			CInfo objInfo=new CInfo();
			// Without InfoID, Convert.ToInt32 yields 0, so the query asks for InfoID 0.
			objInfo.dbSelect="select * from Info where InfoID="+Convert.ToInt32(Request.QueryString["InfoID"])+"";
			objInfo.Select();

			this.Title.Value=objInfo.Title;
			FreeTextBox1.Text=Tool.TextToHtml(objInfo.Content);
		}

		//删除新闻
		private void DelButton_Click(object sender, System.EventArgs e)
		{
			
			CInfo objInfo=new CInfo();
			// The id is read again from the query string instead of from any field kept on the
			// control.
			objInfo.InfoID=Convert.ToInt32(Request.QueryString["InfoID"]);
			objInfo.Delete();
			Response.Redirect(Convert.ToString(this.ViewState["Path"]));
		}

		//取消
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(Convert.ToString(this.ViewState["Path"]));
			
		}
		
		//添加新闻
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			string sql="";
			// Single quotes are doubled so the title can sit inside a quoted SQL string; the
			// content goes through Tool.HtmlToText instead.
			string title=Convert.ToString(this.Title.Value).Replace("'","''");
			// A non-empty InfoID means an update of that row; an absent or empty one means an
			// insert.
			if (Request.QueryString["InfoID"]!=null && Convert.ToString(Request.QueryString["InfoID"])!="")
			{
				sql="UPDATE Info SET Title='"+title+"',Content='"
					+Tool.HtmlToText(FreeTextBox1.Text)+"',TabID='"+TabID+"'"+
					" WHERE InfoID="+Convert.ToInt32(Request.QueryString["InfoID"])+"";
			}
			else
			{
				sql="INSERT INTO Info(Title,Content,AddTime,TabID)"+ 
					"VALUES ('"+title+"','"+Tool.HtmlToText(FreeTextBox1.Text)+
					"','"+DateTime.Now+"',"
					+TabID+")";
			}
			
			DataBase db=new DataBase();
			db.SqlFunction(sql);

			Response.Redirect(Convert.ToString(this.ViewState["Path"]));
		}
	}
}
