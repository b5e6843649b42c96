<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.Parent" %>
