/*
 * Admin login page. On first load it shows a random four-digit code. On submit it checks three
 * things in order: the key field, the retyped code, then the user name and password. Only when all
 * three pass does it set the admin session flag and redirect to Index.aspx. Any failure writes an
 * alert script into the response and leaves the user on this page.
 */
namespace Com
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
  using System.Data.SqlClient;


	/// <summary>
	/// Login 的摘要说明。
	/// </summary>
	public class Manage : System.Web.UI.Page
	{
		
		
		protected System.Web.UI.WebControls.TextBox t1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox t2;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.TextBox compcn;
		protected System.Web.UI.WebControls.Label Card;
		protected System.Web.UI.WebControls.TextBox Key;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		
	

		private void Page_Load(object sender, System.EventArgs e)
		{

		 // The code is drawn only on first load. On postback the label keeps its value through
		 // view state, so the typed copy is compared with the code the user actually saw.
		 if (!Page.IsPostBack)
      {
		   
		   Random ran=new Random();
	       // Next excludes its upper bound, so the code runs from 1000 to 9998.
	       Card.Text=ran.Next(1000,9999).ToString();


		   
      }

		}

		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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

	

	
  

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			Security ss=new Security();	
			 // Elements 0 and 1 hold the stored name and password, which are decrypted before they
			 // are compared.
			 string [] admin=Tool.GetAdmin();
			string name=ss.DecryptPassWord(admin[0]);
			string pass=ss.DecryptPassWord(admin[1]);
		
		WebEditforCalderia.ClassUser userkey = new WebEditforCalderia.ClassUser(); 
		CUserKey ckey = new CUserKey(); 
		string Keydecrypt=ckey.DecryptPassWord(userkey.Key);

			// The key check and the code check show the same message, so the user is not told
			// which one failed.
			if (Key.Text.Trim()!=Keydecrypt)
			{
			  this.Response.Write("<script>alert('你所填的认证码不正确！')</script>");
			}
			else	if (compcn.Text.Trim()!=Card.Text)
			{
			  this.Response.Write("<script>alert('你所填的认证码不正确！')</script>");
			}
			 else if (t1.Text.Trim()==name && pass==t2.Text.Trim())
		 {
		  Session["admin"]="admin";
		  Response.Redirect("Index.aspx");
		 }
		 else
		  this.Response.Write("<script>alert('用户名或密码不正确！')</script>");
		}
	
}
}
