/*
 * Acts as a base page that reads site settings, chooses which user controls go into PlaceHolder1,
 * and binds three link lists. Page_Load is attached in InitializeComponent, which OnInit calls. It
 * resolves mid and cid from the query string, then loads one control named by p, or the AdminKey
 * control when mid is -1, or every control listed for the module in the Tab table. On a first
 * request it also binds Link1, Link2 and Link3, then ends the response when CFile.GetTime plus 30
 * days is earlier than now.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
namespace Com
{
	public class MyPage:System.Web.UI.Page
	{
		public CInfo info=new CInfo();
		public Security m=new Security();
		public string SiteName="";
		public string Copyright="";
		public string name="";
		public string SiteUrl="";
		public string SiteMail="";
		public int mid=0;
		public int cid=0;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		protected System.Web.UI.WebControls.DataList Link1;
		protected System.Web.UI.WebControls.DataList Link2;
		protected System.Web.UI.WebControls.DataList Link3;
		

		private void Page_Load(object sender, System.EventArgs e)
		{
			string [] a=Tool.GetConfing();
			SiteName=a[0];
			name=a[1];
			Copyright=a[2];
			SiteMail=a[3];
			SiteUrl="http://"+Request.Url.Host+Request.ApplicationPath;
			if(Request.QueryString["mid"]!=null)
				mid=Convert.ToInt32(Request.QueryString["mid"]);
			// GetFirstmid runs even when the query string has no mid, starting from 0.
			mid=info.GetFirstmid(mid);
			if(Request.QueryString["cid"]!=null)
				cid=Convert.ToInt32(Request.QueryString["cid"]);
			if(Request.QueryString["p"]!=null)
			{
				// Setting mid to -1 also makes BindDataclass2 query rows whose Pid is -1 unless
				// cid is positive.
				mid=-1;
				System.Web.UI.Control ctrl;
				ctrl = LoadControl("../../UserControls/"+m.DecryptQueryString(Request.QueryString["p"])+".ascx");
				PlaceHolder1.Controls.Add(ctrl);				
			}			

			else if (mid==-1)
			{
				System.Web.UI.Control ad;
				ad = LoadControl("../../UserControls/AdminKey.ascx");
				PlaceHolder1.Controls.Add(ad);
			}
				
				
			else
				LoadModules() ;
			

			// The controls above are added on every request, but the lists are bound only on the
			// first one and rely on view state after postback.
			if (!IsPostBack)
			{				

				BindDataclass();				

				BindDataclass2();
				BindDataclass3();
			
				if(CFile.GetTime().AddDays(30)<System.DateTime.Now)
				{
					Response.Write("您的试用期已满，如果想继续使用本软件，请注册<a href='mailto:register@example.com'>register@example.com</a>");
					Response.End();
				}
			}
		}
		public void LoadModules() 
		{
			BaseControls BaseControl=new BaseControls();
			// Tab rows are filtered by the value GetMid returns, not by mid itself, and ordered by
			// Sort, which sets the order the controls appear in.
			int midx=info.GetMid(mid);
			string sql="";			
			sql="SELECT * FROM Tab where mid="+midx+" order by Sort";
			DataBase DataBaseNews =new DataBase();
			System.Data.OleDb.OleDbDataReader dr=DataBaseNews.GetDataReader(sql);
			ModSet Settings = new ModSet();
			while(dr.Read())
			{
				Settings.ModuleId=Convert.ToInt32(dr["TabID"].ToString());
				sql=dr["Path"].ToString()+"";				
				sql="../../UserControls/"+sql+".ascx";
				BaseControls TEMPBaseControl;
				// Every control named in Path must derive from BaseControls or this cast throws.
				// Each control gets its own ModSet holding its TabID, which is why Settings is
				// replaced after each add.
				TEMPBaseControl = (BaseControls)LoadControl(sql);
				TEMPBaseControl.ModuleConfiguration = Settings;
				PlaceHolder1.Controls.Add(TEMPBaseControl);
				// A separator table follows every module, including the last one.
				PlaceHolder1.Controls.Add(new LiteralControl ("<br><table width=100% border=0  cellpadding=0 cellspacing=0><tr><td height=1  background=Pic/xx.gif ></td></tr><tr><td height=10></td></tr></table><br>"));
				Settings=new ModSet();
			}
			dr.Close();
		}
		public  void BindDataclass()
		{
			string sql="SELECT * FROM mid where Pid=0 order by  Sort";
			
			
			// Top-level rows are cached under class1 with no expiry set here, so edits to the mid
			// table appear only after that entry leaves the cache.
			System.Data.DataSet ds = (System.Data.DataSet)Cache["class1"];   
            if( ds== null )
            {
				DataBase dbclass1=new DataBase();
				ds=dbclass1.GetDataSet(sql,"a");
				Cache["class1"]= ds;
			}
			System.Data.DataTable dtadd =new System.Data.DataTable();
			dtadd.Columns.Add(new System.Data.DataColumn("mid"));
			dtadd.Columns.Add(new System.Data.DataColumn("MidName"));					
			if(ds.Tables["a"].Rows.Count >0)
			{					
				for (int i=0;i<ds.Tables["a"].Rows.Count ;i++) 
				{
					System.Data.DataRow drdsadd = dtadd.NewRow();
					drdsadd[0]=ds.Tables["a"].Rows[i]["mid"].ToString();
					drdsadd[1]=ds.Tables["a"].Rows[i]["MidName"].ToString();
					dtadd.Rows.Add(drdsadd);
				}
			}

			// Only a session whose admin value is "admin" gets an extra row with mid -1, the value
			// Page_Load treats as the admin view.
			if  (Convert.ToString(Session["admin"])=="admin"){
				System.Data.DataRow drdsadd = dtadd.NewRow();
				drdsadd[0]="-1";
				drdsadd[1]="管理";				
				dtadd.Rows.Add(drdsadd);
			}
			if(dtadd.Columns.Count>0)
			{
				Link1.DataSource=new System.Data.DataView(dtadd);
				Link1.DataBind();
			}
		}
		public  void BindDataclass2()
		{
			string sql;
			if(cid>0)
				sql="SELECT * FROM mid where Pid="+cid+" order by  Sort";
			else
				sql="SELECT * FROM mid where Pid="+mid+" order by  Sort";
			System.Data.DataSet ds;            
				DataBase dbclass1=new DataBase();
				ds=dbclass1.GetDataSet(sql,"c2");						
			// With no child rows, Link2 is never bound.
			if(ds.Tables["c2"].Rows.Count >0)
			{	
				Link2.DataSource=ds;
				Link2.DataBind();
			}				
		}
		public  void BindDataclass3()
		{
			string path=Request.PhysicalApplicationPath +"Xml\\Link.config" ;
			System.Data.DataSet ds=new System.Data.DataSet();			
			XmlTextReader reader=new XmlTextReader(path);
			// Clearing XmlResolver stops the reader from fetching external DTDs or entities that
			// Link.config refers to.
			reader.XmlResolver=null;
			try
			{
				ds.ReadXml(reader);
			}
			finally
			{
				reader.Close();
			}
			// Binding errors are swallowed, so Link3 stays empty instead of failing the page.
			try
			{	
				Link3.DataSource=ds;
				Link3.DataBind();
			}	
			catch
			{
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
