/*
 * Title bar for a module. It reads the parent control's tab row to show the tab name and build an
 * add link, and the link is visible only to admins.
 */
namespace Com.UserControls
{
	using System;
	using System.Web;
	
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;
	using System.Data.OleDb;
	/// <summary>
	///	TitleBar 的摘要说明。
	/// </summary>
	
	public class TitleBar : BaseControls
	{
		public int mid=0;
		public Security m=new Security();

		protected System.Web.UI.WebControls.Label AddTitle;
		protected System.Web.UI.WebControls.Label Title;
	
		
		private void Page_Load(Object Src, EventArgs E)
		{
		 // mid stays 0 when the query value is absent, and it is carried into the add link.
		 if (Request.QueryString["mid"]!=null) mid=Convert.ToInt32(Request.QueryString["mid"]);

		 
		  // This cast throws InvalidCastException if the parent control is not a BaseControls.
		  BaseControls parent=((BaseControls)this.Parent);
			int tabID=parent.ModuleId;
			string sql="SELECT * FROM Tab where TabID="+tabID+" order by Sort";
			DataBase data=new DataBase();
			System.Data.OleDb.OleDbDataReader dr=data.GetDataReader(sql);
			// Only the first row is used. With no row, both labels keep their markup text.
			if (dr.Read())
			{
			   string path=dr["Path"].ToString();
				 // The tab's Path gets an "Add" prefix before encryption, so Pro becomes AddPro,
				 // the same value Pro's edit links encrypt.
				 path=m.EncryptQueryString("Add"+path);
         Title.Text=dr["TabName"].ToString();
	                         AddTitle.Text="<a href=index.aspx?p="+path+"&tabid="+tabID+"&mid="+mid+"><img src=Pic/Add.gif  border=0></a>";
			}
			dr.Close();

			if (IsAdmin())
			{
				 AddTitle.Visible=true;
			}
			else
			{
				AddTitle.Visible=false;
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
}
}
