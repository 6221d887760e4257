<%@ Page Language="C#" AutoEventWireup="true" Inherits="DepAdmin_DEPTBUSINESSCATALOG_main" Codebehind="main.aspx.cs" Debug="true" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>无标题页</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
    <link href="../../Common/msrmenu.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../resources/org.local.js"></script>
    <script type="text/javascript" src="../../resources/org.globle.js"></script>
    <script type="text/javascript" src="../../resources/org.local.formcheck.js"></script>
    <script type="text/javascript" src="../../Common/Calendar.js"></script>
    <script type="text/javascript" src="../../Common/msrmenu.js"></script>
    <script type="text/javascript" src="../../resources/ajax.js"></script>
    <script type="text/javascript" src="../../resources/jquery.js"></script>
    <script src="../../resources/org.common.js" type="text/javascript"></script>
    <script type="text/javascript" src="../../DepAdmin/DEPTBUSINESSCATALOG/main.js"></script>
    <script language="javascript" type="text/javascript" src="DepBusinessCatalogManager.script.js"></script>
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnUpdate">
        <%= deptmenuitems %>
        <table width="100%">
            <tr>
                <td class="PanelTitle4">
                    <%= codeName %>
                </td>
                <td align="right" style="height: 24px">
                    <asp:Button ID="btnAddSub" runat="server" Text="添加下级分类" CssClass="ButtonCssTopMuch" Width="95px" OnClick="btnAddSub_Click" /><asp:Button ID="btnAddThis" runat="server" Text="添加同级分类" CssClass="ButtonCssTopMuch" Width="95px" OnClick="btnAddThis_Click" /><asp:Button ID="btnDelete" runat="server" Text="删除当前分类" CssClass="ButtonCssTopMuch" Width="95px" OnClick="btnDelete_Click" /><asp:Button ID="btnModifyOrder" runat="server" CssClass="ButtonCssTopMuch" Text="调整下级分类顺序" Width="117px" OnClick="btnModifyOrder_Click" /><asp:Button ID="btnViewBiz" runat="server" Text="维护固定流程" CssClass="ButtonCssTopMuch" Width="100px" OnClick="btnViewBiz_Click" />
                </td>
            </tr>
        </table>
        <table width="100%">
            <tr class="altertd">
                <td align="right" style="width: 20%">
                </td>
                <td align="left" width="80%">
                    <asp:TextBox ID="txtCode" runat="server" CssClass="TEXT" MaxLength="30" ReadOnly="False" ToolTip="文本，长度30字符" Width="100px"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" style="width: 20%">
                </td>
                <td align="left" width="80%">
                    <asp:TextBox ID="txtName" runat="server" CssClass="TEXT" MaxLength="60" ReadOnly="False" ToolTip="文本，长度60字符" Width="200px"></asp:TextBox><span style="color: #ff3333"> *</span>
                </td>
            </tr>
            <tr class="altertdwhite" style="display:none;">
                <td align="right" style="width: 20%">
                    <a id="link1" runat="server" href="javascript:SelCatalog('txtDatumCatalog','hidDatumCatalog','../../Common/UserControl/DepBusinessCatalogSelect.aspx?OID=')">选择分类:</a>&nbsp;
                </td>
                <td align="left" width="80%">
                    <asp:TextBox ID="txtDatumCatalog" runat="server" CssClass="TEXT" Enabled="False" Width="200px"></asp:TextBox><asp:HiddenField ID="hidDatumCatalog" runat="server" />
                </td>
            </tr>
            <tr class="altertd">
                <td align="right" style="width: 20%">
                    备注:</td>
                <td align="left" width="80%">
                    <asp:TextBox ID="txtMemo" runat="server" CssClass="TEXT" MaxLength="200" ReadOnly="False" ToolTip="文本，长度200字符" Width="309px" Height="80px" TextMode="MultiLine"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td align="right" style="width: 20%">
                </td>
                <td align="left" width="80%">
                    <asp:Button ID="btnUpdate" runat="server" Text="更新" CssClass="ButtonCss" OnClientClick="javascript:return CheckData()" Height="22px" Width="60px" OnClick="btnUpdate_Click" /></td>
            </tr>
            <tr class="altertd">
                <td align="right" style="width: 20%">
                    操作提示:</td>
                <td align="left" width="80%">
                    <asp:Label ID="TipInfo" runat="server" Width="80%" ForeColor="Red"></asp:Label>&nbsp;</td>
            </tr>
        </table>
    </form>
</body>
<script type="text/javascript">
</script>
</html>
