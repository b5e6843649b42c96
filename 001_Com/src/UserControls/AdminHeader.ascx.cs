/*
 * Edits the "Header" value in the first row of Xml\Com.config with a FreeTextBox. It loads the
 * value through Tool.GetHeader and writes it back by reading the file into a DataSet, changing
 * that cell and saving the file over itself. It then returns to the page that opened the form.
 */
using System;
using System.Data;
using System.Web;

namespace Com.UserControls
{
	/// <summary>
	///		AdminHeader 的摘要说明。
	/// </summary>
	/// 
	public class AdminHeader : Com.UserControls.CanAdmin
	{
		protected FreeTextBoxControls.FreeTextBox FreeTextBox1;
		protected System.Web.UI.WebControls.LinkButton Rebutton;
		protected System.Web.UI.WebControls.LinkButton okButton;

	 
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				
				// The referrer has to be captured before any postback, because afterwards it would
				// point back at this control's own page.
				this.ViewState["Path"] =  this.Page.Request.UrlReferrer;
				BindData();
				
			
			}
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
			this.Rebutton.Click += new System.EventHandler(this.Rebutton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
				
		/// <summary>
		/// 绑定数据
		/// </summary>
		public void BindData()
		{
			FreeTextBox1.Text = Tool.GetHeader();
		}


		private void okButton_Click(object sender, System.EventArgs e)
		{
			string FilePath = System.Web.HttpContext.Current.Request.PhysicalApplicationPath+"Xml\\Com.config";
			DataSet ds = new DataSet();
			ds.ReadXml(FilePath);
			// Only a config with at least one table and one row is updated; otherwise the click
			// does nothing visible.
			if(ds.Tables.Count!=0 && ds.Tables[0].Rows.Count!=0)
			{
			
				DataRow dr   = ds.Tables[0].Rows[0];
				// The FreeTextBox's HTML goes straight into the Header column, without any
				// conversion.
				dr["Header"]= FreeTextBox1.Text;
		

				ds.AcceptChanges();

				// The whole DataSet is rewritten to the file, preserving the other values of that
				// row.
				ds.WriteXml(FilePath);
				Response.Redirect(Convert.ToString(this.ViewState["Path"]));
			}
		}

		

		private void Rebutton_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(Convert.ToString(this.ViewState["Path"]));
		}
		
	}
}
