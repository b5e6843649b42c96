/*
 * Drives the control library's example page through a browser, testing file upload, confirm
 * buttons, a tab strip and a hidden scroll box. Each test first loads the page with Open, then
 * submits or posts back. Results are read from span labels by id.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Com.Tests
{
	/// <summary>Starts the control library's example page (002_WebControlForCalderia/example).</summary>
	public class ExampleFixture : SiteFixture
	{
		public ExampleFixture() : base(Path.Combine(Repo, "002_WebControlForCalderia", "example")) { }
	}

	[CollectionDefinition("Example")]
	public class ExampleCollection : ICollectionFixture<ExampleFixture> { }

	[Collection("Example")]
	public class LibraryTests
	{
		private readonly ExampleFixture site;

		public LibraryTests(ExampleFixture site)
		{
			this.site = site;
		}

		private Browser Open()
		{
			Browser b = site.NewBrowser();
			// The first GET loads the page, and the later Submit and PostBack calls act on it.
			b.Get("");
			return b;
		}

		private static string Label(Browser b, string id)
		{
			// The non-greedy match takes the span's inner text. If no span has that id, the failed
			// match's group value is an empty string.
			return Regex.Match(b.Html, "<span id=\"" + id + "\">(.*?)</span>").Groups[1].Value;
		}

		private string Upload(string name, int size)
		{
			Browser b = Open();
			// The file goes in form field Up$ctl01 as size zero bytes. The test with an empty name
			// and zero size posts no file.
			b.Submit("UpButton", null, "Up$ctl01", name, new byte[size]);
			return Label(b, "UpMsg");
		}

		[Fact]
		public void L3_AnAllowedFileIsSavedUnderATimeStampedNameOfItsOwn()
		{
			string name = Upload("a.txt", 5), next = Upload("a.txt", 6);
			// The expected name is fourteen digits, then 32 lowercase hex characters, then the
			// original extension, so two uploads of a.txt get different names.
			Assert.Matches(@"^\d{14}[0-9a-f]{32}\.txt$", name);
			Assert.NotEqual(name, next);
			Assert.Equal(5, new FileInfo(Path.Combine(site.Root, "upload", name)).Length);
		}

		[Fact]
		public void L3_WrongTypeTooLargeAndMissingFilesGetTheControlsMessageAndAreNotSaved()
		{
			Assert.Equal("请选择txt,zip类型文件上传", Upload("a.exe", 5));
			Assert.Equal("请选择txt,zip类型文件上传", Upload("README", 5));
			// 10240 bytes is exactly 10 KB and is refused, so only files smaller than that are
			// kept.
			Assert.Equal("请输入小于10kb的文件", Upload("a.zip", 10240));
			Assert.Equal("请正确选择上传文件", Upload("", 0));
			Assert.DoesNotContain(Directory.GetFiles(Path.Combine(site.Root, "upload")), f => f.EndsWith(".exe") || f.EndsWith(".zip"));
		}

		[Fact]
		public void L4_ConfirmButtonsPromptWithTheMessageEscapedAndStillPostBack()
		{
			Browser b = Open();
			string html = HttpUtility.HtmlDecode(b.Html);
			foreach (string id in new[] { "Btn", "ImgBtn", "LinkBtn" })
				Assert.Matches(@"onclick=""return confirm\('确定删除 O\\'Neil 的 C:\\\\temp 吗？'\);""[^>]*id=""" + id + @"""", html);
			b.Submit("Btn");
			Assert.Equal("已确认：Btn", Label(b, "ConfirmMsg"));
			b.Submit("ImgBtn");
			Assert.Equal("已确认：ImgBtn", Label(b, "ConfirmMsg"));
			b.PostBack("LinkBtn");
			Assert.Equal("已确认：LinkBtn", Label(b, "ConfirmMsg"));
		}

		[Fact]
		public void L5_ClickingTheSecondTabRaisesPageSelectedChangedOnceAndSelectsIt()
		{
			Browser b = Open();
			// The argument 1 picks the second tab. Its cell gets the highlight colour and loses
			// onclick, while the other cells keep onclick.
			b.PostBack("Tab", "1");
			Assert.Equal("选中第 1 页", Label(b, "TabMsg"));
			Assert.Matches("<td align=[^>]*#cccccc[^>]*>第二页<", b.Html);
			Assert.Matches("<td onclick=[^>]*>第一页<", b.Html);
			Assert.Matches("<td onclick=[^>]*>第三页<", b.Html);
		}

		[Fact]
		public void L6_ScrollBoxRendersHiddenKeepsItsValueAndRegistersItsScriptOnce()
		{
			Browser b = Open();
			b.PostBack("Tab", "2", new Dictionary<string, string> { { "Scroll", "30" } });
			Assert.Contains("<span style=\"display:none;\"><input type=\"text\" value=\"30\" name=\"Scroll\" id=\"Scroll\" /></span>", b.Html);
			Assert.Single(Regex.Matches(b.Html, "var benctrl = \"Scroll\";"));
			Assert.Single(Regex.Matches(b.Html, "JScript.Encode"));
		}
	}
}
