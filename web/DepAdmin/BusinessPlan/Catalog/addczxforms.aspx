<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addczxforms.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_addczxforms" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%= pageTitle %></title>
    <base target="_self" />
    <script type="text/javascript" src="../../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        function onadded(oid) { window.returnValue = oid; window.close(); }
        function selpage() {
            var d = createMDIWindow('选择页面', 400, 500);
            d.setURL('selczpage.aspx');
            d.setMask(true);
            d.setCloseHandler(function (d, p) { if (p) document.getElementById('<%= txtPage.ClientID %>').value = p; });
            d.show();
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table cellpadding="4" cellspacing="0" border="0" style="font-size: 10pt;">
        <tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" Width="250px" /></td></tr>
        <tr><td>类型</td><td><asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged">
            <asp:ListItem Value="0">表单</asp:ListItem><asp:ListItem Value="1">报表</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>完全自定义</td><td><asp:DropDownList ID="ddlFullyCustomized" runat="server">
            <asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>默认权限</td><td><asp:DropDownList ID="ddlDefVisible" runat="server">
            <asp:ListItem Value="0">关闭</asp:ListItem><asp:ListItem Value="1">打开</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>公开</td><td><asp:DropDownList ID="ddlPublic" runat="server">
            <asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>页面</td><td><asp:TextBox ID="txtPage" runat="server" Width="250px" /> <a href="#" onclick="return selpage();">选择</a></td></tr>
        <tr style="display: <%= usedDisplay %>;"><td>使用的流程</td><td><%= usedBizs %></td></tr>
        <tr><td colspan="2" align="center"><asp:Button ID="btnSave" runat="server" Text="保  存" CssClass="ButtonCss" OnClick="btnSave_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
