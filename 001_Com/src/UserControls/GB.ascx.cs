/*
 * Shows the GBook entries of the current module newest first, paged by AspNetPager1, and lets a
 * visitor open or close the reply panel of one entry at a time. The count query on first load sets
 * the pager's total, and each page change stores the new index and rebinds. The template helpers
 * format the content, the reply and the title, pick a replied icon from the IsRe flag and give
 * admins an edit link. The post button sends the visitor to the Post page with the current TabID
 * and mid.
 */
namespace Com.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebControlForCalderia;
    using System.Data.OleDb;
    using Com;
	
	/// <summary>
	///		GB 的摘要说明。
	/// </summary>
	public class GB : BaseControls
	{
		public Security m=new Security();
		public Tool tool=new Tool();
		public int ItemID=0;
		protected CInfo info=new CInfo();

		public int TabID=0;
		public int mid=0;
        public DataBase obj=new DataBase();
		protected System.Web.UI.WebControls.LinkButton PostButtons;
		protected System.Web.UI.WebControls.DataList DataList1;
		protected WebControlForCalderia.AspNetPager AspNetPager1;

#region 页面初始化
		private void Page_Load(object sender, System.EventArgs e)
		{
			// mid is carried through to the edit and post links.
			if(Request.QueryString["mid"]!=null)
				mid=Convert.ToInt32(Request.QueryString["mid"]);
			TabID=ModuleId;
            if(!IsPostBack)
            {
				AspNetPager1.RecordCount=obj.RecordCount("select count(ItemID) as Total from GBook where TabID="+TabID+"");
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
			this.PostButtons.Click += new System.EventHandler(this.PostButtons_Click);
			this.DataList1.ItemCommand += new System.Web.UI.WebControls.DataListCommandEventHandler(this.DataList1_ItemCommand);
			this.AspNetPager1.PageChanged += new WebControlForCalderia.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

#endregion
#region PanelList
		public void PanelList()
		{
			// Hides the IsShow panel in every item, so that at most one reply panel is visible
			// after a command. For an item without that panel FindControl returns null, and the
			// exception this causes is swallowed.
			int iCount=DataList1.Items.Count;
			if(iCount>0)
			{
				for(int i=0;i<iCount;i++)
				{
					try
					{
						Panel IsShow=(Panel)DataList1.Items[i].FindControl("IsShow");
						IsShow.Visible=false;
					}
					catch
					{
					}
				}
			}
		}
#endregion
#region BindData
        public  void BindData()
		{
			string sql="select * from GBook where TabID="+TabID+" order by AddTime desc";
			DataList1.DataSource=obj.GetPageDataSet(sql,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a");
			DataList1.DataBind();
		}
#endregion

#region 打开回复和关闭回复公共方法
		private void DataList1_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
		{
			// All panels are closed first. The clicked item's panel is then opened only when its
			// lblIsShow label reads 1; any other number leaves it closed, and non-numeric text
			// throws.
			PanelList();
			Label lblIsShow=(Label)e.Item.FindControl("lblIsShow");
			Panel IsShow=(Panel)e.Item.FindControl("IsShow");
			switch(((CommandEventArgs)e).CommandName.ToString())
			{
				case "open":
					if(Convert.ToInt32(lblIsShow.Text)==1)
						IsShow.Visible=true;
					break;
				case "close":
					IsShow.Visible=false;
					break;
				default:
					break;
			}
		}
#endregion
#region 绑定数据公共函数
		public string GetContent(string Content)
		{
			return Tool.HtmlToText(Content);
		}
		public string GetReContent(string ReContent)
		{
			string rehtml="";
			// A null or empty reply shows a dashed placeholder instead.
			if(ReContent!=null && ReContent!="")
             rehtml=Tool.HtmlToText(ReContent);
			else
				rehtml="------";
			return rehtml;
		}
		public string GetTitle(string Title,string IsRe)
		{
			string tt="";
			Title=Tool.GetStringFormat(Title,20);
			// An IsRe of "0" shows a fixed notice instead of the title. Any other value shows the
			// title, cut to 20 by Tool.GetStringFormat, in blue.
			if(IsRe=="0")
				tt="该条留言信息还没有回复!";
			else
				tt="<font color=blue>"+Title+"</font>";
			return tt;
		}
		public string GetAdmin(string ItemID)
		{
			if(IsAdmin())
			{
				return "<a href=index.aspx?p="+m.EncryptQueryString("AddGB")+"&mid="+mid+"&ItemID="+ItemID+"><img src=Pic/edit.gif  border=0></a>";
			}
			else
				return null;
		}
#endregion
#region GetIsRe 获取是否回复的标签
		public string GetIsRe(string IsRe)
		{
			string GetIsRe="";
			// Only an IsRe of "1" gets the yes-face image; every other value, including null, gets
			// the no-face image.
			if(IsRe=="1")
				GetIsRe="<IMG src=Pic/GBook/faceyes.gif border=0  align=absmiddle>";
			else
				GetIsRe="<IMG src=Pic/GBook/faceno.gif border=0  align=absmiddle>";
			return GetIsRe;
		}
#endregion
#region AspNetPager1_PageChanged
		private void AspNetPager1_PageChanged(object sender, PageChangedEventArgs e)
		{				
			AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			BindData();
		}
#endregion
		private void PostButtons_Click(object sender, System.EventArgs e)
		{
			// The post page receives TabID and mid so the new entry lands under this module.
			Response.Redirect("../../index.aspx?p="+m.EncryptQueryString("Post")+"&TabID="+TabID+"&mid="+mid+"");
		}

	}
}
