<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="folderorder.aspx.cs" Inherits="mis_admin_folderorder" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>目录顺序</title>
    <base target="_self" />
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script src="../mis.js" type="text/javascript"></script>
    <script type="text/javascript">
        var currentClassName;
        function onchangecolorder(oid, up) { document.getElementById("fieldVal1").value = up; postCmd("changecolorder", oid); }
        function onresetcolorders() { postCmd("resetcolorders", ""); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <input type="hidden" id="fieldVal1" name="fieldVal1" />
        <div style="padding: 5px; text-align: center;">
            <%= dsHtmlString %>
        </div>
    </form>
</body>
</html>
