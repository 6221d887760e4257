<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selcat.aspx.cs" Inherits="mis_admin_selcat" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>mis_admin_selcat</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TreeView ID="theTree" runat="server" />
    </form>
</body>
</html>
