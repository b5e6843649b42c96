/*
 * Lists the Files rows of the current module newest first, one page at a time through
 * AspNetPager1. The total count is set on first load so the pager knows how many pages exist, and
 * each page change stores the new index and rebinds. The helper methods are called from the list's
 * item template to build a title link to ShowFile, a shortened description and, for admins, an
 * edit link to AddFiles.
 */
namespace Com.UserControls
{
	using WebControlForCalderia;
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///		Files 的摘要说明。
	/// </summary>
	public class Files : BaseControls
	{
	    public Security m=new Security();
		protected DataBase data =new DataBase();
		public int TabID=0;

		protected WebControlForCalderia.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.DataList MyList;
#region 页面初始化
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Set on every request because postbacks such as page changes also query by TabID.
			TabID=ModuleId;
			if(!IsPostBack)
			{
				AspNetPager1.RecordCount=data.RecordCount("select count(ItemID) as Total from Files where TabID="+TabID+"");
				BindData();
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
		    this.AspNetPager1.PageChanged += new WebControlForCalderia.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

#endregion
#region BindData
		public void BindData() 
		{
			string sql="SELECT * FROM Files where TabID="+TabID+" order by AddTime desc";
			// GetPageDataSet receives the pager's page size and current index, and its table named
			// a is bound through its default view.
			MyList.DataSource=data.GetPageDataSet(sql,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a").Tables["a"].DefaultView;
			MyList.DataBind();
		}
#endregion
#region Getlink
		public string Getlink(string Title,string ItemID)
		{
			string link="";
			// The title is cut with Tool.GetStringFormat to 50 before it goes into the link.
			Title=Tool.GetStringFormat(Title,50);
			link="<a href=Index.aspx?ItemID="+ItemID+"&p="+m.EncryptQueryString("ShowFile")+" target=_blank>"+Title+"</a>";
			return link;
		}		
#endregion
#region GetAdmin
		/// <summary>
		/// Returns null for non-admins, which a data-binding expression renders as nothing.
		/// </summary>
		public string GetAdmin(string ItemID){
				if(IsAdmin())
				{
					return "<a href=index.aspx?p="+m.EncryptQueryString("AddFiles")+"&TabID="+TabID+"&ItemID="+ItemID+"><img src=Pic/edit.gif  border=0></a>";
				}
				else
					return null;
		}
#endregion
#region AspNetPager1_PageChanged
		private void AspNetPager1_PageChanged(object sender, PageChangedEventArgs e)
		{				
			AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			BindData();
		}
#endregion
		public string GetContent(string Content)
		{
			return Tool.GetStringFormat(Content,200);
		}
	}
}
