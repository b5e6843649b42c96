/*
 * Admin control for a list of links stored as XML in Xml\Link.config under the application root.
 * Each Item element holds Title, Content and DateTime children, and the DateTime text acts as the
 * item's key. The grid reads the file through a DataSet. Edit keeps the row's key in view state
 * and loads its fields. Save updates the matching Item or appends a new one, and Delete removes
 * the match.
 */
namespace Com.UserControls
{
	using System;
	using System.Xml;
	using System.IO;
	using System.Data;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	public class AddLink : CanAdmin
	{

		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlInputText Title;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputText Content;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.LinkButton Rebutton;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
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
			this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
			this.Rebutton.Click += new System.EventHandler(this.Rebutton_Click);
			this.DataGrid1.ItemCommand+=new DataGridCommandEventHandler(DataGrid1_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		public void BindData()
		{
			// Any error while reading the file, such as a missing file, is swallowed and leaves
			// the grid unbound.
			try
			{string path=Request.PhysicalApplicationPath+"Xml\\Link.config";
				DataSet ds=new DataSet();
				ds.ReadXml(path);
				DataGrid1.DataSource=ds;
				DataGrid1.DataBind();
			}
			catch
			{
		}
		}
		public void Bind()
		{
			string path=Request.PhysicalApplicationPath+"Xml\\Link.config";
			// These locals shadow the Title and Content controls, so the controls are reached
			// through this.
			string Title="";
			string Content="";
			XmlDocument doc=GetDoc();		
			// This finds the DateTime node whose text equals the stored key. Its parent is the
			// Item, and the Title and Content values are taken from child positions 0 and 1. The
			// element order inside each Item must therefore stay Title, Content, DateTime.
			XmlNode objNode=doc.SelectSingleNode("//DateTime[text()='"+this.ViewState["DateTime"]+"']");
			Title=objNode.ParentNode.ChildNodes.Item(0).InnerText;
			Content=objNode.ParentNode.ChildNodes.Item(1).InnerText;

			this.Title.Value=Title;
			this.Content.Value=Content;
		}

		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
			// A non-empty stored key means an edit is in progress; otherwise a new item is added.
			if (this.ViewState["DateTime"]!=null && Convert.ToString(this.ViewState["DateTime"])!="")
				this.UpDate();
			else		
				this.AddXml();
			
			// Redirecting to the same URL starts a fresh GET with empty view state. The form
			// therefore returns to add mode and the grid is read again from the file.
			Response.Redirect(Request.RawUrl);

		}

		//添加新项
		public void Add()
		{
			// Reads the whole file into a DataSet, appends a row to its first table with the
			// current time as key, and writes the set back to the same path.
			string path=Request.PhysicalApplicationPath+"Xml\\Link.config";
			FileStream fs=new FileStream(path,FileMode.OpenOrCreate,FileAccess.Read,FileShare.ReadWrite);
			DataSet ds=new DataSet();
			//读取xml文件
			ds.ReadXml(fs);
			fs.Close();

			//创建一个datarow
			DataRow dr=ds.Tables[0].NewRow();
			//给dr赋值
			dr["Title"]=this.Title.Value;
			dr["Content"]=this.Content.Value;
			dr["DateTime"]=DateTime.Now.ToString();
			//将dr添加到dt中
			ds.Tables[0].Rows.Add(dr);

			//保存DataSet的内容到XML中 
			FileStream fs1=new FileStream(path,FileMode.OpenOrCreate,FileAccess.Write,FileShare.ReadWrite);
			ds.WriteXml(fs1);
			fs1.Close();
		
		}
		//获取当前的XmlDocument对象
		public XmlDocument GetDoc()
		{
			string path=Request.PhysicalApplicationPath+"Xml\\Link.config";
			XmlDocument doc=new XmlDocument();
			doc.Load(path);
			return doc;
		}
		//保存XmlDocument对象的值到xml中
		public void SaveDoc(XmlDocument doc)
		{
			string path=Request.PhysicalApplicationPath+"Xml\\Link.config";
			doc.Save(path);
		}

		//更新索引
		public void UpDate()
		{
			XmlDocument doc=GetDoc();
			try
			{
				// When items share the same DateTime text, only the first match is updated. When
				// nothing matches, the document is saved unchanged. Any exception is swallowed.
				XmlNode upnode=doc.SelectSingleNode("//DateTime[text()='"+this.ViewState["DateTime"]+"']");
				
				if(upnode!=null)
				{
					//更新newstitle和newscontent的值
					upnode.ParentNode.ChildNodes.Item(0).InnerText=this.Title.Value;
					upnode.ParentNode.ChildNodes.Item(1).InnerText=this.Content.Value;

				}
				//保存XML
				SaveDoc(doc);
			}
			catch
			{}
		}

		//添加索引
		public void AddXml()
		{
			XmlDocument doc=GetDoc();
			//创建item节点
			XmlElement ele=doc.CreateElement("Item");

			//创建title节点
			XmlElement eleTitle=doc.CreateElement("Title");			
			
			//创建content节点
			XmlElement eleContent=doc.CreateElement("Content");			

			//创建日期节点
			XmlElement eleDateTime=doc.CreateElement("DateTime");			
			

			eleTitle.InnerText= this.Title.Value;
			eleContent.InnerText=this.Content.Value;
			// The current time's default string form becomes this item's key, so it must match
			// exactly what later lookups compare against.
			eleDateTime.InnerText=DateTime.Now.ToString();


			//把标题，内容，日期添加到ele节点中
			ele.AppendChild(eleTitle);
			ele.AppendChild(eleContent);
			ele.AppendChild(eleDateTime);
							

			//把新ele添加到DocumentElement中
			doc.DocumentElement.AppendChild(ele);
			//保存
			SaveDoc(doc);
		}

		
		private void DataGrid1_ItemCommand(object source,DataGridCommandEventArgs e)
		{
			string path=Request.PhysicalApplicationPath+"Xml\\Link.config";
			// This is the clicked row's data key, compared below against DateTime text.
			string DateTime=Convert.ToString(DataGrid1.DataKeys[e.Item.ItemIndex]);
		
			
			switch(e.CommandName.ToString())
			{
				case("Delete"):
				XmlDocument doc=new XmlDocument();
				doc.Load(path);
				XmlNode objNode=doc.SelectSingleNode("//DateTime[text()='"+DateTime+"']");
				if(objNode!=null)
					{
						// Removes the whole Item, which is the DateTime node's parent, from the
						// root.
						objNode.ParentNode.ParentNode.RemoveChild(objNode.ParentNode) ;
						doc.Save(path) ;  
					}
				//刷新页面
				Response.AppendHeader("refresh","0");
					break;
				case("Edit"):
					//存储ID
					this.ViewState["DateTime"]=this.DataGrid1.DataKeys[e.Item.ItemIndex];
					Bind();
					break;
			}
		}
		private void Rebutton_Click(object sender, System.EventArgs e)
		{
			Security se=new Security();
			// The target page name is encrypted into the p parameter of the Index.aspx link.
			string p=se.EncryptQueryString("AdminConfig");
			string path="../../Index.aspx?p="+p+"&mid=-1";
			Response.Redirect(path);
		}

	}
}
