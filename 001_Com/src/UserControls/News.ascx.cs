/*
 * Lists the Info rows of the current module newest first in a grid paged by AspNetPager1. The
 * record count is set once on first load, and each page change stores the new index and rebinds.
 * Template helpers build a title link to ShowNews, a short month-day date and an edit link to
 * AddNews that only admins see.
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
	///		News 的摘要说明。
	/// </summary>
	public class News : BaseControls
	{

	    protected CInfo info=new CInfo();
	    public Security m=new Security();
		public int TabID=0;

		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected WebControlForCalderia.AspNetPager AspNetPager1;
#region 页面初始化
		private void Page_Load(object sender, System.EventArgs e)
		{
			// TabID is set on every request because page-change postbacks query by it as well.
			TabID=ModuleId;
            if(!IsPostBack)
            {
				AspNetPager1.RecordCount=info.RecordCount("SELECT Count(InfoID) As Total from Info where TabID="+TabID+"");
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

#region

		public void BindData() 
		{
			string sql="SELECT * FROM Info where TabID="+TabID+" order by AddTime desc";
			DataGrid1.DataSource=info.GetPageDataSet(sql,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a").Tables["a"].DefaultView;
			DataGrid1.DataBind();
		}
#endregion
#region GetAdmin
		public string GetAdmin(string InfoID)
		{
				if(IsAdmin())
				{
					return "<a href=index.aspx?p="+m.EncryptQueryString("AddNews")+"&TabID="+TabID+"&InfoID="+InfoID+"><img src=Pic/edit.gif  border=0></a>";
				}
				else
					return null;
			}		
		

#endregion

		public string GetTime(string AddTime)
		{
			// Parses the text with the current culture and keeps only the month and day, without
			// zero padding or year: a value in month 3 on day 7 gives 3-7.
			return Convert.ToDateTime(AddTime).Month.ToString()+"-"+Convert.ToDateTime(AddTime).Day.ToString();
		}
		public string Getlink(string Title,string InfoID)
		{
			string link="";
			// The title is cut with Tool.GetStringFormat to 50 before linking.
			Title=Tool.GetStringFormat(Title,50);
			link="<a href=Index.aspx?InfoID="+InfoID+"&p="+m.EncryptQueryString("ShowNews")+" target=_blank>"+Title+"</a>";
			return link;
		}
		#region AspNetPager1_PageChanged
		private void AspNetPager1_PageChanged(object sender, PageChangedEventArgs e)
		{				
			AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			BindData();
		}
		#endregion
	}
}
