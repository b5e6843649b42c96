<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AddNews" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
	<tr><td colspan="2" bgcolor="#dde6f0"><b>编辑新闻</b></td></tr>
	<tr><td width="60" align="right">标题：</td><td><input id="Title" type="text" size="50" runat="server" />
		<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="Title" ErrorMessage="请输入标题" /></td></tr>
	<tr><td align="right" valign="top">内容：</td><td><FTB:FreeTextBox id="FreeTextBox1" runat="server" Width="100%" Height="300px" /></td></tr>
	<tr><td></td><td><asp:LinkButton id="AddButton" runat="server">保存</asp:LinkButton> |
		<asp:LinkButton id="DelButton" runat="server" CausesValidation="false" OnClientClick="return confirm('是否要删除该新闻?');">删除</asp:LinkButton> |
		<asp:LinkButton id="CancelButton" runat="server" CausesValidation="false">取消</asp:LinkButton></td></tr>
</table>
