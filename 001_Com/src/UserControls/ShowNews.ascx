<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.ShowNews" %>
<table width="100%" border="0" cellpadding="5" cellspacing="0">
	<tr><td align="center"><b><asp:Label id="titleInfo" runat="server" /></b></td></tr>
	<tr><td align="center" bgcolor="#dde6f0"><asp:Label id="info" runat="server" /></td></tr>
	<tr><td><asp:Label id="textConText" runat="server" /></td></tr>
</table>
