/*
 * Drives the running site end to end through Browser, mostly as a logged-in admin. Each test makes
 * its own sections or records with names ending in its test tag, so tests can share one site and
 * database without clashing. Pages are opened the way the site links them, with the control name
 * encrypted into p. Results are checked both in the returned HTML and by querying the database
 * directly with site.Sql. Tests that change a site-wide XML file wrap their work in Keep, so the
 * file is put back even if the test fails.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Com.Tests
{
	/// <summary>
	/// xUnit gives every test in this collection the same SiteFixture and runs them one after
	/// another.
	/// </summary>
	[Collection("Site")]
	public class AdminTests
	{
		private readonly SiteFixture site;
		public AdminTests(SiteFixture site) { this.site = site; }

		/// <summary>
		/// The key and IV are fixed, so the same control name always encrypts to the same hex text
		/// and can be compared against links in the page.
		/// </summary>
		static string E(string n) { return new Security().EncryptQueryString(n); }
		static Dictionary<string, string> F(params string[] kv)
		{
			var d = new Dictionary<string, string>();
			// Arguments pair up as name and value, so an odd count throws on the last name.
			for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
			return d;
		}
		// Opens an admin control as the site's links do; q carries the rest of the query.
		Browser Open(string ctl, string q = "&mid=-1", Browser b = null)
		{
			b = b ?? site.NewAdmin();
			b.Get("/Index.aspx?p=" + E(ctl) + q);
			return b;
		}
		// The postback id of the first button btn after text (a grid row's command).
		static string Row(Browser b, string text, string btn)
		{
			// The text must be followed by a closing tag other than </a>, then the lazy match runs
			// to the first postback whose id ends with btn. The quotes around the id appear
			// HTML-encoded as &#39;, so the pattern matches that form.
			Match m = Regex.Match(b.Html, ">" + Regex.Escape(text) + "</(?!a>).*?__doPostBack\\(&#39;([^&]*" + btn + ")&#39;", RegexOptions.Singleline);
			Assert.True(m.Success, text + " " + btn);
			return m.Groups[1].Value;
		}
		// Mono notices a copied page (it keeps the old file time) a little later.
		static bool Shows(Browser b, string url, string text, bool want)
		{
			// Polls up to 50 times at 200 ms, about ten seconds, and stops as soon as the page
			// shows or lacks the text as wanted.
			for (int i = 0; i < 50 && b.Get(url).Contains(text) != want; i++) Thread.Sleep(200);
			return b.Html.Contains(text) == want;
		}
		int N(string sql, params object[] a) { return System.Convert.ToInt32(site.Sql(sql, a)); }
		string Xml(string f) { return File.ReadAllText(Path.Combine(site.Root, "Xml", f)); }
		// Runs a test that changes a file the whole site shows, and puts the file back after it.
		void Keep(string f, System.Action a)
		{
			string o = Xml(f);
			// The saved text is written back even when the test throws, so later tests see the
			// original settings.
			try { a(); } finally { File.WriteAllText(Path.Combine(site.Root, "Xml", f), o); }
		}
		/// <summary>
		/// A null name maps to "-", so Path.Combine does not throw and File.Exists simply returns
		/// false.
		/// </summary>
		string Up(string dir, string name) { return Path.Combine(site.Root, "UserLoad", dir, name ?? "-"); }
		static byte[] Picture(int w, int h, ImageFormat format)
		{
			// The fixed seed makes the picture's bytes the same on every run.
			var r = new System.Random(1);
			using (var bmp = new Bitmap(w, h))
			using (var m = new MemoryStream())
			{
				for (int x = 0; x < w; x++)
					for (int y = 0; y < h; y++) bmp.SetPixel(x, y, Color.FromArgb(255, r.Next(256), r.Next(256), r.Next(256)));
				bmp.Save(m, format);
				return m.ToArray();
			}
		}

		[Fact]
		public void A1_LoginShowsCaptchaAndIsRefusedByTheLicenceCheck()
		{
			Browser b = site.NewBrowser();
			b.Get("Manage.aspx");
			// Reads the four-digit captcha shown on the login page so the first attempt can pass
			// it.
			string card = Regex.Match(b.Html, @"id=""Card""[^>]*>(\d{4})<").Groups[1].Value;
			Assert.NotEqual("", card);
			// Even with the right captcha and an empty key, the login is refused with the key
			// message.
			b.Submit("Submit1", F("t1", "admin", "t2", "admin", "compcn", card, "Key", ""));
			Assert.Contains("你所填的认证码不正确！", b.Html);
			// A wrong captcha and a non-empty key get the same refusal.
			b.Submit("Submit1", F("t1", "admin", "t2", "admin", "compcn", "0", "Key", "x"));
			Assert.Contains("你所填的认证码不正确！", b.Html);
			// Without a login, the admin control is not shown and the browser ends up redirected
			// to index.aspx.
			Open("AdminMidName", b: b);
			Assert.DoesNotContain("一级栏目管理", b.Html);
			Assert.EndsWith("/index.aspx", b.Url);
		}

		[Fact]
		public void A2_AdminHomeMenuAndLogout()
		{
			Browser b = site.NewAdmin();
			b.Get("Index.aspx");
			// A logged-in admin sees a manage link in the header.
			Assert.Contains("Index.aspx?mid=-1\">管理</a>", b.Html);
			b.Get("Index.aspx?mid=-1");
			Assert.Contains("欢迎进入网站管理", b.Html);
			foreach (string c in new[] { "AdminMidName", "AdminComName", "AdminHeader", "AdminFooter", "AdminPwd", "AddLink", "AdminMod", "AdminFlash" })
				Assert.Contains("p=" + E(c) + "&mid=-1", b.Html);
			// After logout, both the manage link and the admin home are gone.
			b.PostBack("OutButton");
			Assert.DoesNotContain(">管理</a>", b.Html);
			b.Get("Index.aspx?mid=-1");
			Assert.DoesNotContain("欢迎进入网站管理", b.Html);
		}

		[Fact]
		public void A3_SectionsAddEditNoPageDeleteWithChildren()
		{
			Browser b = Open("AdminMidName");
			// Both sections are added from the same page, and each post re-renders the list.
			b.PostBack("okButton", "", F("TabName", "一级A3", "Sort", "7"));
			b.PostBack("okButton", "", F("TabName", "另一A3", "Sort", "8"));
			int mid = N("select mid from Mid where MidName='一级A3'");
			// LinkButton1 is a row's edit command, and the edit form comes back filled with that
			// row's name.
			b.PostBack(Row(b, "一级A3", "LinkButton1"));
			Assert.Contains("value=\"一级A3\"", b.Html);
			// Posting CheckBox1 as "on" turns the edited section into a parent page.
			b.PostBack("okButton", "", F("TabName", "父A3", "Sort", "7", "CheckBox1", "on"));
			Assert.Contains("父A3</td><td>7</td>", b.Html);
			Assert.Contains("父&nbsp;页&nbsp;面", b.Html);
			// Child sections are managed by a separate control that takes the parent's id as Pid.
			Open("AdminMidName2", "&Pid=" + mid + "&mid=-1", b);
			b.PostBack("okButton", "", F("TabName", "子一A3", "Sort", "1"));
			b.PostBack("okButton", "", F("TabName", "子二A3", "Sort", "2"));
			b.PostBack(Row(b, "子二A3", "LinkButton1"));
			// Editing renames the second child and sets its sort to 0, so it should be listed
			// first.
			b.PostBack("okButton", "", F("TabName", "子三A3", "Sort", "0"));
			// LinkButton2 is a row's delete command.
			b.PostBack(Row(b, "子一A3", "LinkButton2"));
			Assert.DoesNotContain("子一A3", b.Html);
			b.Get("Index.aspx?mid=" + mid);
			Assert.Contains("父A3</a>", b.Html);
			// The remaining child is linked under its parent's id through cid.
			Assert.Contains("cid=" + mid + "\">子三A3</a>", b.Html);
			Open("AdminMidName", b: b).PostBack(Row(b, "父A3", "LinkButton2"));
			// Deleting the parent must also remove its children, so both the mid match and the Pid
			// match are counted.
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
			// A module posted without a chosen type is refused with a message and not saved.
			Assert.Contains("模版类型没有选择！", b.Html);
			b.PostBack("okButton", "", F("TabName", "模块A4", "Sort", "2", "RadioButtonList1", "Info"));
			b.PostBack("okButton", "", F("TabName", "产品A4", "Sort", "3", "RadioButtonList1", "Pro"));
			Assert.Contains("产品A4</td><td>3</td><td>产品</td>", b.Html);
			b.PostBack(Row(b, "模块A4", "LinkButton1"));
			// RadioButtonList1 is left out, so the type stays as whatever FormFields took from the
			// checked radio.
			b.PostBack("okButton", "", F("TabName", "改名A4", "Sort", "2"));
			int pro = N("select TabID from Tab where TabName='产品A4'");
			// A product row is inserted straight into the database to give the module content.
			site.Sql("insert into Product (ProductName,TabID) values ('p',@p0)", pro);
			Open("AdminTab", "&mid=" + mid, b).PostBack(Row(b, "产品A4", "LinkButton2"));
			// A module that still has content cannot be deleted.
			Assert.Contains("请先删除该栏目下的内容！", b.Html);
			site.Sql("delete from Product where TabID=@p0", pro);
			b.PostBack(Row(b, "产品A4", "LinkButton2"));
			Assert.DoesNotContain("产品A4", b.Html);
			Assert.Equal(0, N("select count(*) from Tab where TabID=@p0", pro));
			Assert.Contains("改名A4</span></b>", b.Get("Index.aspx?mid=" + mid));
		}

		[Fact]
		public void A4_AParentModuleOffersNoLinkToAnEditorThatDoesNotExist()
		{
			int mid = site.AddSection("父A4", "Parent")[0];
			Browser b = site.NewAdmin();
			// A parent-type module shows its own background and no link to an "AddParent" editor.
			Assert.Contains("background=Pic/xx.gif", b.Get("/Index.aspx?mid=" + mid));
			Assert.DoesNotContain("p=" + E("AddParent"), b.Html);
		}

		// An admin on a new section's page, and the link its title bar gives to the module's editor.
		Browser Section(int[] s, string type, out string add)
		{
			Browser b = site.NewAdmin();
			b.Get("/Index.aspx?mid=" + s[0]);
			// The editor link carries the encrypted control name "Add" plus the type, along with
			// the module's tabid and the section's mid.
			add = "index.aspx?p=" + E("Add" + type) + "&tabid=" + s[1] + "&mid=" + s[0];
			return Follow(b, add);
		}
		static Browser Follow(Browser b, string link)
		{
			// Asserts that the page really offers the link before following it, so the test
			// exercises the site's own links.
			Assert.Contains("href=" + link, b.Html);
			b.Get(link);
			return b;
		}

		[Fact]
		public void A5_InfoSaveAndDelete()
		{
			int[] s = site.AddSection("节A5", "Info");
			string add;
			Browser b = Section(s, "Info", out add);
			b.PostBack("AddButton", "", F("FreeTextBox1", "第一版"));
			// A second save of the same module replaces the first, which the count of 1 below
			// confirms.
			Follow(b, add).PostBack("AddButton", "", F("FreeTextBox1", "It's\n二行"));
			// The bare LF comes back as CRLF after HtmlToText stores it and TextToHtml restores
			// it.
			Assert.Contains("It's\r\n二行", b.Html);
			Assert.Equal(1, N("select count(*) from Info where TabID=@p0", s[1]));
			Follow(b, add).PostBack("DelButton");
			Assert.DoesNotContain("二行", b.Html);
		}

		[Fact]
		public void A6_NewsAddEditDelete()
		{
			int[] s = site.AddSection("节A6", "News");
			string add;
			Browser b = Section(s, "News", out add);
			b.PostBack("AddButton", "", F("Title", "新闻一A6", "FreeTextBox1", "一"));
			Follow(b, add).PostBack("AddButton", "", F("Title", "新闻二A6", "FreeTextBox1", "二"));
			Assert.Contains("新闻一A6", b.Html);
			int id = N("select InfoID from Info where Title='新闻一A6'");
			string edit = "index.aspx?p=" + E("AddNews") + "&TabID=" + s[1] + "&InfoID=" + id;
			Assert.Contains("value=\"新闻一A6\"", Follow(b, edit).Html);
			b.PostBack("AddButton", "", F("Title", "改A6", "FreeTextBox1", "It's"));
			Assert.Contains("改A6", b.Html);
			// The apostrophe is stored as &#39; and not as a quote.
			Assert.Equal("It&#39;s", site.Sql("select Content from Info where Title='改A6'"));
			Follow(b, edit).PostBack("DelButton");
			Assert.DoesNotContain("改A6", b.Html);
			Assert.Contains("新闻二A6", b.Html);
		}

		[Fact]
		public void A7_ProductPictureThumbnailKeepDelete()
		{
			int[] s = site.AddSection("节A7", "Pro");
			// f is the file input's posted name, so the upload goes straight to that field.
			string add, f = "AspUpImage1$ctl01";
			Browser b = Section(s, "Pro", out add);
			// 3000 zero bytes with a .png name are refused as not a picture, while the next two
			// posts are refused for their extension.
			b.PostBack("AddButton", "", F("t1", "坏A7", "Content", "c"), f, "bad.png", new byte[3000]);
			Assert.Contains("请正确选择图片", b.Html);
			b.PostBack("AddButton", "", F("t1", "文本A7", "Content", "c"), f, "a.txt", new byte[3000]);
			Assert.Contains("只能选择jpg,jpeg,gif,png,bmp类型图片", b.Html);
			b.PostBack("AddButton", "", F("t1", "无名A7", "Content", "c"), f, "noext", new byte[3000]);
			Assert.Contains("只能选择jpg,jpeg,gif,png,bmp类型图片", b.Html);
			// A 4 by 4 picture is accepted, and it is one of the four rows counted below.
			b.PostBack("AddButton", "", F("t1", "小A7", "Content", "c"), f, "s.png", Picture(4, 4, ImageFormat.Png));
			Follow(b, add).PostBack("AddButton", "", F("t1", "产品A7", "Content", "c"), f, "p.png", Picture(300, 200, ImageFormat.Png));
			// A GIF upload also gets a thumbnail file on disk.
			Follow(b, add).PostBack("AddButton", "", F("t1", "动图A7", "Content", "c"), f, "p.gif", Picture(300, 200, ImageFormat.Gif));
			// A product can be saved without a picture.
			Follow(b, add).PostBack("AddButton", "", F("t1", "无图A7", "Content", "c"));
			Assert.Equal(4, N("select count(*) from Product where TabID=@p0", s[1]));
			Assert.True(File.Exists(Up("Simg", (string)site.Sql("select Simg from Product where ProductName='动图A7'"))));
			int id = N("select ProID from Product where ProductName='产品A7'");
			string simg = (string)site.Sql("select Simg from Product where ProID=@p0", id);
			Assert.Contains("UserLoad/Simg/" + simg, b.Html);
			using (var img = Image.FromFile(Up("Simg", simg)))
				Assert.True(img.Width <= 120 && img.Height <= 120 && img.Width > 100);
			string edit = "index.aspx?p=" + E("AddPro") + "&TabID=" + s[1] + "&ProID=" + id;
			// Saving an edit without a new file keeps the existing thumbnail.
			Follow(b, edit).PostBack("AddButton", "", F("t1", "改A7"));
			Assert.Contains("改A7", b.Html);
			Assert.Contains("UserLoad/Simg/" + simg, b.Html);
			// The "img" image button removes the picture, deleting the thumbnail file and clearing
			// Bimg.
			Follow(b, edit).Submit("img");
			Assert.False(File.Exists(Up("Simg", simg)));
			Assert.Equal("", site.Sql("select Bimg from Product where ProID=@p0", id));
			// Deleting the product leaves the other three of the four.
			b.PostBack("DelButton");
			Assert.DoesNotContain("改A7", b.Html);
			Assert.Equal(3, N("select count(*) from Product where TabID=@p0", s[1]));
		}

		[Fact]
		public void A8_FilesUploadZipRefuseTxtDeleteWithFile()
		{
			int[] s = site.AddSection("节A8", "Files");
			string add;
			Browser b = Section(s, "Files", out add);
			b.PostBack("AddButton", "", F("Title", "文件A8", "Content", "说明"), "file1", "a.txt", new byte[10]);
			Assert.Contains("请上传rar,zip类型文件!", b.Html);
			// Null fields post the values the re-rendered page still holds.
			b.PostBack("AddButton", "", null, "file1", "noext", new byte[10]);
			Assert.Contains("请上传rar,zip类型文件!", b.Html);
			b.PostBack("AddButton", "", null, "file1", "a.zip", new byte[3000]);
			// A 9-byte zip is accepted as well, so there is no lower size limit.
			Follow(b, add).PostBack("AddButton", "", F("Title", "二A8", "Content", "x"), "file1", "b.zip", new byte[9]);
			Assert.Contains("文件A8", b.Html);
			int id = N("select ItemID from Files where Title='文件A8'");
			string path = (string)site.Sql("select Path from Files where ItemID=@p0", id);
			// The stored file keeps all 3000 bytes of the upload.
			Assert.Equal(3000, new FileInfo(Up("UpLoad", path)).Length);
			Follow(b, "index.aspx?p=" + E("AddFiles") + "&TabID=" + s[1] + "&ItemID=" + id).PostBack("DelButton");
			// Deleting the record also deletes its uploaded file.
			Assert.False(File.Exists(Up("UpLoad", path)));
			Assert.DoesNotContain("文件A8", b.Html);
			Assert.Contains("二A8", b.Html);
		}

		[Fact]
		public void A9_GuestbookReplyShowsAndDelete()
		{
			int[] s = site.AddSection("节A9", "GB");
			// The insert returns the new row's id through last_insert_rowid, so N gives back each
			// message's ItemID.
			string sql = "insert into GBook (TabID,Title,Content,IsRe,AddTime) values (@p0,@p1,'c',0,'01/02/2026 03:04:05'); select last_insert_rowid();";
			int id = N(sql, s[1], "留言一A9"), id2 = N(sql, s[1], "留言二A9");
			Browser b = site.NewAdmin();
			b.Get("/Index.aspx?mid=" + s[0]);
			string edit = "index.aspx?p=" + E("AddGB") + "&mid=" + s[0] + "&ItemID=";
			Assert.Contains("留言一A9", Follow(b, edit + id).Html);
			// The reply is saved from the message's edit page.
			b.PostBack("AddButton", "", F("RePly", "回复A9"));
			// OpenRe on the message's row shows the saved reply.
			b.PostBack(Row(b, "留言一A9", "OpenRe"));
			Assert.Contains("回复A9", b.Html);
			Follow(b, edit + id2).PostBack("DelButton");
			Assert.DoesNotContain("留言二A9", b.Html);
			Assert.Equal(1, N("select count(*) from GBook where TabID=@p0", s[1]));
		}

		[Fact]
		public void A10_OrdersOpenedMarkedAndDeleted()
		{
			int[] s = site.AddSection("节A10", "Order");
			foreach (string c in new[] { "甲A10", "乙A10" })
				site.Sql("insert into Orders (TabID,CompanyName,email,address,IsTrue,AddTime) values (@p0,@p1,'a10@example.com','地址','否','01/02/2026 03:04:05')", s[1], c);
			string add;
			Browser b = Section(s, "Order", out add);
			Assert.Contains("color=blue>未处理", b.Html);
			// LinkButton1 opens the order, whose form shows the stored email.
			b.PostBack(Row(b, "甲A10", "LinkButton1"));
			Assert.Contains("value=\"a10@example.com\"", b.Html);
			// okButton marks the order as processed.
			b.PostBack("okButton");
			Assert.Contains("color=red>已处理", b.Html);
			b.PostBack(Row(b, "甲A10", "LinkButton1"));
			// noButton marks it back, and the database then holds "否" again.
			b.PostBack("noButton");
			Assert.Equal("否", site.Sql("select IsTrue from Orders where CompanyName='甲A10'"));
			b.PostBack(Row(b, "乙A10", "LinkButton2"));
			Assert.DoesNotContain("乙A10", b.Html);
		}

		[Fact]
		public void A11_A12_CompanyNameMailHeaderFooterShowOnTheSite()
		{
			Keep("Com.config", () =>
			{
				Browser b = site.NewAdmin();
				b.Get("Index.aspx");
				foreach (string n in new[] { "甲A11", "乙A11" })
					Open("AdminComName", "&mid=-1", b).PostBack("okButton", "", F("ComName", n, "Mail", n + "@example.com"));
				Assert.Contains("<title>乙A11</title>", b.Html);
				Assert.Contains("mailto:乙A11@example.com", b.Html);
				// Header and footer HTML posted through the editors appear unencoded on the site.
				Open("AdminHeader", "&mid=-1", b).PostBack("okButton", "", F("FreeTextBox1", "<i>页头A12</i>"));
				Open("AdminFooter", "&mid=-1", b).PostBack("okButton", "", F("FreeTextBox1", "<u>页脚A12</u>"));
				Assert.Contains("<i>页头A12</i>", b.Html);
				Assert.Contains("<u>页脚A12</u>", b.Html);
			});
		}

		[Fact]
		public void A13_AdminPasswordStoredEncrypted()
		{
			Keep("config.config", () =>
			{
				Browser b = Open("AdminPwd");
				b.PostBack("okButton", "", F("UserName", "boss13", "Pwd", "pw13"));
				Security m = new Security();
				// Both the user name and the password are stored as the Base64 output of
				// EncryptPassWord.
				Assert.Contains("<User>" + m.EncryptPassWord("boss13") + "</User>", Xml("config.config"));
				Assert.Contains("<Pwd>" + m.EncryptPassWord("pw13") + "</Pwd>", Xml("config.config"));
				// Reopening the form shows the user name decrypted.
				Assert.Contains("value=\"boss13\"", Open("AdminPwd", b: b).Html);
			});
		}

		[Fact]
		public void A14_FriendLinksAddEditDelete()
		{
			Keep("Link.config", () =>
			{
				Browser b = Open("AddLink");
				b.PostBack("LinkButton1", "", F("Title", "链一A14", "Content", "http://a.example/"));
				// Waits over a second so the two adds fall in different seconds.
				Thread.Sleep(1100);
				b.PostBack("LinkButton1", "", F("Title", "链二A14", "Content", "http://b.example/"));
				// LinkButton3 edits a link row, and the next LinkButton1 post saves the edit over
				// it.
				b.PostBack(Row(b, "链一A14", "LinkButton3"));
				b.PostBack("LinkButton1", "", F("Title", "链改A14", "Content", "http://c.example/"));
				// LinkButton2 deletes a link row.
				b.PostBack(Row(b, "链二A14", "LinkButton2"));
				b.Get("Index.aspx");
				Assert.Contains("http://c.example/\" target=\"_blank\">链改A14</a>", b.Html);
				Assert.DoesNotContain("链二A14", b.Html);
				Assert.DoesNotContain("链一A14", b.Html);
			});
		}

		[Fact]
		public void A15_SiteTemplateChosenShowsAndSwitchesBack()
		{
			string mod = Path.Combine(site.Root, "Mod");
			Directory.CreateDirectory(Path.Combine(mod, "Second"));
			// A second template is made by copying Default and adding a marker to its body.
			File.Copy(Path.Combine(mod, "Default", "mod.gif"), Path.Combine(mod, "Second", "mod.gif"), true);
			File.WriteAllText(Path.Combine(mod, "Second", "index.aspx"), File.ReadAllText(Path.Combine(mod, "Default", "index.aspx")).Replace("<body>", "<body>第二模版"));
			Keep("Com.config", () =>
			{
				Browser b = Open("AdminMod");
				b.PostBack(Row(b, "Second", "LinkButton1"));
				Assert.Contains("模版选择成功", b.Html);
				// The rewrite target names the template's page as it is on disk (names are case-sensitive here).
				string mb = Regex.Match(Xml("Com.config"), "<Mb>(.*)</Mb>").Groups[1].Value;
				// The stored page path must match the template's folder and file names as they are
				// on disk.
				Assert.Equal("Mod/Second/index.aspx", mb);
				Assert.True(File.Exists(Path.Combine(site.Root, mb)));
				Assert.Contains("第二模版", b.Get("/Index.aspx?mid=1"));
				// A quote in the page's address stays inside the script's string.
				Open("AdminMod", "&mid=-1&n=O'Neil", b).PostBack(Row(b, "Default", "LinkButton1"));
				Assert.Contains("模版选择成功", b.Html);
				Assert.DoesNotContain("O'Neil", b.Html);
				// Switching back to Default removes the marker from the site.
				Assert.DoesNotContain("第二模版", b.Get("Index.aspx"));
			});
		}

		[Fact]
		public void A16_LogoTemplateChosenShows()
		{
			string logo = Path.Combine(site.Root, "Logo");
			Directory.CreateDirectory(Path.Combine(logo, "Second"));
			// The marker is placed before the body tag so it shows on the logo page.
			File.WriteAllText(Path.Combine(logo, "Second", "Logo.aspx"), File.ReadAllText(Path.Combine(logo, "Default", "Logo.aspx")).Replace("<body", "第二标志<body"));
			Browser b = Open("AdminFlash");
			b.PostBack(Row(b, "Second", "LinkButton1"));
			// After choosing, the reply's script points back to the logo admin page.
			Assert.Contains("'Index.aspx?p=" + E("AdminFlash") + "'", b.Html);
			// Polls because the copied page may not be picked up at once.
			Assert.True(Shows(b, "/Com/Logo/Logo.aspx", "第二标志", true));
			Open("AdminFlash", b: b).PostBack(Row(b, "Default", "LinkButton1"));
			Assert.True(Shows(b, "/Com/Logo/Logo.aspx", "第二标志", false));
		}
	}
}
