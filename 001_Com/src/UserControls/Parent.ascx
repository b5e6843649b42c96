<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.Parent" %>
<%@ Register TagPrefix="uc" TagName="TitleBar" Src="TitleBar.ascx" %>
<uc:TitleBar id="TitleBar1" runat="server" />
