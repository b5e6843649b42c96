/*
 * Shows one downloadable file's details from the Files table, looked up by the ItemID query value
 * on every request. It keeps the stored path in view state so the download button can redirect to
 * it.
 */
namespace Com.UserControls {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using System.Web.Security;
	
	/// <summary>
	///	ShowFile 的摘要说明。
	/// </summary>
	public class ShowFile : System.Web.UI.UserControl
	{
	 

	  public int TabID=0;
	  public int ItemID=0;
	 

		protected DataBase data=new DataBase();
		protected System.Web.UI.WebControls.Label Title;
		protected System.Web.UI.WebControls.Label AddTime;
		protected System.Web.UI.WebControls.Label Content;
		protected System.Web.UI.WebControls.Label FileSize;
		protected System.Web.UI.WebControls.LinkButton DownLoad;
		
		

	  
		private void Page_Load(Object Src, EventArgs E)
		{
		 // Convert.ToInt32 turns a missing value into 0, which skips the lookup. A non-numeric
		 // value throws.
		 TabID=Convert.ToInt32(Request.QueryString["TabID"]);
     ItemID=Convert.ToInt32(Request.QueryString["ItemID"]);
		 if (ItemID>0)
			 {
				 // This also runs on postbacks, so the labels and the saved path are refilled
				 // before DownLoad_Click reads them.
				 System.Data.OleDb.OleDbDataReader dr=data.GetDataReader("select * from Files where ItemID="+ItemID+"");
		     if (dr.Read())
			   {
					 Title.Text=dr["Title"].ToString();
					 Content.Text=Tool.TextToHtml(dr["Content"].ToString());
					 FileSize.Text=dr["FileSize"].ToString()+"KB";
					 AddTime.Text=dr["AddTime"].ToString();
					 ViewState["Path"]=dr["Path"].ToString();
			   }
				 dr.Close();
			 }
	
      if (!Page.IsPostBack)
      {
       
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
			this.DownLoad.Click += new System.EventHandler(this.DownLoad_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
	
	  
	
	
	
	
		private void DownLoad_Click(object sender, System.EventArgs e)
		{
			 // GetApplicationPath returns an empty string at the site root, so the slash is added
			 // here. For example, under /S1 with a Path of a.zip the target is
			 // /S1/UserLoad/UpLoad/a.zip.
			 string  url=Global.GetApplicationPath(Request)+"/";
			 string filename=url+"UserLoad/UpLoad/"+Convert.ToString(ViewState["Path"]);
				 Response.Redirect(filename);
		}
}
}
