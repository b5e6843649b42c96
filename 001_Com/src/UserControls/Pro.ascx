<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.Pro" %>
<%@ Register TagPrefix="uc" TagName="TitleBar" Src="TitleBar.ascx" %>
<%@ Register TagPrefix="cc1" Namespace="WebControlForCalderia" Assembly="WebControlForCalderia" %>
<uc:TitleBar id="TitleBar1" runat="server" />
<asp:DataList id="MyList" runat="server" RepeatColumns="2" RepeatDirection="Horizontal" Width="100%" CellPadding="5">
	<ItemTemplate>
		<table border="0" cellpadding="3" cellspacing="0">
			<tr>
				<td><a href='Index.aspx?p=<%# m.EncryptQueryString("ShowPro") %>&ProID=<%# DataBinder.Eval(Container.DataItem,"ProID") %>'><img src='<%# GetImage(DataBinder.Eval(Container.DataItem,"Simg","{0}")) %>' width="100" height="75" border="0"></a></td>
				<td valign="top"><a href='Index.aspx?p=<%# m.EncryptQueryString("ShowPro") %>&ProID=<%# DataBinder.Eval(Container.DataItem,"ProID") %>'><b><%# DataBinder.Eval(Container.DataItem,"ProductName") %></b></a><br>
					<%# GetContent(DataBinder.Eval(Container.DataItem,"Content","{0}")) %>&nbsp;<%# GetAdmin(DataBinder.Eval(Container.DataItem,"ProID","{0}")) %></td>
			</tr>
		</table>
	</ItemTemplate>
</asp:DataList>
<div align="right"><cc1:AspNetPager id="AspNetPager1" runat="server" /></div>
