<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selmistb.aspx.cs" Inherits="mis_admin_selmistb" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>mis_admin_selmistb</title>
</head>
<body>
    <form id="form1" runat="server">
        <%= dsHtmlString %>
    </form>
</body>
</html>
