<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.Order" %>
<%@ Register TagPrefix="uc" TagName="TitleBar" Src="TitleBar.ascx" %>
<uc:TitleBar id="TitleBar1" runat="server" />
<table width="100%" border="0" cellpadding="4" cellspacing="0">
	<tr><td width="100">联系人：</td><td><input id="name" type="text" runat="server" maxlength="50">
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="name" ErrorMessage="请填写联系人" /></td></tr>
	<tr><td>地址：</td><td><input id="addess" type="text" runat="server" size="50" maxlength="100">
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="addess" ErrorMessage="请填写地址" /></td></tr>
	<tr><td>邮箱：</td><td><input id="mail" type="text" runat="server" maxlength="50">
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="mail" ErrorMessage="请填写邮箱" Display="Dynamic" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="mail" ErrorMessage="邮箱格式不对" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" /></td></tr>
	<tr><td>电话：</td><td><input id="tel" type="text" runat="server" maxlength="50">
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="tel" ErrorMessage="请填写电话" /></td></tr>
	<tr><td>产品名称：</td><td><input id="proname" type="text" runat="server" size="50" maxlength="100">
		<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="proname" ErrorMessage="请填写产品名称" /></td></tr>
	<tr><td>价格：</td><td><input id="price" type="text" runat="server" maxlength="50"></td></tr>
	<tr><td valign="top">说明：</td><td><textarea id="Content" runat="server" rows="6" cols="50"></textarea></td></tr>
	<tr><td></td><td><input id="Submit1" type="submit" value="提交订单" runat="server">&nbsp;<input id="Reset1" type="reset" value="重填" runat="server">
		<asp:Label id="meg" runat="server" ForeColor="Red" /></td></tr>
</table>
