/*
 * Admin control that lists the orders for a TabID, newest first, in a paged grid. Edit keeps the
 * row's OrderID in view state as comID and shows that order in a panel. The ok and no buttons then
 * set IsTrue to "是" or "否", rebind the grid and clear comID. Delete removes the order through
 * COrder. Every load, postbacks included, hides the panel and rebinds the grid before button and
 * grid events run.
 */
namespace Com.UserControls
{
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Data;
	using System.Web.UI.HtmlControls;

	public class AddOrder : CanAdmin
	{
		protected System.Web.UI.WebControls.LinkButton okButton;
		protected System.Web.UI.WebControls.LinkButton noButton;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		protected System.Web.UI.HtmlControls.HtmlInputText name;
		protected System.Web.UI.HtmlControls.HtmlInputText addess;
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.HtmlControls.HtmlInputText tel;
		protected System.Web.UI.HtmlControls.HtmlInputText proname;
		protected System.Web.UI.HtmlControls.HtmlInputText price;
		protected System.Web.UI.HtmlControls.HtmlTextArea Content;
		public int TabID=0;
		private void Page_Load(object sender, System.EventArgs e)
		{
				// TabID stays 0 when the query value is absent.
				if(Request.QueryString["TabID"]!=null)
					TabID=Convert.ToInt32(Request.QueryString["TabID"]);
				// The panel is hidden on every request. It becomes visible again only when an Edit
				// command calls Bind during the same request.
				this.Panel1.Visible=false;
				BindData();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.noButton.Click += new System.EventHandler(this.noButton_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			DataGrid1.ItemCommand+=new DataGridCommandEventHandler(DataGrid1_ItemCommand);

			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		

		


		public void Bind()
		{
			// Only the panel's visibility depends on this check. The lines below run in every
			// case.
			if(this.ViewState["comID"]!=null && Convert.ToString( this.ViewState["comID"])!="")
				  	  this.Panel1.Visible=true;

				COrder aa=new COrder();
				aa.OrderID=int.Parse(this.ViewState["comID"].ToString());
				aa.Select();

				this.name.Value=aa.CompanyName;
				this.addess.Value=aa.address;
				this.mail.Value=aa.email;
				this.tel.Value=aa.tel;
				this.proname.Value=aa.ProductName;
				this.price.Value=aa.Price;
				// The stored content is converted back to HTML for display in the text area.
				this.Content.Value=Tool.TextToHtml(aa.Content);

		}
        /// <summary>
        /// Returns the red label for "是" and the blue label for any other value, including empty or
        /// null.
        /// </summary>
        public string GetIsTrue(string IsTrue)
		{
			string isTrue="";
			if(IsTrue=="是")
				isTrue="<font color=red>已处理</font>";
			else
				isTrue="<font color=blue>未处理</font>";

			return isTrue;
		}

		/// <summary>
		/// 查询所有订单
		/// </summary>
		public void BindData()
		{

			DataBase bd=new DataBase();
			DataGrid1.DataSource=bd.GetDataSet("SELECT * FROM Orders where TabID="+TabID+" order by AddTime desc" ,"a");
			DataGrid1.DataBind();
		}
		/// <summary>
		/// Adds a browser confirm prompt to each row's LinkButton2. Rows without that button, such
		/// as header or pager rows, are skipped by the null check.
		/// </summary>
		protected void myDataGrid_OnItemDataBound(object sender, DataGridItemEventArgs e)  
		{
			if(e.Item.FindControl("LinkButton2")!=null)	 
				((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick","return confirm('是否要删除该纪录吗?');");
	  		
		}
		
		private void okButton_Click(object sender, System.EventArgs e)
		{
			if(this.ViewState["comID"]!=null && Convert.ToString( this.ViewState["comID"])!="")
			{
				//修改订单状态
				string sql="UPDATE  Orders SET IsTrue='是' WHERE OrderID="+int.Parse(this.ViewState["comID"].ToString())+"";				
				DataBase db=new DataBase();
				db.SqlFunction(sql);

				BindData();
				// Clearing comID makes further ok or no clicks do nothing until another order is
				// opened with Edit.
				this.ViewState["comID"]="";
			}
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The grid must be rebound after changing the page index, or the new page would not
			// render.
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindData();
		}

		private void noButton_Click(object sender, System.EventArgs e)
		{
			if(this.ViewState["comID"]!=null && Convert.ToString( this.ViewState["comID"])!="")
			{
				//修改订单状态
				string sql="UPDATE  Orders SET IsTrue='否' WHERE OrderID="+int.Parse(this.ViewState["comID"].ToString())+"";
				DataBase db=new DataBase();
				db.SqlFunction(sql);

				BindData();
				this.ViewState["comID"]="";
			}
		}
		private void DataGrid1_ItemCommand(object source,DataGridCommandEventArgs e)
		{
			switch(e.CommandName.ToString())
			{
				case("Delete"):
					//从表中删除
					COrder c1=new COrder();
					// The grid's data keys must be integer OrderIDs for this cast to succeed.
					c1.OrderID=(int)DataGrid1.DataKeys[e.Item.ItemIndex];
					c1.Delete();
					BindData();
					break;
				case("Edit"):
					//存储ID
					this.ViewState["comID"]=this.DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
					Bind();
					break;
			}
		}
	}
}
