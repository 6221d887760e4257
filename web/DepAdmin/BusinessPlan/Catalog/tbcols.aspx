<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tbcols.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_tbcols" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>字段信息</title>
    <base target="_self" />
    <link href="../../../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        var currentClassName;
        function post(cmd, arg, col) {
            var f = document.forms[0];
            f.fieldCmd.value = cmd; f.fieldArg.value = arg; f.modcolname.value = col;
            f.submit();
        }
        function onresetcolorders() { post('resetcolorders', '', ''); }
        function onchangecolorder(col, up) { post('changecolorder', up, col); }
        function onmodifycol(col, field, title, q, value) {
            var v = prompt(title + '：', value);
            if (v == null) return;
            // DEFVAL0/DEFVAL1: the last character hands back whether only listed values may be entered
            if (field.indexOf('DEFVAL') == 0) v += field.substring(6);
            post('modifycol' + field, v, col);
        }
        function onxxxcheckclicked(field, col) { post('checkxxx' + field, (event.srcElement || event.target).checked ? '1' : '0', col); }
        function delit(col, cn) { if (confirm('确认要删除字段【' + cn + '】吗?')) post('delcol', col, ''); }
        function onmodifysource(tb, col) {
            var d = createMDIWindow('数据来源', 600, 300);
            d.setURL('colsource.aspx?tb=' + encodeURIComponent(tb) + '&col=' + encodeURIComponent(col));
            d.setMask(true);
            d.setCloseHandler(function () { post('reload', '', ''); });
            d.show();
        }
        function onaddcalc() {
            var v = prompt('计算字段的中文名称：', '');
            if (v == null) return false;
            document.forms[0].fieldArg.value = v;
            return true;
        }
        function onresetcols() { return confirm('确定要按表结构同步字段吗？'); }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <input type="hidden" name="fieldCmd" /><input type="hidden" name="fieldArg" /><input type="hidden" name="modcolname" />
    <table style="width: 100%; height: 100%">
        <tr style="height: 24px">
            <td>
                <div style="float: left; font-size: 10pt; padding-left: 5px; overflow: hidden;">
                    <%= cnname %>(<%= Server.HtmlEncode(xbizName) %>)
                </div>
                <div style="float: right; font-size: 10pt; padding-right: 5px; overflow: hidden;">
                    <asp:LinkButton ID="lnkbtnAddCalc" runat="server" OnClientClick="return onaddcalc()" OnClick="lnkbtnAddCalc_Click">添加计算字段</asp:LinkButton>
                    <asp:LinkButton ID="lnkbtnReset" runat="server" OnClientClick="return onresetcols()" OnClick="lnkbtnReset_Click">同步</asp:LinkButton>
                </div>
            </td>
        </tr>
        <tr>
            <td style="vertical-align: top">
                <div style="width: 100%; height: 100%; padding: 5px; overflow: auto;">
                    <%= dsHtmlString %>
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
