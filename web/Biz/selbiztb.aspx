<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selbiztb.aspx.cs" Inherits="Biz_selbiztb" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>选择业务数据表</title>
    <base target="_self" />
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:TreeView ID="theTree" runat="server" ShowLines="true" />
    </form>
</body>
</html>
