<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.News" %>
<%@ Register TagPrefix="uc" TagName="TitleBar" Src="TitleBar.ascx" %>
<%@ Register TagPrefix="cc1" Namespace="WebControlForCalderia" Assembly="WebControlForCalderia" %>
<uc:TitleBar id="TitleBar1" runat="server" />
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" ShowHeader="False" Width="100%" GridLines="None" CellPadding="3" DataKeyField="InfoID">
	<Columns>
		<asp:TemplateColumn>
			<ItemTemplate>·&nbsp;<%# Getlink(DataBinder.Eval(Container.DataItem,"Title","{0}"),DataBinder.Eval(Container.DataItem,"InfoID","{0}")) %></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn ItemStyle-Width="80" ItemStyle-HorizontalAlign="Right">
			<ItemTemplate><%# GetTime(DataBinder.Eval(Container.DataItem,"AddTime","{0}")) %>&nbsp;<%# GetAdmin(DataBinder.Eval(Container.DataItem,"InfoID","{0}")) %></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<div align="right"><cc1:AspNetPager id="AspNetPager1" runat="server" /></div>
