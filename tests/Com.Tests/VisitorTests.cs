/*
 * Runs visitor scenarios on the shared site. Each test adds its own section with one module type
 * through Section, seeds rows with Sql, and then browses as a visitor. The scenarios cover news,
 * products, files, the guestbook, orders, the logo page, a no-page section and the trial notice.
 * Results are checked in the returned HTML, in the raw download body, or back in the database.
 */
extern alias ComDll;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using Jet = ComDll::System.Data.OleDb;

namespace Com.Tests
{
	[Collection("Site")]
	public class VisitorTests
	{
		private readonly SiteFixture site;

		public VisitorTests(SiteFixture site)
		{
			this.site = site;
		}

		// Opens a new section with one module of this type; returns its browser and TabID.
		private Browser Section(string path, out int tab, string sql = null)
		{
			// A Guid suffix keeps each section name unique, since all tests share one database.
			int[] s = site.AddSection(path + Guid.NewGuid().ToString("N"), path);
			tab = s[1];
			// The new TabID is bound as @p0 of the seeding SQL.
			if (sql != null) site.Sql(sql, tab);
			Browser b = site.NewBrowser();
			b.Get("Index.aspx?mid=" + s[0]);
			return b;
		}

		// Follows the link whose text starts with text, as a visitor clicks it.
		private static void Click(Browser b, string text)
		{
			// Matches an href, quoted with single quotes or not, whose link text, after an
			// optional <b>, begins with the escaped text.
			Match m = Regex.Match(b.Html, "href='?([^ '>]+)'?[^>]*>(<b>)?" + Regex.Escape(text));
			Assert.True(m.Success, "no link " + text);
			b.Get(HttpUtility.HtmlDecode(m.Groups[1].Value));
		}

		[Fact]
		public void P3_NewsShowsTenTitlesPageTwoTheEleventhAndATitleOpensShowNews()
		{
			int tab;
			Browser b = Section("News", out tab);
			for (int i = 1; i <= 11; i++)
				site.Sql("INSERT INTO Info (Title,Content,AddTime,TabID) VALUES (@p0,'It&#39;s<br>news',@p1,@p2)", "N" + i, "01/" + (10 + i) + "/2026 10:00:00", tab);
			b.Get(b.Url);
			Assert.Equal(10, Regex.Matches(b.Html, ">N\\d+</a>").Count);
			Assert.DoesNotContain(">N1</a>", b.Html);
			b.PostBack("AspNetPager1", "2");
			Assert.Contains(">N1</a>", b.Html);
			Assert.DoesNotContain(">N2</a>", b.Html);
			Click(b, "N1<");
			// ShowNews prints AddTime year first, though it was written month first.
			Assert.Contains("2026-01-11 10:00:00", b.Html);
			Assert.Contains("It&#39;s<br>news", b.Html);
		}

		[Fact]
		public void P3_NewsOfJanuaryListsAboveDecembersWhenWrittenAsTheSiteWritesDates()
		{
			int tab;
			Browser b = Section("News", out tab);
			// These rows are inserted through an OleDb connection on the copy's database, not
			// through Sql.
			using (var conn = new Jet.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + site.Database))
			{
				conn.Open();
				foreach (string news in new[] { "('Dec','x','12/20/2026 10:00:00'," + tab + ")", "('Jan','x','01/05/2027 10:00:00'," + tab + ")" })
					new Jet.OleDbCommand("INSERT INTO Info(Title,Content,AddTime,TabID) VALUES " + news, conn).ExecuteNonQuery();
			}
			b.Get(b.Url);
			// As text, Dec's month-first value sorts after Jan's, so a descending text sort would
			// list Dec first. The test requires Jan to be found and to come before Dec.
			Assert.InRange(b.Html.IndexOf(">Jan</a>"), 0, b.Html.IndexOf(">Dec</a>"));
		}

		[Fact]
		public void P4_ProductsShowThumbnailsAndOpenShowPro()
		{
			int tab;
			Browser b = Section("Pro", out tab, "INSERT INTO Product (ProductName,Content,TabID,Simg,Bimg,AddTime) VALUES ('PA','a',@p0,'a.jpg','ab.jpg','01/01/2026'),('PB','b',@p0,'','','01/02/2026')");
			Assert.Contains("src='UserLoad/Simg/a.jpg'", b.Html);
			// PB has an empty small image, so the list shows the placeholder image.
			Assert.Contains("src='Pic/null.gif'", b.Html);
			Assert.Contains("<b>PB</b>", b.Html);
			Click(b, "PA");
			Assert.Contains("UserLoad/Bimg/ab.jpg\"", b.Html);
			Assert.Contains(">PA</span>", b.Html);
		}

		[Fact]
		public void P5_AFileRowOpensShowFileAndDownloadSendsTheFile()
		{
			string name = Guid.NewGuid().ToString("N") + ".zip";
			byte[] bytes = { 80, 75, 3, 4, 0, 255 };
			// The file is written under a fresh name in UserLoad/UpLoad, and the download must
			// return exactly these bytes.
			File.WriteAllBytes(Path.Combine(site.Root, "UserLoad", "UpLoad", name), bytes);
			int tab;
			Browser b = Section("Files", out tab, "INSERT INTO Files (Title,Content,Path,AddTime,TabID,FileSize) VALUES ('FA','It&#39;s<br>a','" + name + "','01/02/2026 10:00:00',@p0,3),('FB','b','x.zip','01/01/2026 10:00:00',@p0,1)");
			Assert.Contains(">FB</a>", b.Html);
			Click(b, "FA");
			Assert.Contains("01/02/2026 10:00:00", b.Html);
			// FileSize 3 is shown as 3KB.
			Assert.Contains(">3KB<", b.Html);
			// The stored entity and <br> come back as an apostrophe and a CRLF inside a pre-line
			// block.
			Assert.Contains("pre-line\"><span id=\"ctl00_Content\">It's\r\na<", b.Html);
			b.PostBack("DownLoad");
			Assert.Equal(bytes, b.Body);
		}

