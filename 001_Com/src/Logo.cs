using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Com
{
	/// <summary>
	/// Summary description for Logo.
	/// </summary>
	public class Logo : System.Web.UI.Page
	{
	
	 public string SiteName="";
  public string Copyright="";

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Read on every load. A missing key leaves the field null, not the initial empty
			// string.
			SiteName=System.Configuration.ConfigurationSettings.AppSettings["SiteName"];
			Copyright=System.Configuration.ConfigurationSettings.AppSettings["Copyright"];
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
