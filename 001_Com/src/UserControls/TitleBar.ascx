<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.TitleBar" %>
<table width="100%" border="0" cellpadding="3" cellspacing="0" bgcolor="#dde6f0">
	<tr>
		<td><b><asp:Label id="Title" runat="server" /></b></td>
		<td align="right"><asp:Label id="AddTitle" runat="server" /></td>
	</tr>
</table>
