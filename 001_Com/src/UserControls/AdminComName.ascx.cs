/*
 * Edits the company name and mail address kept in the first row of the first table in
 * Xml\Com.config. Current values are read through Tool.GetComName and Tool.GetMail. Saving loads
 * the whole file into a DataSet, changes that one row, writes the file back and returns to the
 * page that opened the form.
 */
using System;
using System.Data;
using System.Web;
using System.Xml;

namespace Com.UserControls
{
	/// <summary>
	///		AdminComName 的摘要说明。
	/// </summary>
	public class AdminComName : Com.UserControls.CanAdmin
	{
		protected System.Web.UI.HtmlControls.HtmlInputText ComName;
		protected System.Web.UI.HtmlControls.HtmlInputText Mail;
		protected System.Web.UI.WebControls.LinkButton Rebutton;
		protected System.Web.UI.WebControls.LinkButton okButton;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// Remembered only on the first load, because postbacks would report this page as
				// the referrer.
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
			ComName.Value = Tool.GetComName();
			Mail.Value = Tool.GetMail();
		}

		/// <summary>
		/// 保存
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			string FilePath = System.Web.HttpContext.Current.Request.PhysicalApplicationPath+"Xml\\Com.config";
			DataSet ds = new DataSet();
			ds.ReadXml(FilePath);
			// If the config has no table or no row, nothing is written and no redirect happens, so
			// the form simply stays on screen.
			if(ds.Tables.Count!=0 && ds.Tables[0].Rows.Count!=0)
			{
			
				DataRow dr   = ds.Tables[0].Rows[0];
				dr["ComName"]= ComName.Value;
				dr["Mail"]   = Mail.Value;
		

				// WriteXml writes the current values either way; AcceptChanges only marks the row
				// as unchanged.
				ds.AcceptChanges();

				ds.WriteXml(FilePath);
				Response.Redirect(Convert.ToString(this.ViewState["Path"]));
			}

		}

		/// <summary>
		/// 取消
		/// </summary>
		private void Rebutton_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(Convert.ToString(this.ViewState["Path"]));
		}
	}
}
