/*
 * Adds a GBook entry from the title, content, name and email fields and returns the visitor to the
 * page they came from. The referrer is kept in view state on first load, so both the submit button
 * and the cancel button can redirect back to it on the later postback. The entry is stored with
 * the TabID from the query string, the visitor's host address and IsRe set to 0.
 */
namespace Com.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Data.OleDb;
	
	/// <summary>
	///		Post 的摘要说明。
	/// </summary>
	public class Post : System.Web.UI.UserControl
	{
	    public Tool tool=new Tool();
	    public DataBase obj=new DataBase();
	
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.TextBox Content;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.LinkButton ReLink;
		protected System.Web.UI.WebControls.LinkButton okLink;
		protected System.Web.UI.WebControls.TextBox Name;
		protected System.Web.UI.WebControls.TextBox Email;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
	
#region 页面初始化
		private void Page_Load(object sender, System.EventArgs e)
		{
			// UrlReferrer is null when there is no Referer header, and Convert.ToString then gives
			// an empty string for the redirect.
			if(!IsPostBack)
				ViewState["Url"]=Page.Request.UrlReferrer;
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ReLink.Click += new System.EventHandler(this.ReLink_Click);
			this.okLink.Click += new System.EventHandler(this.okLink_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

#endregion

		private static string SqlStr(string s)
		{
			return s==null?"":s.Replace("'","''");
		}

		private void okLink_Click(object sender, System.EventArgs e)
		{
			// Convert.ToInt32 gives 0 when the TabID query value is missing and throws when it is
			// not a number.
			int TabID=System.Convert.ToInt32(Request.QueryString["TabID"]);
			// Title and content are run through Tool.HtmlToText, and all text then has its quotes
			// doubled. IsRe 0 makes GB.GetTitle show its fixed notice for this entry.
			string sql="INSERT INTO GBook (TabID,Title,Content,Name,email,AddTime,ip,IsRe) VALUES ("+TabID+",'"+SqlStr(Tool.HtmlToText(Title.Text.Trim()))+"','"+SqlStr(Tool.HtmlToText(Content.Text))+"','"+SqlStr(Name.Text)+"','"+SqlStr(Email.Text)+"','"+DateTime.Now+"','"+Page.Request.UserHostAddress+"',0)";
			// When the insert fails there is no redirect, and the form is shown again.
			if(obj.SqlFunction(sql))
                    Response.Redirect(Convert.ToString(ViewState["Url"]));
		}

		private void ReLink_Click(object sender, System.EventArgs e)
		{
		  Response.Redirect(Convert.ToString(ViewState["Url"]));
		}
	}
}
