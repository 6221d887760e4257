<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="list.aspx.cs" Inherits="DepAdmin_scheming_list" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>计划任务</title>
    <link href="./list.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        var currentClassName = "";
        function editit(oid) { window.location = "edit.aspx?o=" + oid + "&d=<%= deptOID %>&n=" + encodeURIComponent("<%= deptName %>"); }
        function viewit(oid, cellid) { window.open("view.aspx?oid=" + oid); }
        function delit(oid, rowid) {
            if (!confirm("确定要删除该任务吗？")) return;
            var x = new XMLHttpRequest();
            x.open("GET", "del.aspx?oid=" + oid, false);
            x.send(null);
            if (x.responseText == "ecoajaxok") { var r = document.getElementById(rowid); r.parentNode.removeChild(r); } else alert(x.responseText);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div><%= deptName %> 计划任务(<%= tasksCount %>)</div>
    <div style="width: 100%; padding: 2px;">
        <%= dsHtmlString %>
    </div>
    </form>
</body>
</html>