		[Fact]
		public void P6_AMessagePostedAppearsWithItsIpAndAReplyOpensAndCloses()
		{
			int tab;
			Browser b = Section("GB", out tab, "INSERT INTO GBook (TabID,Title,Content,Name,AddTime,IsRe,Reply) VALUES (@p0,'T','C','N','01/01/2026',1,'R1'),(@p0,'T','C','N','01/02/2026',0,'')");
			string section = b.Url;
			// Opens the post form, whose okLink then submits the fields.
			b.PostBack("PostButtons");
			b.PostBack("okLink", "", new Dictionary<string, string> { { "Name", "Li" }, { "Email", "a@b.cn" }, { "Title", "T" }, { "Content", "It's\r\nmine" } });
			Assert.Equal(section, b.Url);
			Assert.Contains("It&#39;s<br>mine", b.Html);
			// The stored ip is the loopback address the test browser connects from.
			Assert.Equal("127.0.0.1", site.Sql("SELECT ip FROM GBook WHERE TabID=@p0 AND Name='Li'", tab));
			Assert.DoesNotContain("回复：R1", b.Html);
			// ctl02$OpenRe and ctl02$CloseRe are one listed message's reply links, so the reply
			// text appears and then goes again.
			b.PostBack("ctl02$OpenRe");
			Assert.Contains("回复：R1", b.Html);
			b.PostBack("ctl02$CloseRe");
			Assert.DoesNotContain("回复：R1", b.Html);
		}

		[Fact]
		public void P6_OnASectionWithAnOrderFormThePostButtonAndReplyLinksPostWithoutItsValidators()
		{
			int tab;
			Browser b = Section("GB", out tab, "INSERT INTO GBook (TabID,Title,Content,Name,AddTime,IsRe,Reply) VALUES (@p0,'T','C','N','01/01/2026',1,'R1')");
			// Adds an Order module to the same section by copying the GB module's mid.
			site.Sql("INSERT INTO Tab (TabName,Sort,Path,mid) SELECT 'Order',2,'Order',mid FROM Tab WHERE TabID=@p0", tab);
			b.UserAgent = Browser.Firefox;
			b.Get(b.Url);
			Assert.Contains("WebForm_DoPostback", b.Html);
			b.PostBack("OpenRe");
			Assert.Contains("回复：R1", b.Html);
			b.PostBack("PostButtons");
			Assert.Contains("_okLink", b.Html);
		}

		[Fact]
		public void P7_AnOrderIsStoredUnprocessedAndConfirmed()
		{
			int tab;
			Browser b = Section("Order", out tab);
			b.Submit("Submit1", new Dictionary<string, string> { { "name", "O'Brien" }, { "addess", "A" }, { "mail", "a@b.cn" }, { "tel", "1" }, { "proname", "P" }, { "Content", "It's\r\nx" } });
			Assert.Contains("您的订单已经提交", b.Html);
			// IsTrue, CompanyName and Content are joined with ||. The name is stored as typed,
			// while the content is stored HTML-encoded with <br>.
			Assert.Equal("否O'BrienIt&#39;s<br>x", site.Sql("SELECT IsTrue||CompanyName||Content FROM Orders WHERE TabID=@p0", tab));
		}

		[Fact]
		public void P7_AnOrderWithoutAContactIsNotStoredAndItsValidatorSays()
		{
			int tab;
			Browser b = Section("Order", out tab);
			b.Submit("Submit1", new Dictionary<string, string> { { "name", "" }, { "addess", "A" }, { "mail", "a@b.cn" }, { "tel", "1" }, { "proname", "P" } });
			Assert.Contains("请填写联系人", b.Html);
			Assert.DoesNotContain("您的订单已经提交", b.Html);
			// SQLite returns count(*) as a 64-bit integer, hence 0L.
			Assert.Equal(0L, site.Sql("SELECT count(*) FROM Orders WHERE TabID=@p0", tab));
		}

		[Fact]
		public void P8_LogoPageShowsSiteNameAndCopyright()
		{
			string html = site.NewBrowser().Get("Com/Logo/Logo.aspx");
			Assert.Contains("<b>企业网站</b><br>Copyright 2026 企业网站 版权所有", html);
		}

		[Fact]
		public void P1_ANoPageSectionShowsItsFirstChildsModules()
		{
			// noPage 1 marks the parent, and its child holds an Info module with text.
			int[] parent = site.AddSection("NP", "Parent", 0, 1);
			int[] child = site.AddSection("NPChild", "Info", parent[0]);
			site.Sql("INSERT INTO Info (Content,TabID) VALUES ('child text',@p0)", child[1]);
			string html = site.NewBrowser().Get("Index.aspx?mid=" + parent[0]);
			Assert.Contains("child text", html);
			Assert.DoesNotContain(">NP</span>", html);
		}

		[Fact]
		public void P9_After30DaysOnlyTheTrialNoticeShows()
		{
			string uc = site.Root + "/UserControls", html;
			// Backdates UserControls by 31 days. The finally block restores it so other tests on
			// the shared site are unaffected.
			Directory.SetLastWriteTime(uc, DateTime.Now.AddDays(-31));
			try { html = site.NewBrowser().Get(""); }
			finally { Directory.SetLastWriteTime(uc, DateTime.Now); }
			Assert.Contains("您的试用期已满", html);
			Assert.DoesNotContain("<form", html);
		}
	}
}
