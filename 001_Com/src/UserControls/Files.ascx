<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.Files" %>
<%@ Register TagPrefix="uc" TagName="TitleBar" Src="TitleBar.ascx" %>
<%@ Register TagPrefix="cc1" Namespace="WebControlForCalderia" Assembly="WebControlForCalderia" %>
<uc:TitleBar id="TitleBar1" runat="server" />
<asp:DataList id="MyList" runat="server" Width="100%" CellPadding="3">
	<ItemTemplate>
		<table width="100%" border="0" cellpadding="2" cellspacing="0">
			<tr bgcolor="#f3f6fa">
				<td><b><%# Getlink(DataBinder.Eval(Container.DataItem,"Title","{0}"),DataBinder.Eval(Container.DataItem,"ItemID","{0}")) %></b></td>
				<td align="right" width="220">大小：<%# DataBinder.Eval(Container.DataItem,"FileSize") %>KB&nbsp;日期：<%# DataBinder.Eval(Container.DataItem,"AddTime") %>&nbsp;<%# GetAdmin(DataBinder.Eval(Container.DataItem,"ItemID","{0}")) %></td>
			</tr>
			<tr><td colspan="2"><%# GetContent(DataBinder.Eval(Container.DataItem,"Content","{0}")) %></td></tr>
		</table>
	</ItemTemplate>
</asp:DataList>
<div align="right"><cc1:AspNetPager id="AspNetPager1" runat="server" /></div>
