/*
 * Shows one product chosen by the ProID query value. It loads the product through CProduct on
 * every request and fills the name, price, description and large image.
 */
namespace Com.UserControls {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using System.Web.Security;
	
	/// <summary>
	///	ShowPro 的摘要说明。
	/// </summary>
	public class ShowPro : System.Web.UI.UserControl
	{
	 
	  protected CProduct p=new CProduct();
	  

		
		protected System.Web.UI.WebControls.Label ProductName;
		protected System.Web.UI.WebControls.Label Price;
		protected System.Web.UI.WebControls.Label Content;
		protected System.Web.UI.HtmlControls.HtmlImage img;
		
		

	  
		private void Page_Load(Object Src, EventArgs E)
		{
		 

			
		 int ProID;
		 // A missing or non-numeric value leaves ProID at 0, and that is the value set on p before
		 // Select.
		 int.TryParse(Request.QueryString["ProID"],out ProID);
		 p.ProID=ProID;
			p.Select();
			string  url=Global.GetApplicationPath(Request)+"/";
			string realimg=p.Bimg;
			// With no image name the image element is hidden. Otherwise, for example, b.jpg at the
			// site root becomes /UserLoad/Bimg/b.jpg, because GetApplicationPath returns an empty
			// string there.
			if (realimg!="" && realimg!=null)
			{
				img.Src=url+"UserLoad/Bimg/"+realimg;
			}
			else
			{
				img.Visible=false;
			}
		  
			ProductName.Text=p.ProductName;
			Price.Text=p.Price;
			Content.Text=Tool.TextToHtml(p.Content);
	
      
		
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
