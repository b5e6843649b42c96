<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AddInfo1" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
	<tr><td bgcolor="#dde6f0"><b>编辑信息</b></td></tr>
	<tr><td><FTB:FreeTextBox id="FreeTextBox1" runat="server" Width="100%" Height="300px" /></td></tr>
	<tr><td><asp:LinkButton id="AddButton" runat="server">保存</asp:LinkButton> |
		<asp:LinkButton id="DelButton" runat="server" CausesValidation="false" OnClientClick="return confirm('是否要删除该信息?');">删除</asp:LinkButton> |
		<asp:LinkButton id="CancelButton" runat="server" CausesValidation="false">取消</asp:LinkButton></td></tr>
</table>
