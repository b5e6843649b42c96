<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AdminPwd" %>
<%@ Register TagPrefix="uc" TagName="AdminLink" Src="AdminLink.ascx" %>
<uc:AdminLink id="AdminLink1" runat="server" />
<table width="100%" border="0" cellpadding="3" cellspacing="0">
	<tr><td colspan="2"><b>管理员帐号</b></td></tr>
	<tr><td width="80" align="right">用户名：</td><td><input id="UserName" type="text" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="UserName" ErrorMessage="请输入用户名" /></td></tr>
	<tr><td align="right">密码：</td><td><input id="Pwd" type="password" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Pwd" ErrorMessage="请输入密码" /></td></tr>
	<tr><td></td><td><asp:LinkButton id="okButton" runat="server">保存</asp:LinkButton> | <asp:LinkButton id="Rebutton" runat="server" CausesValidation="false">返回</asp:LinkButton></td></tr>
</table>
