<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AddFiles" %>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
	<tr><td colspan="2" bgcolor="#dde6f0"><b>编辑下载文件</b></td></tr>
	<tr><td width="60" align="right">标题：</td><td><input id="Title" type="text" size="50" runat="server" />
		<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="Title" ErrorMessage="请输入标题" /></td></tr>
	<tr><td align="right">文件：</td><td><input id="file1" type="file" runat="server" /> (rar、zip)
		<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="file1" ErrorMessage="请选择文件" /></td></tr>
	<tr><td align="right" valign="top">说明：</td><td><textarea id="Content" cols="60" rows="8" runat="server"></textarea>
		<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="Content" ErrorMessage="请输入说明" /></td></tr>
	<tr><td></td><td><asp:LinkButton id="AddButton" runat="server">保存</asp:LinkButton> |
		<asp:LinkButton id="DelButton" runat="server" CausesValidation="false" OnClientClick="return confirm('是否要删除该文件?');">删除</asp:LinkButton> |
		<asp:LinkButton id="CancelButton" runat="server" CausesValidation="false">取消</asp:LinkButton></td></tr>
</table>
