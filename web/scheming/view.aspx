<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="view.aspx.cs" Inherits="scheming_view" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>计划任务</title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function post(cmd, arg) { document.getElementById("fieldCmd").value = cmd; document.getElementById("fieldArg").value = arg; document.forms[0].submit(); }
        function selfile() { var l = document.getElementById("listAttach"); return (l && l.selectedIndex >= 0) ? l.options[l.selectedIndex].value : ""; }
        function onedit() { window.open("md.aspx?o=<%= taskOID %>&t=<%= Server.UrlEncode(taskTime) %>"); }
        function onaddfile() { window.open("uf.aspx?o=<%= taskOID %>"); }
        function onremovefile() { var f = selfile(); if (f != "" && confirm("确定要移除附件 " + f + " 吗？")) post("remove", f); }
        function ondlfile() { var f = selfile(); if (f != "") post("download", f); }
        function onfileremoved(f) { var l = document.getElementById("listAttach"); for (var i = 0; l && i < l.options.length; i++) if (l.options[i].value == f) { l.remove(i); document.getElementById("lbAttachCount").innerText = l.options.length; break; } }
    </script>
</head>
<body>
    <form id="form1" runat="server" target="hidfrm">
    <input type="hidden" id="fieldCmd" name="fieldCmd" />
    <input type="hidden" id="fieldArg" name="fieldArg" />
    <div style="width: 100%; padding: 5px;">
        <%= dsHtmlString %>
    </div>
    </form>
    <iframe id="hidfrm" name="hidfrm" src="about:blank" style="display: none;"></iframe>
</body>
</html>
