<%@ Application Inherits="Com.Global" %>
