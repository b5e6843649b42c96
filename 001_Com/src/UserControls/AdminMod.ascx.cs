/*
 * Lists the folders under the application's Mod directory and lets an admin pick one as the site
 * template. Choosing an item writes the path Mod/<name>/index.aspx into the Mb column of the first
 * row of Xml\Com.config, alerts the user and reloads the current URL. The list is bound only on
 * first load, so postbacks rely on the DataList's view state to keep the items and their modname
 * labels that the item command reads.
 */
namespace Com.UserControls
{
	using System;
	using System.Web;
	using System.Data;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml;
	using System.Data.OleDb;
	
	/// <summary>
	///		AdminMod 的摘要说明。
	/// </summary>
	public class AdminMod : CanAdmin
	{
		protected DataBase obj=new DataBase();
		

		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.DataList DataList1;

#region 页面初始化
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack){
                BindRL();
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
			this.DataList1.ItemCommand += new System.Web.UI.WebControls.DataListCommandEventHandler(this.DataList1_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
#endregion

		#region BindRL
		public void BindRL()
		{
			CFile objFile=new CFile();
			// PhysicalApplicationPath ends with a directory separator, so appending "Mod" gives
			// the Mod folder at the site root.
			string CodeIsPath=Page.Request.PhysicalApplicationPath;
			string path=CodeIsPath+"Mod";
			DataList1.DataSource=objFile.GetMod(path);
			DataList1.DataBind();
		}
		#endregion
		public void Select(string mod)
		{
			
				string FilePath=HttpContext.Current.Request.PhysicalApplicationPath+"Xml\\Com.config";
				DataSet  ds=new DataSet();
				ds.ReadXml(FilePath);
				// Only the first row of the first table is changed; a file with no table or no
				// rows is left untouched without error.
				if(ds.Tables.Count!=0&&ds.Tables[0].Rows.Count!=0)
				{
					DataRow dr=ds.Tables[0].Rows[0];
					// Example: selecting a template named blue stores Mod/blue/index.aspx.
					dr["Mb"]="Mod/"+mod+"/index.aspx";
					ds.AcceptChanges(); 
					ds.WriteXml(FilePath);
				}
		}
		private void DataList1_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
		{
			switch(((CommandEventArgs)e).CommandName.ToString())
			{
				case "Sel":
					Label labMod=(Label)e.Item.FindControl("modname");
					Select(labMod.Text.Trim());
					string pagehref=this.Request.RawUrl;
					Response.Write("<script language=javascript>");
					Response.Write("window.alert('模版选择成功');");
					// The raw URL is JavaScript-encoded so quotes in it cannot end the string
					// literal, and the browser then reloads the same page.
					Response.Write("window.location.href='"+HttpUtility.JavaScriptStringEncode(pagehref)+"';");
					Response.Write("<");
					Response.Write("/script>");
					// Ends the response so nothing from the rest of the page follows the script.
					Response.End();
			        Response.Clear();
			        Response.Buffer = true;
			        Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);
			        Response.Expires = 0;
			        Response.CacheControl = "no-cache";
					Response.Redirect(Request.RawUrl);
					break;
				default:
					break;
			}
		}
		
	}
}
