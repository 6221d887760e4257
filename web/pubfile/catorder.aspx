<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="catorder.aspx.cs" Inherits="pubfile_catorder" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>调整子目录显示顺序</title>
    <base target="_self" />
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function onchangecolorder(oid, isup) {
            document.getElementById("fieldCmd").value = "changecolorder";
            document.getElementById("fieldArg").value = oid;
            document.getElementById("fieldVal1").value = isup;
            document.forms[0].submit();
        }
        function onresetcolorders() {
            if (!confirm("确定重置显示顺序吗？"))
                return;
            document.getElementById("fieldCmd").value = "resetcolorders";
            document.forms[0].submit();
        }
    </script>
</head>
<body style="padding: 10px;">
    <form id="form1" runat="server">
    <input id="fieldCmd" name="fieldCmd" type="hidden" />
    <input id="fieldArg" name="fieldArg" type="hidden" />
    <input id="fieldVal1" name="fieldVal1" type="hidden" />
        <%= dsHtmlString %>
    </form>
</body>
</html>
