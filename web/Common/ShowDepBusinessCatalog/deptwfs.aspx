<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="deptwfs.aspx.cs" Inherits="Common_ShowDepBusinessCatalog_deptwfs" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title><%= HttpUtility.HtmlEncode(deptName) %></title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <%= dsHtmlString %>
</body>
</html>
