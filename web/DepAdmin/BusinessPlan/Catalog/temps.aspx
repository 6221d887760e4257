<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DepAdmin_BusinessPlan_Catalog_temps.cs" Inherits="DepAdmin_BusinessPlan_Catalog_temps" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>统计模版</title>
    <link href="../../../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        var currentClassName;
        function post(cmd, arg, val1) {
            var f = document.forms[0];
            f.fieldCmd.value = cmd; f.fieldArg.value = arg; f.fieldVal1.value = val1;
            f.submit();
        }
        function openTemp(q) {
            var d = createMDIWindow('统计模版', 640, 420);
            d.setURL('addtemp.aspx?tb=' + encodeURIComponent('<%= tbName %>') + '&tbcn=' + encodeURIComponent(document.forms[0].tbcn.value) + q);
            d.setMask(true);
            d.setCloseHandler(function () { post('reload', '', ''); });
            d.show();
        }
        function onadd() { openTemp(''); return false; }
        function onedit(oid) { openTemp('&o=' + oid); }
        function onchangeorderid(oid, up) { post('changeorderid', oid, up); }
        function onresetorderids() { post('resetorderids', '', ''); }
        function ondel(oid, name) { if (confirm('确认要删除模版【' + name + '】吗?')) post('del', oid, name); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" name="fieldCmd" /><input type="hidden" name="fieldArg" /><input type="hidden" name="fieldVal1" />
    <input type="hidden" name="tbcn" value="<%= Server.HtmlEncode(tbCNName) %>" />
    <div style="padding: 5px;">
        <div style="float: left; font-size: 10pt;"><%= Server.HtmlEncode(tbCNName) %>&nbsp;的统计模版</div>
        <div style="float: right; font-size: 10pt;"><a href="#" onclick="return onadd();">添加模版</a></div>
    </div>
    <div style="clear: both; padding: 5px;">
        <%= dsHtmlString %>
    </div>
    </form>
</body>
</html>
