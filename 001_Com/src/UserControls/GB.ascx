<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.GB" %>
<%@ Register TagPrefix="uc" TagName="TitleBar" Src="TitleBar.ascx" %>
<%@ Register TagPrefix="cc1" Namespace="WebControlForCalderia" Assembly="WebControlForCalderia" %>
<uc:TitleBar id="TitleBar1" runat="server" />
<div align="right"><asp:LinkButton id="PostButtons" runat="server" CausesValidation="false">我要留言</asp:LinkButton></div>
<asp:DataList id="DataList1" runat="server" Width="100%" CellPadding="3">
	<ItemTemplate>
		<table width="100%" border="0" cellpadding="3" cellspacing="0">
			<tr bgcolor="#f3f6fa">
				<td><%# GetIsRe(DataBinder.Eval(Container.DataItem,"IsRe","{0}")) %>&nbsp;<%# GetTitle(DataBinder.Eval(Container.DataItem,"Title","{0}"),DataBinder.Eval(Container.DataItem,"IsRe","{0}")) %></td>
				<td align="right">留言人：<%# DataBinder.Eval(Container.DataItem,"Name") %>&nbsp;时间：<%# DataBinder.Eval(Container.DataItem,"AddTime") %>&nbsp;<%# GetAdmin(DataBinder.Eval(Container.DataItem,"ItemID","{0}")) %></td>
			</tr>
			<tr><td colspan="2"><%# GetContent(DataBinder.Eval(Container.DataItem,"Content","{0}")) %></td></tr>
			<tr><td colspan="2" align="right">
				<asp:LinkButton id="OpenRe" runat="server" CausesValidation="false" CommandName="open">查看回复</asp:LinkButton>
				<asp:LinkButton id="CloseRe" runat="server" CausesValidation="false" CommandName="close">关闭回复</asp:LinkButton>
				<asp:Label id="lblIsShow" runat="server" Visible="False" Text='<%# DataBinder.Eval(Container.DataItem,"IsRe") %>' />
			</td></tr>
			<tr><td colspan="2"><asp:Panel id="IsShow" runat="server" Visible="False" BackColor="#eef3e6">回复：<%# GetReContent(DataBinder.Eval(Container.DataItem,"Reply","{0}")) %></asp:Panel></td></tr>
		</table>
	</ItemTemplate>
</asp:DataList>
<div align="right"><cc1:AspNetPager id="AspNetPager1" runat="server" /></div>
