<%@ Page Language="C#" AutoEventWireup="false" Inherits="Com.Manage" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>管理登录</title>
</head>
<body>
<form id="Form1" method="post" runat="server">
<table width="400" align="center" border="0" cellpadding="4" cellspacing="0" bgcolor="#dde6f0">
	<tr><td colspan="2" align="center"><b>管理登录</b></td></tr>
	<tr><td align="right">用户名：</td><td><asp:TextBox id="t1" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="t1" ErrorMessage="请输入用户名" /></td></tr>
	<tr><td align="right">密码：</td><td><asp:TextBox id="t2" runat="server" TextMode="Password" />
		<asp:RequiredFieldValidator id="Requiredfieldvalidator4" runat="server" ControlToValidate="t2" ErrorMessage="请输入密码" /></td></tr>
	<tr><td align="right">认证码：</td><td><asp:TextBox id="compcn" runat="server" Columns="6" /> <asp:Label id="Card" runat="server" ForeColor="Red" /></td></tr>
	<tr><td align="right">授权码：</td><td><asp:TextBox id="Key" runat="server" /></td></tr>
	<tr><td colspan="2" align="center"><input id="Submit1" type="submit" value="登录" runat="server" /> <a href="Index.aspx">返回首页</a></td></tr>
</table>
</form>
</body>
</html>
