<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createtb.aspx.cs" Inherits="mis_admin_createtb" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <base target="_self" />
    <title><%= pageTitle %></title>
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script src="../../Js/ModalDialog.js" type="text/javascript"></script>
    <script src="../mis.js" type="text/javascript"></script>
    <script type="text/javascript">
        function post(cmd, arg, col) { document.forms[0].modcolname.value = col; postCmd(cmd, arg); }
        // the column editor createcol.aspx (which changes a table that exists) answers name|Chinese name|type|size|scale|nullable
        function coldlg(q, onok) {
            misdlg('<%= tbName == "" ? "添加字段" : "修改字段" %>', 'createcol.aspx?tb=<%= HttpUtility.UrlEncode(tbName) %>' + q, 420, 300, function (v) { if (v) onok(v); });
        }
        function addcol() { coldlg('', function (v) { post('addcol', v, ''); }); return false; }
        // after a column was added to the new table, the editor opens again for the next one
        function readdcol() { addcol(); }
        function onmodifycol(name, cnname, type, size, scale, nullable, ispk) {
            coldlg('&n=' + encodeURIComponent(name) + '&cn=' + encodeURIComponent(cnname) + '&t=' + type + '&cz=' + size + '&cs=' + scale + '&null=' + nullable + '&ispk=' + ispk,
                function (v) { post('modifycol', v, name); });
        }
        function oncheckcol(cmd, name) { post(cmd, (event.srcElement || event.target).checked ? '1' : '0', name); }
        function ondelcol(name, cnname) { if (confirm('确认要删除字段【' + name + '】吗?')) post('delcol', cnname, name); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" id="fieldArg" name="fieldArg" />
    <input type="hidden" id="fieldCmd" name="fieldCmd" />
    <input type="hidden" id="modcolname" name="modcolname" />
    <table style="width: 100%; font-size: 10pt;">
        <tr>
            <td>表名称：<%= tbNamePre %><asp:TextBox ID="txtBizName" runat="server" CssClass="inputbox" Width="150px" />
                中文名称：<asp:TextBox ID="txtBizCNName" runat="server" CssClass="inputbox" Width="150px" />
                <asp:LinkButton ID="lnkbtnSave" runat="server" Text="保存" OnClick="lnkbtnSave_Click" />
                <asp:LinkButton ID="lnkbtnClose" runat="server" Text="取消" OnClientClick="window.close(); return false;" /></td>
        </tr>
        <tr>
            <td><a href="#" onclick="return addcol();">添加字段</a> (共 <%= colListCount %> 个字段)</td>
        </tr>
        <tr>
            <td>
                <div style="padding-top: 5px;">
                    <%= dsHtmlString %>
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
