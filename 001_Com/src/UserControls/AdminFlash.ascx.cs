/*
 * Lists the logo templates found under the application's Logo folder in DataList1. The "Sel"
 * command copies the chosen template folder into Com/Logo, then answers with a script that shows
 * an alert and reloads Index.aspx with this control's encrypted name.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;




namespace Com.UserControls
{
	/// <summary>
	///		AdminFlash 的摘要说明。
	/// </summary>
	public class AdminFlash : Com.UserControls.CanAdmin
	{
		 

		protected System.Web.UI.WebControls.DataList DataList1;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			
					BindRL();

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
			this.DataList1.ItemCommand += new System.Web.UI.WebControls.DataListCommandEventHandler(this.DataList1_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}


	
		public void BindRL()
		{
			Com.CFile LO=new Com.CFile();
			string Root=this.Page.Request.PhysicalApplicationPath;	
			string Logo = Root+"Logo";
			// CFile.GetLogo receives the physical folder path, and the DefaultView of its result
			// is what the list binds to.
			DataList1.DataSource= LO.GetLogo(Logo).DefaultView;
			DataList1.DataBind();		
		}

		public void Select(string logo)
		{
			string Root=this.Page.Request.PhysicalApplicationPath;
			string Bimgnews="";
			string paths = Root+"Com/Logo";			
			// For example, the logo "blue" copies Root+"Logo/blue" into Root+"Com/Logo" through
			// CFile.CopyDir.
			Bimgnews=Root+"Logo/"+logo;
			Com.CFile.CopyDir(Bimgnews,paths);
		}


		private void DataList1_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
		{
		

			switch(((CommandEventArgs) e).CommandName.ToString())
			{
				case "Sel":
					// The template name is read from the "modname" label in the clicked item and
					// trimmed before use.
					Label lb = (Label)e.Item.FindControl("modname");
					Select(lb.Text.Trim());
					string fileurl="Index.aspx?p="+new Com.Security().EncryptQueryString("AdminFlash");
					// The alert and the redirect both run in the browser. Response.End stops the
					// page so nothing more is rendered after the script.
					Response.Write("<script language=javascript>window.alert('模版选择成功');window.location.href='"+fileurl+"';<");
					Response.Write("/script>");
					Response.End();
				return;
			}
		}

	
		
	}
}
