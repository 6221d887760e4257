<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="deptmsg.aspx.cs" Inherits="mis_admin_deptmsg" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>邮件设置</title>
    <base target="_self" />
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script src="../mis.js" type="text/javascript"></script>
    <script type="text/javascript">
        var currentClassName;
        // a department checked gets the data-change notices of this folder's tables
        function onxxxcheckclicked(deptoid) { postCmd((event.srcElement || event.target).checked ? "add" : "del", deptoid); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <div style="padding: 5px;">
            <%= dsHtmlString %>
        </div>
    </form>
</body>
</html>
