/*
 * Manages the Tab rows that belong to the parent id given by the mid query value. It lists them by
 * Sort in a grid, adds new ones with a chosen template type, and edits or deletes existing ones.
 * The id of the row being edited is kept in ViewState["comID"] between postbacks: the grid's Edit
 * command sets it and loads the row into the form, and a successful save clears it and reloads the
 * page. Template choices come from Tool.GetModelType, and GetPathName turns a stored Path back
 * into a name for the grid.
 */
namespace Com.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using System.Data.OleDb;
	
	/// <summary>
	///		AdminTab 的摘要说明。
	/// </summary>
	public class AdminTab : CanAdmin
	{
		public int mid=0;
	    protected DataBase obj=new DataBase();
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.LinkButton okButton;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlInputText TabName;
		protected System.Web.UI.HtmlControls.HtmlInputText Sort;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.Label Meg;
		protected System.Web.UI.WebControls.Panel Pantype;
		protected System.Web.UI.WebControls.LinkButton Linkbutton3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

#region 页面初始化
		private void Page_Load(object sender, System.EventArgs e)
		{
			// mid is read on every request, including postbacks, because both BindData and inserts
			// use it; a non-numeric value throws FormatException.
			if(Request.QueryString["mid"]!=null)
				mid=Convert.ToInt32(Request.QueryString["mid"]);
            if(!IsPostBack)
            {
				BindDL();
                BindData();
				ViewState["Url"]=Page.Request.UrlReferrer;
            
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
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.Linkbutton3.Click += new System.EventHandler(this.Linkbutton3_Click);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#endregion
		#region BindDL
		public void BindDL()
		{
			Tool tool=new Tool();
			// Each item shows the name column and posts back the id column, and the selected id is
			// what an insert stores in Path.
			RadioButtonList1.DataSource=tool.GetModelType();
			RadioButtonList1.DataTextField="name";
			RadioButtonList1.DataValueField="id";
			RadioButtonList1.DataBind();
		}
		#endregion
		#region Bind
		public void Bind() 
		{

            // Needs ViewState["comID"] to have been set by the Edit command. The type panel is
            // hidden while editing because the UPDATE does not change Path.
            OleDbDataReader objRead=obj.GetDataReader("select * from Tab where TabID="+int.Parse(ViewState["comID"].ToString())+"");				
		      if(objRead.Read())
			  {
			    TabName.Value=objRead["TabName"].ToString();
			    Sort.Value=objRead["Sort"].ToString();
				Pantype.Visible=false;
			  }
			objRead.Close();
		}
		#endregion
		#region BindData
		public void BindData()
		{
			DataGrid1.DataSource=obj.GetDataSet("SELECT * FROM Tab where mid="+mid+" order by Sort ","a");
			DataGrid1.DataBind();
		}
		#endregion

		/// <summary>
		/// Doubles single quotes so the text can sit inside a quoted SQL literal, and turns null
		/// into an empty string. Example: O'Neil becomes O''Neil.
		/// </summary>
		private static string SqlStr(string s)
		{
			return s==null?"":s.Replace("'","''");
		}

		#region 更新栏目
		private void okButton_Click(object sender, System.EventArgs e)
		{
			string sql="";
			if(ViewState["comID"]!=null||Convert.ToString(ViewState["comID"])!="")
			{
				// Sort must parse as an integer or Convert.ToInt32 throws.
				sql="UPDATE Tab SET TabName='"+SqlStr(TabName.Value)+"',Sort="+System.Convert.ToInt32(Sort.Value)+" WHERE TabID="+int.Parse(ViewState["comID"].ToString())+"";
			}
			else
			{
				// SelectedItem is null when no type is chosen, so reading Value throws and the
				// catch shows the message and returns without saving. A Sort value that will not
				// parse also lands here and shows the same message.
				try
				{
					string selMessage=RadioButtonList1.SelectedItem.Value;
					sql="INSERT INTO Tab (TabName,Sort,Path,mid) VALUES ('"+SqlStr(TabName.Value)+"',"+System.Convert.ToInt32(Sort.Value)+",'"+SqlStr(selMessage)+"',"+mid+")";	
				}
				catch
				{
					Meg.Text="模版类型没有选择！";
					return;
				}
			}
            // Redirecting to the same URL makes the next request a first load, so the grid is
            // rebound with the change.
            if(obj.SqlFunction(sql)){
				ViewState["comID"]=null;
				Response.Redirect(Request.RawUrl);
			}
		}
		#endregion

		#region 绑定数据
		/// <summary>
		/// Adds a confirm prompt to each row's LinkButton2. Returning false from it cancels the
		/// postback, so Delete fires only when the user agrees. Rows without that control, such as
		/// the header, are skipped.
		/// </summary>
		protected void myDataGrid_OnItemDataBound(object sender, DataGridItemEventArgs e){
			if(e.Item.FindControl("LinkButton2")!=null)
			{
				((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick","return confirm('是否要删除该纪录吗?');");
			}
		}
		#endregion
		#region GetPathName
		public string GetPathName(string Path)
		{
			Tool tool=new Tool();
			return tool.GetModelName(Path);
		}
		#endregion
		#region 删除、修改
		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			switch(((CommandEventArgs)e).CommandName.ToString())
			{
				case "Delete":
					// DataKeys holds the key field of each bound row by item index, and the cast
					// assumes that key is an integer.
					int TabID=(int)this.DataGrid1.DataKeys[e.Item.ItemIndex];
					// A tab that still has Product rows is refused with a message. Otherwise its
					// rows in Gbook, Orders and Info are deleted before the Tab row itself, and
					// the grid is rebound.
					if(obj.IsExist("select * from Product where TabID="+TabID+""))
						Response.Write(Tool.Message("请先删除该栏目下的内容！"));
					else
					{
						obj.SqlFunction("delete from Gbook where TabID="+TabID+"");
						obj.SqlFunction("delete from Orders where TabID="+TabID+"");
						obj.SqlFunction("delete from Info where TabID="+TabID+"");
						obj.SqlFunction("delete from Tab where TabID="+TabID+"");
						BindData();
					}
					break;
				case "Edit":
					// Stores the row key so that Bind and the next save know which row to update.
					ViewState["comID"]=this.DataGrid1.DataKeys[e.Item.ItemIndex];
					Bind();
					break;
				default:
					break;
			}
		}
		#endregion
		private void Linkbutton3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(Convert.ToString(Session["Url"]));
		}
	}
}
