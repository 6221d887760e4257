<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="xbizexport.aspx.cs" Inherits="Biz_xbizexport" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>导出</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
