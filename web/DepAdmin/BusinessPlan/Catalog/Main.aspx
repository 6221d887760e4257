<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="BusinessPlan_Catalog_Main" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>表单分类</title>
    <link href="../../../Css/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        function hidden() { document.getElementById('tbEdit').style.display = 'none'; }
        function SelCatalog() {
            var d = createMDIWindow('上级目录', 300, 500);
            d.setURL('../../../Common/UserControl/BusinessCatalogSelect.aspx?Isup=1&OID=' + document.getElementById('hidCurCatalog').value);
            d.setMask(true);
            d.setCloseHandler(function (d, s) { if (s) { var i = s.lastIndexOf(','); document.getElementById('txtDatumCatalog').value = s.substring(0, i); document.getElementById('hidDatumCatalog').value = s.substring(i + 1); } });
            d.show();
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%">
            <tr>
                <td class="PanelTitle4"><%= HttpUtility.HtmlEncode(codeName) %></td>
                <td align="right">
                    <asp:Button ID="btnAddSub" runat="server" Text="添加下级目录" CssClass="ButtonCssTopMuch" OnClick="btnAddSub_Click" /><asp:Button ID="btnAddThis" runat="server" Text="添加同级目录" CssClass="ButtonCssTopMuch" OnClick="btnAddThis_Click" /><asp:Button ID="btnDelete" runat="server" Text="删除当前目录" CssClass="ButtonCssTopMuch" OnClick="btnDelete_Click" /><asp:Button ID="btnViewForms" runat="server" Text="查看表单" CssClass="ButtonCssTopMuch" OnClick="btnViewForms_Click" /><asp:Button ID="btnViewTables" runat="server" Text="查看数据表" CssClass="ButtonCssTopMuch" OnClick="btnViewTables_Click" /><asp:Button ID="btnViewCZXForms" runat="server" Text="定制表单" CssClass="ButtonCssTopMuch" OnClick="btnViewCZXForms_Click" /><asp:Button ID="btnBizRptRight" runat="server" Text="统计模板部门" CssClass="ButtonCssTopMuch" OnClientClick="window.open('bizrptright.aspx?o=' + document.getElementById('hidCurCatalog').value); return false;" />
                </td>
            </tr>
        </table>
        <table id="tbEdit" width="100%" cellpadding="0" cellspacing="1" border="0">
            <tr>
                <td align="right" style="width: 20%">目录编码:</td>
                <td align="left"><asp:TextBox ID="txtCode" runat="server" CssClass="TEXT" MaxLength="30" Width="100px"></asp:TextBox></td>
            </tr>
            <tr class="altertd">
                <td align="right">目录名称:</td>
                <td align="left"><asp:TextBox ID="txtName" runat="server" CssClass="TEXT" MaxLength="60" Width="200px"></asp:TextBox></td>
            </tr>
            <tr>
                <td align="right"><a href="#" onclick="return SelCatalog();">上级目录:</a></td>
                <td align="left"><asp:TextBox ID="txtDatumCatalog" runat="server" CssClass="TEXT" ReadOnly="true" Width="200px"></asp:TextBox>
                    <input id="hidDatumCatalog" type="hidden" runat="server" /><input id="hidCurCatalog" type="hidden" runat="server" /></td>
            </tr>
            <tr>
                <td align="center" colspan="2"><asp:Button ID="btnUpdate" runat="server" Text="更新" CssClass="ButtonCss" OnClick="btnUpdate_Click" /></td>
            </tr>
            <tr class="altertd">
                <td align="right">操作提示:</td>
                <td align="left"><asp:Label ID="TipInfo" runat="server" ForeColor="Red"></asp:Label>&nbsp;</td>
            </tr>
        </table>
    </form>
</body>
</html>
