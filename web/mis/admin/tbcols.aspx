<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tbcols.aspx.cs" Inherits="mis_admin_tbcols" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>字段设置</title>
    <base target="_self" />
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script src="../../Js/ModalDialog.js" type="text/javascript"></script>
    <script src="../mis.js" type="text/javascript"></script>
    <script type="text/javascript">
        var currentClassName;
        function post(cmd, arg, col) { document.forms[0].modcolname.value = col; postCmd(cmd, arg); }
        function onresetcolorders() { post('resetcolorders', '', ''); }
        function onchangecolorder(col, up) { post('changecolorder', up, col); }
        function onmodifycol(col, field, title, q, value) {
            var v = prompt(title + (field == 'TEXTBOXTYPE' ? '(1 单行通用文本, 2 单行长文本, 3 多行长文本)' : '') + '：', value);
            if (v == null) return;
            post('modifycol' + field, v, col);
        }
        function onxxxcheckclicked(field, col) { post('checkxxx' + field, (event.srcElement || event.target).checked ? '1' : '0', col); }
        function delit(col, cn) { if (confirm('确认要删除字段【' + cn + '】吗?')) post('delcol', col, ''); }
        function onaddcalc() {
            var v = prompt('计算字段的中文名称：', '');
            if (v == null) return false;
            document.forms[0].fieldArg.value = v;
            return true;
        }
        function onresetcols() { return confirm('确定要按表结构同步字段吗？'); }
        function onuserright() { misdlg('用户权限', 'userright.aspx?tb=<%= HttpUtility.UrlEncode(tbName) %>&tbcn=<%= HttpUtility.UrlEncode(cnname) %>', 600, 420); }
        function onmisbiz() { misdlg('采集源', 'misbiz.aspx?tb=<%= HttpUtility.UrlEncode(tbName) %>&tbcn=<%= HttpUtility.UrlEncode(cnname) %>', 600, 420); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <input type="hidden" id="modcolname" name="modcolname" />
        <table style="width: 100%;">
            <tr>
                <td>
                    <div style="float: left; font-size: 10pt; padding-left: 5px;">
                        <%= HttpUtility.HtmlEncode(cnname) %>(<%= HttpUtility.HtmlEncode(tbName) %>)
                    </div>
                    <div style="float: right; font-size: 10pt; padding-right: 5px;">
                        <asp:LinkButton ID="lnkbtnAddCalc" runat="server" OnClientClick="return onaddcalc()" OnClick="lnkbtnAddCalc_Click">添加计算字段</asp:LinkButton>
                        <asp:LinkButton ID="lnkbtnReset" runat="server" OnClientClick="return onresetcols()" OnClick="lnkbtnReset_Click">同步</asp:LinkButton>
                        <a href="javascript:onuserright();">用户权限</a>
                        <a href="javascript:onmisbiz();">采集源</a>
                    </div>
                </td>
            </tr>
            <tr>
                <td>
                    <div style="padding: 5px;">
                        <%= dsHtmlString %>
                    </div>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
