<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Biz_bizdataindex.aspx.cs" Inherits="Biz_bizdataindex" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>业务数据</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="deptOID" value="<%= deptOID %>" />
        <input type="hidden" id="canBrowseAllDepts" value="<%= CanBrowseAllDepts() %>" />
        <input type="hidden" id="lastSelType" value="<%= lastSelType %>" />
        <input type="hidden" id="defSelOID" value="<%= defSelOID %>" />
        <span><%= HttpUtility.HtmlEncode(defSelName) %></span>
        <a href="bizdata.aspx?main=1">业务数据</a>
    </form>
</body>
</html>
