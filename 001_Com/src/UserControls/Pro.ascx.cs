/*
 * Paged product list for one tab. On each load it counts that tab's products into the pager, then
 * binds the current page to the data list. The other public methods are helpers for the item
 * template, turning stored values into image paths, an edit link and shortened text.
 */
namespace Com.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using System.Web.Security;
	using WebControlForCalderia;
		
	/// <summary>
	///	Pro 的摘要说明。
	/// </summary>
	public class Pro : BaseControls
	{
  	protected DataList MyList;
		protected CInfo info=new CInfo();
	  protected CProduct p=new CProduct();
	  public Security m=new Security();
	 	public int TabID=0;
	  protected Label Label1;
	  protected AspNetPager AspNetPager1;
	 
	 

	  
	

	
		private void Page_Load(Object Src, EventArgs E)
		{
		 // ModuleId comes from the BaseControls base class and chooses which products are counted
		 // and listed.
		 TabID=ModuleId; 
		 // This is set before BindData, so the pager's count and the page query both use the same
		 // TabID.
		 AspNetPager1.RecordCount=p.RecordCount("SELECT Count(ProID) As Total from Product where TabID="+TabID+"");
		 BindData();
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
			this.AspNetPager1.PageChanged += new PageChangedEventHandler(AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
	 public  void BindData()
    { 
   
	      string sqlwhere="SELECT * FROM Product where TabID="+TabID+" ORDER BY AddTime desc";
				// The page is loaded into a table named "a" and read back by that same name.
				MyList.DataSource=p.GetPageDataSet(sqlwhere,this.AspNetPager1.PageSize,this.AspNetPager1.CurrentPageIndex,"a").Tables["a"].DefaultView;
	      MyList.DataBind();
      
	   
   }
		public string GetImage(string image)
	  {
	  	// Null or empty gives the placeholder image. For example, "x.jpg" becomes
	  	// "UserLoad/Simg/x.jpg".
	  	if (image!="" && image!=null)
	  	{
	  	  image="UserLoad/Simg/"+image;
	  	}
	  	else
	  	{
	  		image="Pic/null.gif";
	  	}
       return(image);
	  }
		
		public string GetAdmin(string ProID)
	  {
		if (IsAdmin())
		{
		  return "<a href=index.aspx?p="+m.EncryptQueryString("AddPro")+"&TabID="+TabID+"&ProID="+ProID+"><img src=Pic/edit.gif  border=0></a>";
		}
		else
		{
		  // Returning null makes the binding render nothing for non-admins.
		  return null;
		}
	  }
		public string GetContent(string Content)
	  {
       return(Tool.GetStringFormat(Content,50));
	  }
		private void AspNetPager1_PageChanged(object sender,PageChangedEventArgs  e)
    {
      // Page_Load has already bound the old page before this handler runs, so rebinding here
      // replaces it with the new page.
      this.AspNetPager1.CurrentPageIndex=e.NewPageIndex;
      BindData();
	  
    }
    
}
}
