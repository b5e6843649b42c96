/*
 * Takes an order form from a visitor and stores it as a row in Orders under the current module's
 * TabID. On submit it checks page validation, then inserts the fields with their single quotes
 * doubled. On success it writes a script that alerts the visitor and sends the parent window to
 * Index.aspx, then ends the response. A failed insert writes nothing extra, and the form simply
 * re-renders.
 */
namespace Com.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///		Order 的摘要说明。
	/// </summary>
	public class Order : BaseControls
	{
		public int TabID=0;
		protected CInfo info=new CInfo();

	    public DataBase obj=new DataBase();
		public Tool tool=new Tool();
	    public Security m=new Security();
		protected System.Web.UI.HtmlControls.HtmlInputText name;
		protected System.Web.UI.HtmlControls.HtmlInputText addess;
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.HtmlControls.HtmlInputText tel;
		protected System.Web.UI.HtmlControls.HtmlInputText proname;
		protected System.Web.UI.HtmlControls.HtmlInputText price;
		protected System.Web.UI.HtmlControls.HtmlTextArea Content;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.Label meg;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.HtmlControls.HtmlInputButton Reset1;
#region 页面初始化
		private void Page_Load(object sender, System.EventArgs e)
		{
			// TabID must be set on every request, including the submit postback, because the
			// insert uses it.
			TabID=ModuleId;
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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
#endregion

		private static string SqlStr(string s)
		{
			return s==null?"":s.Replace("'","''");
		}

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			// The server-side check repeats the validators in case the browser skipped client
			// validation.
			if(!Page.IsValid)
				return;
			// The Content text goes through Tool.HtmlToText before its quotes are doubled, name
			// fills CompanyName and addess fills address. AddTime is DateTime.Now written as text
			// in the server's culture, and IsTrue gets a fixed value.
			string sql="INSERT INTO Orders (TabID,ProductName,Price,Content,email,tel,address,CompanyName,AddTime,IsTrue) VALUES ("+TabID+",'"+SqlStr(proname.Value)+"','"+SqlStr(price.Value)+"','"+SqlStr(Tool.HtmlToText(Content.Value))+"','"+SqlStr(mail.Value)+"','"+SqlStr(tel.Value)+"','"+SqlStr(addess.Value)+"','"+SqlStr(name.Value)+"','"+DateTime.Now+"','否')";
			if(obj.SqlFunction(sql))
			{
				Response.Write("<script language=javascript>");
				Response.Write("window.alert('您的订单已经提交，我们会及时和您联系!');");
				// parent.window sends the containing window, not only the current frame, to
				// Index.aspx.
				Response.Write("parent.window.location.href='Index.aspx';");
				Response.Write("<");
				Response.Write("/script>");
				Response.End();
			}
		}
	}
}
