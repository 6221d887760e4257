<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="bizrptright.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_bizrptright" ValidateRequest="false" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>统计模版权限设置</title>
    <base target="_self" />
    <link href="../../../Css/grid.css" type="text/css" rel="stylesheet" />
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <table>
        <tr>
            <td>
                <asp:ListBox ID="listDepts" runat="server" Rows="25" Font-Size="9pt" Width="99%" SelectionMode="Multiple"></asp:ListBox>
            </td>
        </tr>
        <tr>
            <td style="text-align: center; padding-top: 10px;">
                <asp:Button ID="btnAdd" runat="server" CssClass="imgbtn" OnClientClick="return onadd()" Text="添加部门" OnClick="btnAdd_Click" />
                <asp:Button ID="btnAddAll" runat="server" CssClass="imgbtn" OnClientClick="return confirm('确定要添加所有部门吗？')" Text="添加所有部门" OnClick="btnAddAll_Click" />
                <asp:Button ID="btnRemove" runat="server" CssClass="imgbtn" OnClientClick="return confirm('确定移除吗？')" Text="移除所选部门" OnClick="btnRemove_Click" />
                <asp:Button ID="btnClose" runat="server" CssClass="imgbtn" OnClientClick="window.close()" Text="关 闭" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
