<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="getCSinfo.aspx.cs" Inherits="common_getCSinfo" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%= pageTitle %></title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <textarea id="txtInfo" readonly="readonly" style="width: 100%; height: 220px; font-size: 10pt;"><%= HttpUtility.HtmlEncode(CRinfo) %></textarea>
    <div style="text-align: center; padding: 5px;"><input type="button" class="imgbtn" value="关  闭" onclick="window.close();" /></div>
    </form>
</body>
</html>
