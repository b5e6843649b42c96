/*
 * Tests three admin rules without a running site. They check that every module type names an
 * existing user control and that its shown name looks up both ways. They check that copying a
 * template folder reports failure when one subfolder cannot be made. They check that only one
 * order state value is shown as processed.
 */
using System.Data;
using System.IO;
using Com.UserControls;
using Xunit;

namespace Com.Tests
{
	public class AdminRuleTests
	{
		[Fact]
		public void ModelTypesNameModuleControlsThatExistAndTheirShownNames()
		{
			Tool tool = new Tool();
			DataTable types = tool.GetModelType();
			// The count pins the table at seven entries, so adding or removing a module type must
			// update this test.
			Assert.Equal(7, types.Rows.Count);
			foreach (DataRow r in types.Rows)
			{
				Assert.True(File.Exists(Path.Combine(SiteFixture.Repo, "001_Com", "src", "UserControls", r["id"] + ".ascx")), r["id"].ToString());
				Assert.Equal(r["name"], tool.GetModelName(r["id"].ToString()));
			}
			// Lookup is case-sensitive, so the lowercase id finds nothing.
			Assert.Equal("", tool.GetModelName("info"));
		}

		[Fact]
		public void CopyingATemplateFailsWhenASubfolderCannotBeCopied()
		{
			string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(work, "from", "sub"));
			File.WriteAllText(Path.Combine(work, "from", "sub", "a.gif"), "x");
			Directory.CreateDirectory(Path.Combine(work, "to"));
			// A plain file named like the source subfolder blocks creating that folder in the
			// target.
			File.WriteAllText(Path.Combine(work, "to", "sub"), "a file where the subfolder goes");
			try { Assert.False(CFile.CopyDir(Path.Combine(work, "from"), Path.Combine(work, "to"))); }
			finally { Directory.Delete(work, true); }
		}

		[Fact]
		public void OrderStateShowsProcessedOnlyForYes()
		{
			AddOrder order = new AddOrder();
			Assert.Equal("<font color=red>已处理</font>", order.GetIsTrue("是"));
			Assert.Equal("<font color=blue>未处理</font>", order.GetIsTrue("否"));
			// Any value other than "是", including empty, shows as unprocessed.
			Assert.Equal("<font color=blue>未处理</font>", order.GetIsTrue(""));
		}
	}
}
