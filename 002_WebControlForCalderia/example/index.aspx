<%@ Page Language="C#" %>
<%@ Register TagPrefix="cc" Namespace="WebControlForCalderia" Assembly="WebControlForCalderia" %>
<script runat="server">
	void Tab_Changed(object sender, WebTab.SelectedIndexChangeEventArgs e)
	{
		TabMsg.Text += "选中第 " + e.SelectedIndex + " 页";
	}

	void Confirm_Command(object sender, CommandEventArgs e)
	{
		ConfirmMsg.Text = "已确认：" + ((Control)sender).ID;
	}

	void Up_Click(object sender, EventArgs e)
	{
		Up.FilePath = Server.MapPath("upload") + "/";
		Up.UpFile();
		UpMsg.Text = Up.FileName;
	}
</script>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>控件示例</title>
</head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<table width="600" align="center" border="0" cellpadding="4" cellspacing="0">
	<tr><td>WebTab</td></tr>
	<tr><td>
		<cc:WebTab id="Tab" runat="server" OnPageSelectedChanged="Tab_Changed">
			<asp:ListItem>第一页</asp:ListItem>
			<asp:ListItem>第二页</asp:ListItem>
			<asp:ListItem>第三页</asp:ListItem>
		</cc:WebTab>
		<asp:Label id="TabMsg" runat="server" />
	</td></tr>
	<tr><td>确认按钮</td></tr>
	<tr><td>
		<cc:ConfirmButton id="Btn" runat="server" Text="删除" ConfirmMessage="确定删除 O'Neil 的 C:\temp 吗？" OnCommand="Confirm_Command" />
		<cc:ConfirmImageButton id="ImgBtn" runat="server" AlternateText="删除图片" ImageUrl="del.gif" ConfirmMessage="确定删除 O'Neil 的 C:\temp 吗？" OnCommand="Confirm_Command" />
		<cc:ConfirmLinkButton id="LinkBtn" runat="server" Text="删除链接" ConfirmMessage="确定删除 O'Neil 的 C:\temp 吗？" OnCommand="Confirm_Command" />
		<asp:Label id="ConfirmMsg" runat="server" />
	</td></tr>
	<tr><td>上传文件（txt、zip，小于 10kb）</td></tr>
	<tr><td>
		<cc:AspNetUploadFile id="Up" runat="server" FileProperty="txt,zip" FileSize="10" Must="true" />
		<asp:Button id="UpButton" runat="server" Text="上传" OnClick="Up_Click" />
		<asp:Label id="UpMsg" runat="server" />
	</td></tr>
</table>
<cc:WebPostBackScroll id="Scroll" runat="server" />
</form>
</body>
</html>
