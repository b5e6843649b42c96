<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AddGB" %>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
	<tr><td colspan="2" bgcolor="#dde6f0"><b>回复留言</b> <asp:Label id="ip" runat="server" /></td></tr>
	<tr><td width="60" align="right">标题：</td><td><asp:Label id="Title" runat="server" /></td></tr>
	<tr><td align="right" valign="top">内容：</td><td><asp:Label id="Content" runat="server" /></td></tr>
	<tr><td align="right" valign="top">回复：</td><td><asp:TextBox id="RePly" runat="server" TextMode="MultiLine" Columns="60" Rows="8" /></td></tr>
	<tr><td></td><td><asp:LinkButton id="AddButton" runat="server">回复</asp:LinkButton> |
		<asp:LinkButton id="DelButton" runat="server" OnClientClick="return confirm('是否要删除该留言?');">删除</asp:LinkButton> |
		<asp:LinkButton id="CancelButton" runat="server">取消</asp:LinkButton></td></tr>
</table>
