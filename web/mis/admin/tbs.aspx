<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tbs.aspx.cs" Inherits="mis_admin_tbs" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>无标题页</title>
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script src="../../Js/ModalDialog.js" type="text/javascript"></script>
    <script src="../mis.js" type="text/javascript"></script>
    <script type="text/javascript">
    var currentClassName;
    function post(cmd, arg, tb, type) {
        var f = document.forms[0];
        f.modxbizname.value = tb;
        f.modxbiztype.value = type;
        postCmd(cmd, arg);
    }
    // the button's own postback, without its client check
    function clickit(id) {
        var b = document.getElementById(id);
        b.onclick = null;
        b.click();
    }
    // the tree and this folder again (def.aspx), with the folder oid selected
    function reloadall(oid) {
        parent.location.href = 'def.aspx?seloid=' + oid + '&_ts=' + (new Date().getTime());
    }
    function onadd() {
        return misdlg('添加目录', 'addfolder.aspx?poid=<%= tbCatOID %>', 400, 140, function (ret) {
            if (ret == null || ret == '')
                return;
            reloadall('<%= tbCatOID %>');
        });
    }
    function onedit() {
        return misdlg('修改目录', 'addfolder.aspx?poid=<%= tbCatPOID %>&oid=<%= tbCatOID %>', 400, 140, function (ret) {
            if (ret == null || ret == '')
                return;
            reloadall('<%= tbCatOID %>');
        });
    }
    // selcat.aspx answers "oid,path" ("," for the root)
    function onmovecat() {
        var canselroot = 1;
        if ('<%= tbCatPOID %>' == '0') canselroot = 0;
        return misdlg('移动目录', 'selcat.aspx?noseloid=<%= tbCatPOID %>&rmoid=<%= tbCatOID %>&canselroot=' + canselroot, 250, 400, function (ret) {
            if (ret == null || ret == '<%= tbCatPOID %>' || ret == '<%= tbCatOID %>')
                return;
            var arr = ret.split(',');
            parent.location.href = 'def.aspx?cmd=movecat&seloid=<%= tbCatOID %>&tooid=' + arr[0] + '&_ts=' + (new Date().getTime());
        });
    }
    function ondel() {
        return confirm("确定删除当前目录吗？");
    }
    function onmodorder() {
        return misdlg('目录顺序', 'folderorder.aspx?poid=<%= tbCatOID %>', 300, 400, function (ret) {
            if (ret == null || ret == '')
                return;
            reloadall('<%= tbCatOID %>');
        });
    }
    function ondeptright() {
        return misdlg('权限设置', 'deptright.aspx?cat=<%= tbCatOID %>', 450, 400);
    }
    function ondeptmsg() {
        return misdlg('邮件设置', 'deptmsg.aspx?cat=<%= tbCatOID %>', 300, 400);
    }
    // createtb.aspx answers the new table's name
    function oncreatetb() {
        return misdlg('创建新表', 'createtb.aspx?cat=<%= tbCatOID %>', 760, 500, function (ret) {
            if (ret == null || ret == '')
                return;
            clickit('btnCreateTable');
        });
    }
    // selmistb.aspx answers the name of a table that no folder holds
    function onaddtb() {
        return misdlg('添加已存在的表', 'selmistb.aspx?noused=1', 300, 400, function (ret) {
            if (ret == null || ret == '')
                return;
            document.forms[0].fieldArg.value = ret;
            clickit('btnAddTable');
        });
    }
    function oncols(type, tb, cn) {
        misdlg('字段设置', 'tbcols.aspx?tb=' + encodeURIComponent(tb) + '&cn=' + encodeURIComponent(cn), 860, 500);
    }
    function onmodifycol(type, tb, field, fieldcn, value) {
        var v = prompt(fieldcn + '：', value);
        if (v == null || v == value)
            return;
        post('modifycol' + field, v, tb, type);
    }
    function onedittb(tb, cn) {
        misdlg('修改表结构', 'createtb.aspx?cat=<%= tbCatOID %>&tb=' + encodeURIComponent(tb) + '&cn=' + encodeURIComponent(cn), 760, 500, function () {
            postCmd('reload', '');
        });
    }
    function onchangecolorder(tb, up) {
        post('changecolorder', up, tb, '');
    }
    function onresetcolorders() {
        post('resetcolorders', '', '', '');
    }
    function onchangedeforderby(tb, orderby) {
        post('changedeforderby', orderby, tb, '');
    }
    function onmovetb(tb) {
        misdlg('移动表', 'selcat.aspx?noseloid=<%= tbCatOID %>', 250, 400, function (ret) {
            if (ret == null || ret == '<%= tbCatOID %>')
                return;
            var arr = ret.split(',');
            if (arr[0] == '')
                return;
            parent.location.href = 'def.aspx?cmd=movetb&seloid=<%= tbCatOID %>&tooid=' + arr[0] + '&tb=' + encodeURIComponent(tb) + '&_ts=' + (new Date().getTime());
        });
    }
    // copytb.aspx answers the folder it copied the table to
    function oncopytb(tb) {
        misdlg('复制表', 'copytb.aspx?tb=' + encodeURIComponent(tb), 400, 200, function (ret) {
            if (ret == null || ret == '')
                return;
            reloadall(ret);
        });
    }
    // removes the table from the folder (its rows are deleted); 3333 also drops the table, which only a table
    // without rows and with its built-in columns alone allows
    function delit(tb, cn) {
        if (!confirm('确定要移除表【' + cn + '】吗？\r\n(表中的数据将被删除)'))
            return;
        post('deltb', tb, cn, confirm('同时从数据库中删除表【' + tb + '】吗？') ? '3333' : '');
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <input type="hidden" id="modxbizname" name="modxbizname" />
        <input type="hidden" id="modxbiztype" name="modxbiztype" />
        <table border="0" cellpadding="0" cellspacing="0" class="tbfill">
            <tr>
                <td class="tdtreetop" style="padding-left: 5px;">
                    <asp:Button ID="btnAdd" runat="server" CssClass="imgbtn" OnClientClick="return onadd()" Text="添加目录" />
                    <asp:Button ID="btnEdit" runat="server" CssClass="imgbtn" OnClientClick="return onedit()" Text="修改目录" />
                    <asp:Button ID="btnMove" runat="server" CssClass="imgbtn" OnClientClick="return onmovecat()" Text="移动目录" />
                    <asp:Button ID="btnDel" runat="server" CssClass="imgbtn" OnClientClick="return ondel()" Text="删除目录" OnClick="btnDel_Click" />
                    <asp:Button ID="btnOrder" runat="server" CssClass="imgbtn" OnClientClick="return onmodorder()" Text="目录顺序" />
                    <asp:Button ID="btnRight" runat="server" CssClass="imgbtn" OnClientClick="return ondeptright()" Text="权限设置" />
                    <asp:Button ID="btnMsg" runat="server" CssClass="imgbtn" OnClientClick="return ondeptmsg()" Text="邮件设置" />
                    <asp:Button ID="btnCreateTable" runat="server" CssClass="imgbtn" OnClientClick="return oncreatetb();" Text="创建新表" OnClick="btnCreateTable_Click" />
                    <asp:Button ID="btnAddTable" runat="server" CssClass="imgbtn" OnClientClick="return onaddtb();" Text="添加已存在的表" Width="95px" OnClick="btnAddTable_Click" />
                </td>
            </tr>
            <tr>
                <td style="vertical-align: top;">
                    <div style="width: 100%; height: 100%; padding-top: 5px; text-align: center; overflow: auto;">
                        <%= dsHtmlString %>
                    </div>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
