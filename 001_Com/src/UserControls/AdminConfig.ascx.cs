/*
 * Logout control: OutButton removes the "class1" cache entry, clears all session values and sends
 * the browser to index.aspx two folders above the current page.
 */
using System;


namespace Com.UserControls
{
	/// <summary>
	///		AdminConfig 的摘要说明。 
	/// </summary>
	/// 
	public class AdminConfig : CanAdmin
	{
		public Com.Security m = new Com.Security();
		protected System.Web.UI.WebControls.LinkButton OutButton;

		

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				
			
				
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
			this.OutButton.Click += new System.EventHandler(this.OutButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
				
		
		/// <summary>
		/// 绑定数据
		/// </summary>
		public void BindData()
		{

			

		}


		private void OutButton_Click(object sender, System.EventArgs e)
		{
			//删除Session
			Cache.Remove("class1");
			// Clears every session key for this user, not only the login data, so any values
			// stored by other controls such as "Url" and "class1" are gone too.
			Session.RemoveAll();
			Response.Redirect("../../index.aspx");
		}
		
	}
}
