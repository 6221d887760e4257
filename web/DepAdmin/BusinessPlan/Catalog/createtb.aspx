<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createtb.aspx.cs" Inherits="ASP.DepAdmin_BusinessPlan_Catalog_createtb" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <base target="_self" />
    <title><%= pageTitle %></title>
    <link href="../../../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function dc(id) { return document.getElementById(id); }
        function post(cmd, arg, col) { var f = document.forms[0]; f.fieldCmd.value = cmd; f.fieldArg.value = arg; f.modcolname.value = col; f.submit(); }
        function colArg() { return [dc('colName').value.toUpperCase(), dc('colCnName').value, dc('colType').value, dc('colSize').value, dc('colScale').value, dc('colNullable').checked ? 1 : 0].join('|'); }
        function addcol() { post('addcol', colArg(), ''); return false; }
        function modcol() { post('modifycol', colArg(), dc('colName').getAttribute('data-col')); return false; }
        function onmodifycol(name, cnname, type, size, scale, nullable, ispk) {
            dc('colName').value = name; dc('colName').setAttribute('data-col', name); dc('colCnName').value = unescape(cnname);
            dc('colType').value = type; dc('colSize').value = size; dc('colScale').value = scale; dc('colNullable').checked = nullable == 1;
        }
        function oncheckcol(cmd, name) { post(cmd, (event.srcElement || event.target).checked ? '1' : '0', name); }
        function ondelcol(name, cnname) { if (confirm('确认要删除【' + name + '】吗?')) post('delcol', '', name); }
        function readdcol() { dc('colName').value = ''; dc('colCnName').value = ''; dc('colName').focus(); }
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
            <td>字段：<input id="colName" type="text" style="width: 100px" /> 中文名称：<input id="colCnName" type="text" style="width: 100px" />
                <select id="colType"><option value="1">字符</option><option value="2">数值</option><option value="3">日期/时间</option></select>
                长度：<input id="colSize" type="text" style="width: 40px" value="50" /> 小数：<input id="colScale" type="text" style="width: 30px" value="0" />
                <input id="colNullable" type="checkbox" checked="checked" />允许空
                <a href="#" onclick="return addcol();">添加字段</a> <a href="#" onclick="return modcol();">修改字段</a> (共 <%= colListCount %> 个字段)</td>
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
