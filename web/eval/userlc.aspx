<%@ Page Language="C#" AutoEventWireup="true" Inherits="eval_userlc" CodeBehind="userlc.aspx.cs" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>得分走势</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script src="../fcf/FusionCharts.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <div id="fcfdiv"></div>
    <script type="text/javascript"><%=fcfJS %></script>
    </form>
</body>
</html>
