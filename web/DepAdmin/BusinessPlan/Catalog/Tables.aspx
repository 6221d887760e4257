<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Tables.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_Tables" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>数据表</title>
    <link href="../../../Css/formds.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        var currentClassName;
        function post(cmd, arg, xbiztype, tb, cn) {
            var f = document.forms[0];
            f.fieldCmd.value = cmd; f.fieldArg.value = arg;
            f.modxbiztype.value = xbiztype; f.modxbizname.value = tb; f.modxbizcnname.value = cn;
            f.submit();
        }
        function onCheckClicked(xbiztype, tb, cn) { post('pub', '', xbiztype, (event.srcElement || event.target).checked ? '+' + tb : '-' + tb, cn); }
        function onCheckDefVisibleClicked(xbiztype, tb, cn) { post('defvisible', '', xbiztype, (event.srcElement || event.target).checked ? '+' + tb : '-' + tb, cn); }
        function onmodifycol(xbiztype, tb, field, fieldcn, value) {
            var v = prompt(fieldcn, value);
            if (v != null) post('modifycol' + field, v, xbiztype, tb, '');
        }
        function delit(tb, cn) { if (confirm('确认要删除【' + cn + '】吗?')) post('deltb', tb, '', tb, cn); }
        // Opens url in a dialog; onclose gets the value it hands back.
        function dlg(title, url, w, h, onclose) {
            var d = createMDIWindow(title, w, h);
            d.setURL(url);
            d.setMask(true);
            d.setCloseHandler(function (d, v) { if (onclose) onclose(v); });
            d.show();
            return false;
        }
        function addtb() {
            return dlg('加入已有表', 'selxbiztb.aspx?noused=1', 300, 500, function (tb) { if (tb) post('addtb', tb, '', '', ''); });
        }
        function editit(tb, cn) { dlg(cn, 'createtb.aspx?cat=<%= catalogOID %>&name=' + encodeURIComponent(tb) + '&cnname=' + encodeURIComponent(cn), 800, 600); }
        function newtb() { return dlg('创建新表', 'createtb.aspx?cat=<%= catalogOID %>', 800, 600, function () { location.href = location.href; }); }
        function oncols(xbiztype, tb, cn) { window.open('tbcols.aspx?type=' + xbiztype + '&name=' + encodeURIComponent(tb) + '&cnname=' + encodeURIComponent(cn)); }
        function onshq(xbiztype, tb, cn) { window.open('tbusers.aspx?type=' + xbiztype + '&name=' + encodeURIComponent(tb) + '&cnname=' + encodeURIComponent(cn)); }
        function onrpttemp(tb, cn) { window.open('temps.aspx?tb=' + encodeURIComponent(tb) + '&tbcn=' + encodeURIComponent(cn)); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" name="fieldCmd" /><input type="hidden" name="fieldArg" />
    <input type="hidden" name="modxbiztype" /><input type="hidden" name="modxbizname" /><input type="hidden" name="modxbizcnname" />
    <div>
        <div><%= Server.HtmlEncode(codeName) %>&nbsp;下的数据表</div>
        <div style="float:right; padding-right:30px">
            <asp:Button ID="btnAddNew" runat="server" Text="创建新表" CssClass="ButtonCss" OnClientClick="return newtb();" OnClick="btnAddNew_Click" />
            <asp:Button ID="btnAdd" runat="server" Text="加入已有表" CssClass="ButtonCss" OnClientClick="return addtb();" OnClick="btnAdd_Click" />
            <asp:Button ID="btnReturn" runat="server" Text="返  回" CssClass="ButtonCss" OnClick="btnReturn_Click" />
        </div>
    </div>
    <div id="divDataSet" style="width: 95%; margin: 10px; padding: 3px 10px 10px 10px">
        <%= dsHtmlString %>
    </div>
    </form>
</body>
</html>
