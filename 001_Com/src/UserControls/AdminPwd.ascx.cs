/*
 * Shows and edits the stored admin user name and password. On first load it remembers the
 * referring URL in view state and fills both inputs from Tool.GetAdmin, passing each value through
 * m. Saving passes the trimmed inputs through m, stores them in the User and Pwd columns of the
 * first row of Xml\config.config and redirects back to the remembered referrer. The other button
 * returns to Index.aspx with the AdminConfig key from EncryptQueryString.
 */
namespace Com.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using System.Data.OleDb;
	
	/// <summary>
	///		AdminPwd 的摘要说明。
	/// </summary>
	public class AdminPwd : CanAdmin
	{
	    public Security m=new Security();

		protected System.Web.UI.HtmlControls.HtmlInputText UserName;
		protected System.Web.UI.HtmlControls.HtmlInputText Pwd;
		protected System.Web.UI.WebControls.LinkButton okButton;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.LinkButton Rebutton;

#region 页面初始化
		private void Page_Load(object sender, System.EventArgs e)
		{
            if(!IsPostBack)
            {
				// UrlReferrer is null when the browser sent no Referer header, and
				// Convert.ToString then yields an empty string for the later redirect.
				ViewState["Path"]=Page.Request.UrlReferrer;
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
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.Rebutton.Click += new System.EventHandler(this.Rebutton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#endregion
		#region BindData
        public  void BindData()
		{
		   // Index 0 fills the user name input and index 1 the password input, so the array must
		   // hold at least two entries.
		   string[] Password=Tool.GetAdmin();
		   UserName.Value=m.DecryptPassWord(Password[0]);
		   Pwd.Value=m.DecryptPassWord(Password[1]);
		  
		}
		#endregion
		private void okButton_Click(object sender, System.EventArgs e)
		{
				string FilePath=HttpContext.Current.Request.PhysicalApplicationPath+"Xml\\config.config";
				DataSet  ds=new DataSet();
				ds.ReadXml(FilePath);
				// If the file has no table or no rows, nothing is saved and no redirect happens,
				// so the page simply re-renders.
				if(ds.Tables.Count!=0&&ds.Tables[0].Rows.Count!=0)
				{
					DataRow dr=ds.Tables[0].Rows[0];
					dr["User"]=m.EncryptPassWord(UserName.Value.Trim());
					dr["Pwd"]=m.EncryptPassWord(Pwd.Value.Trim());
					ds.AcceptChanges(); 
					ds.WriteXml(FilePath);
					Response.Redirect(Convert.ToString(ViewState["Path"]));
	
				}
		}

		private void Rebutton_Click(object sender, System.EventArgs e)
		{
			Security m=new Security();
			string path="../../Index.aspx?p="+m.EncryptQueryString("AdminConfig")+"&mid=-1";
			Response.Redirect(path);
		}
	}
}
