/*
 * Admin control for one guestbook entry. It needs ItemID in the query string and a non-empty admin
 * session, then shows the entry's title and content. Saving stores the reply, sets IsRe to 1 and
 * records the reply time. Delete removes the entry. Every button redirects to the referrer
 * captured on first load.
 */
namespace Com.UserControls
{
	using System;
	using System.Data.OleDb;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	public class AddGB : CanAdmin
	{
		

		protected System.Web.UI.WebControls.Label ip;
		protected System.Web.UI.WebControls.Label Title;
		protected System.Web.UI.WebControls.Label Content;
		protected System.Web.UI.WebControls.TextBox RePly;
		
		protected System.Web.UI.WebControls.LinkButton AddButton;
		protected System.Web.UI.WebControls.LinkButton DelButton;
		protected System.Web.UI.WebControls.LinkButton CancelButton;
		public int TabID=0;
		public int ItemID=0;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.QueryString["TabID"]!=null)
				TabID=Convert.ToInt32(Request.QueryString["TabID"]);
			if(Request.QueryString["ItemID"]!=null)
				ItemID=Convert.ToInt32(Request.QueryString["ItemID"]);
			else
			{
				// Without an ItemID, this writes a link back to the referrer and ends the
				// response, so nothing below runs.
				Response.Write("请点击具体留言进行管理："+"<a href="+Request.UrlReferrer+">返回</a>");
				Response.End();
			}

			// The session check runs on every request, postbacks included. With no referrer, the
			// redirect goes to the index page two folders up.
			if(Session["admin"]==null || Convert.ToString(Session["admin"])=="") 
				Response.Redirect(this.Page.Request.UrlReferrer!=null?this.Page.Request.UrlReferrer.ToString():"../../index.aspx");


			if(!IsPostBack )
			{
				DataBase db=new DataBase();
				OleDbDataReader dr=db.GetDataReader("select * from GBook where ItemID="+ItemID+"");
				if(dr.Read())
				{
					Title.Text=dr["Title"].ToString();
					Content.Text=dr["Content"].ToString();
					
				}
				dr.Close();
				// This is captured only on first load, so postbacks still return to the page that
				// opened this control.
				this.ViewState["Path"]=this.Page.Request.UrlReferrer;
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

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			DataBase db=new DataBase();
			// The reply text goes through Tool.HtmlToText before storage. IsRe=1 flags the entry
			// as answered, and ReTime stores the reply time.
			string sql="Update GBook set Reply='"+Tool.HtmlToText(RePly.Text)+
				"',IsRe=1,ReTime='"+DateTime.Now+"' where ItemID="+ItemID+"";

			db.SqlFunction(sql);

			Response.Redirect(Convert.ToString(this.ViewState["Path"]));
		}

		private void DelButton_Click(object sender, System.EventArgs e)
		{
			DataBase db=new DataBase();
			string sql="delete from GBook where ItemID="+ItemID+"";

			db.SqlFunction(sql);

			// The entry is deleted immediately; this control asks for no confirmation.
			Response.Redirect(Convert.ToString(this.ViewState["Path"]));
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
				Response.Redirect(Convert.ToString(this.ViewState["Path"]));
		}




	}
}
