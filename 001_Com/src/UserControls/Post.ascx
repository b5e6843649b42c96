<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.Post" %>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
	<tr><td colspan="2" bgcolor="#dde6f0"><b>发表留言</b></td></tr>
	<tr><td width="80">姓名：</td><td><asp:TextBox id="Name" runat="server" MaxLength="50" />
		<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="Name" ErrorMessage="请填写姓名" /></td></tr>
	<tr><td>邮箱：</td><td><asp:TextBox id="Email" runat="server" MaxLength="50" />
		<asp:RequiredFieldValidator id="Requiredfieldvalidator4" runat="server" ControlToValidate="Email" ErrorMessage="请填写邮箱" Display="Dynamic" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Email" ErrorMessage="邮箱格式不对" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" /></td></tr>
	<tr><td>标题：</td><td><asp:TextBox id="Title" runat="server" Width="300" MaxLength="100" />
		<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="Title" ErrorMessage="请填写标题" /></td></tr>
	<tr><td valign="top">内容：</td><td><asp:TextBox id="Content" runat="server" TextMode="MultiLine" Rows="8" Columns="50" />
		<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="Content" ErrorMessage="请填写内容" /></td></tr>
	<tr><td></td><td><asp:LinkButton id="okLink" runat="server">提交</asp:LinkButton>&nbsp;&nbsp;<asp:LinkButton id="ReLink" runat="server" CausesValidation="False">返回</asp:LinkButton></td></tr>
</table>
