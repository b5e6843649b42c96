/*
 * Shows one news item chosen by the InfoID query value. It fills the title, publish time and body
 * labels on first load only, and later postbacks keep them through view state.
 */
namespace Com.UserControls {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using System.Web.Security;
	
	/// <summary>
	///	ShowNews 的摘要说明。
	/// </summary>
	public class ShowNews : System.Web.UI.UserControl
	{
	 protected CInfo cinfo=new CInfo();
	  

    protected System.Web.UI.WebControls.Label titleInfo;
		protected System.Web.UI.WebControls.Label info;
		protected System.Web.UI.WebControls.Label textConText;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		
		

	  
		private void Page_Load(Object Src, EventArgs E)
		{
		 
      if (!Page.IsPostBack)
      {
        // The referrer is saved in view state on first load so it survives postbacks. Nothing is
        // stored when the browser sends no referrer.
        if (Request.UrlReferrer!=null) ViewState["UrlReferrer"]=Request.UrlReferrer.ToString();

			 int InfoID=0;
         // A missing or non-numeric value leaves InfoID at 0.
         int.TryParse(Request.QueryString["InfoID"],out InfoID);
			  // The query is assigned before Select is called. Title, AddTime and Content are read
			  // only after that call.
			  cinfo.dbSelect="select * from Info where InfoID="+InfoID+"";
			  cinfo.Select();
			titleInfo.Text=cinfo.Title;
			info.Text="发布时间："+Tool.GetDate(Convert.ToString(cinfo.AddTime),4);
			textConText.Text=Tool.HtmlToText(cinfo.Content);
	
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
			  
			  
				
			this.Load += new System.EventHandler(this.Page_Load);

		}
	
	
	
}
}
