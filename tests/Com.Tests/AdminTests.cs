using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Com.Tests
{
	[Collection("Site")]
	public class AdminTests
	{
		private readonly SiteFixture site;
		public AdminTests(SiteFixture site) { this.site = site; }

		static string E(string n) { return new Security().EncryptQueryString(n); }
		static Dictionary<string, string> F(params string[] kv)
		{
			var d = new Dictionary<string, string>();
			for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
			return d;
		}
		// Opens an admin control as the site's links do; q carries the rest of the query.
		Browser Open(string ctl, string q = "&mid=-1", Browser b = null)
		{
			b = b ?? site.NewAdmin();
			b.Get("Index.aspx?p=" + E(ctl) + q);
			return b;
		}
		// The postback id of the first button btn after text (a grid row's command).
		static string Row(Browser b, string text, string btn)
		{
			Match m = Regex.Match(b.Html, "<td>" + Regex.Escape(text) + "</td>.*?__doPostBack\\(&#39;([^&]*" + btn + ")&#39;", RegexOptions.Singleline);
			Assert.True(m.Success, text + " " + btn);
			return m.Groups[1].Value;
		}
		int N(string sql, params object[] a) { return System.Convert.ToInt32(site.Sql(sql, a)); }
		string Xml(string f) { return File.ReadAllText(Path.Combine(site.Root, "Xml", f)); }

		[Fact]
		public void A1_LoginShowsCaptchaAndIsRefusedByTheLicenceCheck()
		{
			Browser b = site.NewBrowser();
			b.Get("Manage.aspx");
			string card = Regex.Match(b.Html, @"id=""Card""[^>]*>(\d{4})<").Groups[1].Value;
			Assert.NotEqual("", card);
			b.Submit("Submit1", F("t1", "admin", "t2", "admin", "compcn", card, "Key", ""));
			Assert.Contains("你所填的认证码不正确！", b.Html);
			b.Submit("Submit1", F("t1", "admin", "t2", "admin", "compcn", "0", "Key", "x"));
			Assert.Contains("你所填的认证码不正确！", b.Html);
			Open("AdminMidName", b: b);
			Assert.DoesNotContain("一级栏目管理", b.Html);
			Assert.EndsWith("/index.aspx", b.Url);
		}

		[Fact]
		public void A2_AdminHomeMenuAndLogout()
		{
			Browser b = site.NewAdmin();
			b.Get("Index.aspx");
			Assert.Contains("Index.aspx?mid=-1\">管理</a>", b.Html);
			b.Get("Index.aspx?mid=-1");
			Assert.Contains("欢迎进入网站管理", b.Html);
			foreach (string c in new[] { "AdminMidName", "AdminComName", "AdminHeader", "AdminFooter", "AdminPwd", "AddLink", "AdminMod", "AdminFlash" })
				Assert.Contains("p=" + E(c) + "&mid=-1", b.Html);
			b.PostBack("OutButton");
			Assert.DoesNotContain(">管理</a>", b.Html);
			b.Get("Index.aspx?mid=-1");
			Assert.DoesNotContain("欢迎进入网站管理", b.Html);
		}

		[Fact]
		public void A3_SectionsAddEditNoPageDeleteWithChildren()
		{
			Browser b = Open("AdminMidName");
			b.PostBack("okButton", "", F("TabName", "一级A3", "Sort", "7"));
			b.PostBack("okButton", "", F("TabName", "另一A3", "Sort", "8"));
			int mid = N("select mid from Mid where MidName='一级A3'");
			b.PostBack(Row(b, "一级A3", "LinkButton1"));
			Assert.Contains("value=\"一级A3\"", b.Html);
			b.PostBack("okButton", "", F("TabName", "父A3", "Sort", "7", "CheckBox1", "on"));
			Assert.Contains("父A3</td><td>7</td>", b.Html);
			Assert.Contains("父&nbsp;页&nbsp;面", b.Html);
			Open("AdminMidName2", "&Pid=" + mid + "&mid=-1", b);
			b.PostBack("okButton", "", F("TabName", "子一A3", "Sort", "1"));
			b.PostBack("okButton", "", F("TabName", "子二A3", "Sort", "2"));
			b.PostBack(Row(b, "子二A3", "LinkButton1"));
			b.PostBack("okButton", "", F("TabName", "子三A3", "Sort", "0"));
			b.PostBack(Row(b, "子一A3", "LinkButton2"));
			Assert.DoesNotContain("子一A3", b.Html);
			b.Get("Index.aspx?mid=" + mid);
			Assert.Contains("父A3</a>", b.Html);
			Assert.Contains("cid=" + mid + "\">子三A3</a>", b.Html);
			Open("AdminMidName", b: b).PostBack(Row(b, "父A3", "LinkButton2"));
			Assert.Equal(0, N("select count(*) from Mid where mid=@p0 or Pid=@p0", mid));
			Assert.Contains("另一A3", b.Get("Index.aspx"));
			Assert.DoesNotContain("父A3", b.Html);
		}

		[Fact]
		public void A4_ModulesOfASection()
		{
			int mid = site.AddSection("节A4", "Info")[0];
			Browser b = Open("AdminTab", "&mid=" + mid);
			b.PostBack("okButton", "", F("TabName", "无类型A4", "Sort", "2"));
			Assert.Contains("模版类型没有选择！", b.Html);
			b.PostBack("okButton", "", F("TabName", "模块A4", "Sort", "2", "RadioButtonList1", "Info"));
			b.PostBack("okButton", "", F("TabName", "产品A4", "Sort", "3", "RadioButtonList1", "Pro"));
			Assert.Contains("产品A4</td><td>3</td><td>产品</td>", b.Html);
			b.PostBack(Row(b, "模块A4", "LinkButton1"));
			b.PostBack("okButton", "", F("TabName", "改名A4", "Sort", "2"));
			int pro = N("select TabID from Tab where TabName='产品A4'");
			site.Sql("insert into Product (ProductName,TabID) values ('p',@p0)", pro);
			Open("AdminTab", "&mid=" + mid, b).PostBack(Row(b, "产品A4", "LinkButton2"));
			Assert.Contains("请先删除该栏目下的内容！", b.Html);
			site.Sql("delete from Product where TabID=@p0", pro);
			b.PostBack(Row(b, "产品A4", "LinkButton2"));
			Assert.DoesNotContain("产品A4", b.Html);
			Assert.Equal(0, N("select count(*) from Tab where TabID=@p0", pro));
			Assert.Contains("改名A4</span></b>", b.Get("Index.aspx?mid=" + mid));
		}

		[Fact]
		public void A5_InfoSaveAndDelete()
		{
			int[] s = site.AddSection("节A5", "Info");
			Browser b = site.NewAdmin();
			b.Get("Index.aspx?mid=" + s[0]);
			Open("AddInfo", "&TabID=" + s[1], b).PostBack("AddButton", "", F("FreeTextBox1", "第一版"));
			Open("AddInfo", "&TabID=" + s[1], b).PostBack("AddButton", "", F("FreeTextBox1", "It's\n二行"));
			Assert.Contains("It's\r\n二行", b.Html);
			Assert.Equal(1, N("select count(*) from Info where TabID=@p0", s[1]));
			Open("AddInfo", "&TabID=" + s[1], b).PostBack("DelButton");
			Assert.DoesNotContain("二行", b.Html);
		}
	}
}
