<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="mis-admin-err.aspx.cs" Inherits="mis_admin_err" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>mis_admin_err</title>
</head>
<body>
    <form id="form1" runat="server">

    </form>
</body>
</html>
