<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Edit.aspx.cs" Inherits="BusinessPlan_Content_Edit" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>编辑业务</title>
    <link href="../../../Css/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        function SelCatalog() {
            var d = createMDIWindow('所属目录', 300, 500);
            d.setURL('../../../Common/UserControl/BusinessRightCatalogSelect.aspx');
            d.setMask(true);
            d.setCloseHandler(function (d, s) { if (s) { var i = s.lastIndexOf(','); document.getElementById('txtCatalog').value = s.substring(0, i); document.getElementById('hidCatalog').value = s.substring(i + 1); } });
            d.show();
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="1" border="0">
            <tr><td colspan="2" align="left">编辑业务：<%= HttpUtility.HtmlEncode(CodeName) %></td></tr>
            <tr><td align="right" style="width: 20%">业务编码:</td>
                <td align="left"><asp:TextBox ID="txtCode" runat="server" CssClass="TEXT" MaxLength="50" Width="150px"></asp:TextBox></td></tr>
            <tr class="altertd"><td align="right">业务名称:</td>
                <td align="left"><asp:TextBox ID="txtName" runat="server" CssClass="TEXT" MaxLength="100" Width="250px"></asp:TextBox></td></tr>
            <tr><td align="right">所属目录:</td>
                <td align="left"><asp:TextBox ID="txtCatalog" runat="server" CssClass="TEXT" ReadOnly="true" Width="250px"></asp:TextBox>
                    <input id="hidCatalog" type="hidden" runat="server" />
                    <a href="#" onclick="return SelCatalog();">选择</a></td></tr>
            <tr class="altertd"><td align="right">启用版本:</td>
                <td align="left"><asp:DropDownList ID="drpVersion" runat="server"></asp:DropDownList></td></tr>
            <tr><td align="right">状态:</td>
                <td align="left"><asp:RadioButtonList ID="rabState" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
            <tr class="altertd"><td align="right">备注:</td>
                <td align="left"><asp:TextBox ID="txtMemo" runat="server" CssClass="TEXT" TextMode="MultiLine" Rows="4" Width="250px"></asp:TextBox></td></tr>
            <tr><td align="center" colspan="2">
                <asp:Button ID="btnUpdate" runat="server" Text="保存" CssClass="ButtonCss" OnClick="btnUpdate_Click" />&nbsp;
                <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="ButtonCss" OnClick="btnReturn_Click" /></td></tr>
            <tr class="altertd"><td align="right">操作提示:</td>
                <td align="left"><asp:Label ID="TipInfo" runat="server" ForeColor="Red"></asp:Label>&nbsp;</td></tr>
        </table>
    </form>
</body>
</html>
