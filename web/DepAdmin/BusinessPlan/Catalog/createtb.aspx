<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createtb.aspx.cs" Inherits="ASP.DepAdmin_BusinessPlan_Catalog_createtb" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <base target="_self" />
    <title><%= pageTitle %></title>
    <link href="../../../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        function post(cmd, arg, col) { var f = document.forms[0]; f.fieldCmd.value = cmd; f.fieldArg.value = arg; f.modcolname.value = col; f.submit(); }
        // the column editor createcol.aspx checks the column (and changes an existing table) and answers
        // name|Chinese name|type|size|scale|nullable, handed to onvalue
        function colDlg(q, onvalue) {
            var d = createMDIWindow('字段', 420, 300);
            d.setURL('createcol.aspx?xbiz=<%= xbizName %>&xbizpre=<%= xbizPre %>' + q);
            d.setMask(true);
            d.setCloseHandler(function (d, v) { if (v) onvalue(v); });
            d.show();
        }
        function addcol() { colDlg('', function (v) { post('addcol', v, ''); }); return false; }
        function onmodifycol(name, cnname, type, size, scale, nullable, ispk) {
            colDlg('&n=' + name + '&cn=' + cnname + '&t=' + type + '&cz=' + size + '&cs=' + scale + '&null=' + nullable + '&ispk=' + ispk,
                function (v) { post('modifycol', v, name); });
        }
        function oncheckcol(cmd, name) { post(cmd, (event.srcElement || event.target).checked ? '1' : '0', name); }
        function ondelcol(name, cnname) { if (confirm('确认要删除【' + name + '】吗?')) post('delcol', '', name); }
        function readdcol() { addcol(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" name="fieldCmd" /><input type="hidden" name="fieldArg" /><input type="hidden" name="modcolname" />
    <table style="width: 100%">
        <tr>
            <td>表名称：<%= xbizPre %><asp:TextBox ID="txtBizName" runat="server" Width="150px"></asp:TextBox>
                中文名称：<asp:TextBox ID="txtBizCNName" runat="server" Width="150px"></asp:TextBox>
                <asp:LinkButton ID="lnkbtnSave" runat="server" OnClick="lnkbtnSave_Click">创建</asp:LinkButton>
                <asp:LinkButton ID="lnkbtnClose" runat="server" OnClientClick="window.close(); return false;">取消</asp:LinkButton>
                <asp:Label ID="lbErr" runat="server"></asp:Label></td>
        </tr>
        <tr>
            <td><a href="#" onclick="return addcol();">添加字段</a> (共 <%= colListCount %> 个字段)</td>
        </tr>
        <tr>
            <td>
                <div>
<%= dsHtmlString %>
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
