<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="DepManage_Add" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>添加机构</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />
    <script language="javascript" type="text/javascript" src="../../JS/ENG_DEPARTMENT.js"></script>
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnAdd">
        <table class="maintable" cellpadding="0" cellspacing="1" align="center">
            <tr class="altertdtitle">
                <td>
                    <asp:Label ID="lblNavigate" runat="server" Width="90%"></asp:Label>
                </td>
                <td align="right">
                    <asp:Button ID="btnReturn" runat="server" CssClass="ButtonCss" Text="返 　回" OnClick="btnReturn_Click" />
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    编号:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtCode" runat="server" ReadOnly="false" CssClass="TEXT" Width="80%" ToolTip="文本，长度30字符" MaxLength="30"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    简称:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtShortname" runat="server" ReadOnly="false" CssClass="TEXT" Width="80%" ToolTip="文本，长度64字符" MaxLength="64"></asp:TextBox><span style="color: #ff3333">*</span></td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    全称:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtLongname" runat="server" ReadOnly="false" CssClass="TEXT" Width="80%" ToolTip="文本，长度200字符" MaxLength="200"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    所属机构:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="selTxtParentoid" runat="server" BackColor="#E0E0E0" CssClass="TEXT" ReadOnly="True" Width="80%"></asp:TextBox>
                    <asp:HiddenField ID="selTxtParentoidValue" runat="server" />
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    类型:</td>
                <td width="80%" align="left">
                    <asp:DropDownList ID="drpType" runat="server" CssClass="TEXT" Width="80%">
                        <asp:ListItem>分公司</asp:ListItem>
                        <asp:ListItem>公司机关处室</asp:ListItem>
                        <asp:ListItem>机关附属单位</asp:ListItem>
                        <asp:ListItem>采油厂</asp:ListItem>
                        <asp:ListItem>采气厂</asp:ListItem>
                        <asp:ListItem>公司相关单位</asp:ListItem>
                        <asp:ListItem>科室</asp:ListItem>
                        <asp:ListItem>作业区</asp:ListItem>
                        <asp:ListItem>其它</asp:ListItem>
                    </asp:DropDownList>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    地址:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtAddress" runat="server" ReadOnly="false" CssClass="TEXT" Width="80%" ToolTip="文本，长度200字符" MaxLength="200"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    邮编:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtZip" runat="server" ReadOnly="false" CssClass="TEXT" Width="80%" ToolTip="文本，长度6字符" MaxLength="6"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    联系方式:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtContact" runat="server" ReadOnly="false" CssClass="TEXT" Width="80%" ToolTip="文本，长度100字符" MaxLength="100"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    备注:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtMemo" runat="server" ReadOnly="false" CssClass="textarea" Width="80%" ToolTip="文本，长度200字符" MaxLength="200" TextMode="MultiLine"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                </td>
                <td width="80%" align="left">
                    <asp:Button ID="btnAdd" runat="server" Text="添 加" CssClass="ButtonCss" OnClientClick="javascript:return CheckData()" Height="22px" Width="60px" OnClick="btnAdd_Click" /></td>
            </tr>
            <tr class="altertdwhite">
                <td align="right">
                    操作提示:</td>
                <td width="80%" align="left">
                    <asp:Label ID="TipInfo" runat="server" Width="80%" ForeColor="Red"></asp:Label></td>
            </tr>
        </table>
    </form>
</body>
</html>
