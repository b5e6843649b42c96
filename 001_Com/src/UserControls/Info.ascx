<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.Info" %>
<%@ Register TagPrefix="uc" TagName="TitleBar" Src="TitleBar.ascx" %>
<uc:TitleBar id="TitleBar1" runat="server" />
<div style="white-space:pre-line"><asp:Label id="Content" runat="server" /></div>
