<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="list.aspx.cs" Inherits="DepAdmin_msgtimer_list" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>无标题页</title>
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        var currentClassName = "";
        function delit(oid) {
            if (!confirm("确定删除吗？"))
                return;
            document.getElementById("fieldCmd").value = "del";
            document.getElementById("fieldArg").value = oid;
            document.forms[0].submit();
        }
        function editit(oid) {
            window.open("edit.aspx?oid=" + oid);
        }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
        <input type="hidden" id="fieldCmd" name="fieldCmd" value="" />
        <input type="hidden" id="fieldArg" name="fieldArg" value="" />
        <div style="font-size: 9pt; height: 26px;"><a href="javascript:editit(0);">添加</a></div>
        <div style="width: 100%; height: 100%; overflow: auto;">
            <%= dsHtmlString %>
        </div>
    </form>
</body>
</html>
