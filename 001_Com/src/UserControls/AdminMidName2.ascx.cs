/*
 * Manages the second-level Mid rows whose Pid comes from the query string: lists them by Sort,
 * edits one through ViewState["comID"], saves with UPDATE or INSERT, and deletes a row along with
 * its Tab entries. It mirrors AdminMidName, but there is no NoPage checkbox, so NoPage is always
 * written as 0. Linkbutton3 returns to the URL that AdminMidName stored in Session["class1"].
 * Every request stores RawUrl in Session["Url"] and drops the cached "class1" and "class2"
 * entries.
 */
using System;


namespace Com.UserControls
{
	/// <summary>
	///		AdminMidName2 的摘要说明。
	/// </summary>
	/// 
	public class AdminMidName2 : Com.UserControls.CanAdmin
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.LinkButton okButton;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlInputText TabName;
		protected System.Web.UI.HtmlControls.HtmlInputText Sort;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		/// <summary>
		/// Taken from the Pid query value that GetClass in AdminMidName puts into its link. Without
		/// that value it stays 0.
		/// </summary>
		public int Pid=0;
		protected System.Web.UI.WebControls.LinkButton Linkbutton3;
		public Security m = new Security();
		


		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Request.QueryString["Pid"] !=null)
				Pid=Convert.ToInt32(Request.QueryString["Pid"]);
			Session["Url"]=Request.RawUrl;
			// Cleared on every request, postbacks included, so any change made here leaves no
			// cached entries behind.
			Cache.Remove("class1");	
			Cache.Remove("class2");	
			if(!IsPostBack)
				BindData();
				
		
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
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.Linkbutton3.Click += new System.EventHandler(this.Linkbutton3_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
				
		public void Bind()
		{
			int m=0;
			Com.DataBase Ob = new DataBase();
			// This depends on Edit having stored comID first; int.Parse throws when it is missing.
			System.Data.OleDb.OleDbDataReader dr=Ob.GetDataReader("select * from Mid where mid="+int.Parse(this.ViewState["comID"].ToString())+"");
			if (dr.Read())
			{
				TabName.Value = dr["MidName"].ToString();
				Sort.Value = dr["Sort"].ToString();
				m = Convert.ToInt32(dr["NoPage"].ToString());
			}
			dr.Close();

		}
			
		public void BindData()
		{
			// Only rows whose Pid equals the parent mid are shown, ordered by Sort.
			Com.DataBase Ob = new DataBase();
			DataGrid1.DataSource=Ob.GetDataSet("SELECT * FROM mid where Pid="+ Pid+" order by Sort ","a");
			DataGrid1.DataBind();
		}



		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Always 0 here, so an edit saved from this control also resets NoPage to 0 on an
			// existing row.
			int NoPage = 0;
			
			string sql="";
			// A stored comID means edit: comID 12 gives UPDATE … WHERE mid=12. Otherwise an INSERT
			// under the current Pid is built.
			if(this.ViewState["comID"] != null && Convert.ToString(this.ViewState["comID"]) !="")
			{
			
				// Convert.ToInt32 throws on a Sort value that is not numeric.
				sql = "UPDATE Mid SET MidName='"+SqlText(TabName.Value)+"',Sort="+Convert.ToInt32(Sort.Value)+",NoPage="+NoPage+"  WHERE mid="+int.Parse(this.ViewState["comID"].ToString())+"";
					
			}
			else
			{
				sql = "INSERT INTO Mid (MidName,Sort,Pid,NoPage) VALUES ('"+SqlText(TabName.Value)+"',"+Convert.ToInt32(Sort.Value)+","+Pid+","+NoPage+")";
			}
			DataBase Ob=new DataBase();
			// Only a successful SqlFunction clears the edit state and reloads the list as a fresh
			// GET.
			if(Ob.SqlFunction(sql))
			{
				this.ViewState["comID"] = null;
				Response.Redirect(Request.RawUrl);
			}
		}

		/// <summary>
		/// Not wired in InitializeComponent. It attaches a delete confirmation to LinkButton2 in
		/// each grid item that has one.
		/// </summary>
		protected void myDataGrid_OnItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			//通过把现有列的值传递给客户端的 confirm 函数来弹出一条删除确认语句		
			if (((System.Web.UI.WebControls.LinkButton)e.Item.FindControl("LinkButton2")) != null)
				(((System.Web.UI.WebControls.LinkButton)e.Item.FindControl("LinkButton2"))).Attributes.Add("onClick","return confirm('是否要删除该纪录吗?');");		
				
		}

		public string GetLink(string mid)
		{
			string str="";
			

			// The p value here is the plain "AdminTab"; SetMod passes it encrypted instead.
			str = "<a href=Index.aspx?mid="+mid+"&p=AdminTab target=_self>添加模版类型</a>";

			return str;
		}



		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
		
			// The grid key of the clicked item, converted to int, serves both commands.
			int mid =Convert.ToInt32(DataGrid1.DataKeys[e.Item.ItemIndex]);

			switch(((System.Web.UI.WebControls.CommandEventArgs) e).CommandName.ToString())
			{
				case "Delete":
					//根据mid来删除记录
				DataBase Ob=new DataBase();
				// Removes the Tab rows of this mid, then the Mid row itself; Mid rows that name it
				// as Pid are left alone.
				Ob.SqlFunction("delete from Tab where mid="+ mid +"");
				Ob.SqlFunction("delete from Mid where mid="+ mid +"");
				Response.Redirect(Request.RawUrl);
				return;
				case "Edit":
					// Stored as an int, and Bind reads it back through ToString and int.Parse.
					this.ViewState["comID"] = mid;
					Bind();
				
				return;
			}
		}
		
		public string SetMod(string mid,string NoPage)
		{
			// NoPage "0" gives a link to the encrypted AdminTab settings page; any other value
			// shows the fixed label.
			if(NoPage=="0")
			{
				return "<a href=Index.aspx?mid="+mid+"&p="+m.EncryptQueryString("AdminTab")+">类型设置</a>";
			}
			return "父页面";
		}

		private void Linkbutton3_Click(object sender, System.EventArgs e)
		{
			// Session["class1"] is written only by AdminMidName's Page_Load. Without it,
			// Convert.ToString returns "" and the redirect target is empty.
			Response.Redirect(Convert.ToString(Session["class1"]));
		}

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlText(string s)
		{
			// Doubles every single quote, turning it's into it''s for the quoted SQL literal; null
			// passes through as null.
			return s == null ? null : s.Replace("'", "''");
		}
		
	}
}
