<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="UserManage_UserInfo_Add" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>新添用户</title>
    <link href="../../../Css/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnAdd">
        <table width="100%">
            <tr>
                <td><asp:Label ID="lblNavigate" runat="server" Width="90%"></asp:Label></td>
                <td align="right"><asp:Button ID="btnReturn" runat="server" Text="返 　回" CssClass="ButtonCssTop" OnClick="btnReturn_Click" /></td>
            </tr>
        </table>
        <table width="100%" class="tableborder">
            <tr class="altertd"><td align="right" style="width: 20%">用户编号：</td>
                <td><asp:TextBox ID="txtCode" runat="server" CssClass="TEXT2" MaxLength="30"></asp:TextBox></td></tr>
            <tr class="altertdwhite"><td align="right">登录ID：</td>
                <td><asp:TextBox ID="txtId" runat="server" CssClass="TEXT2" MaxLength="20"></asp:TextBox><font color="red">*</font></td></tr>
            <tr class="altertd"><td align="right">用户姓名：</td>
                <td><asp:TextBox ID="txtName" runat="server" CssClass="TEXT2" MaxLength="30"></asp:TextBox><font color="red">*</font></td></tr>
            <tr class="altertdwhite"><td align="right">办公电话：</td>
                <td><asp:TextBox ID="txtOfficetel" runat="server" CssClass="TEXT2" MaxLength="30"></asp:TextBox></td></tr>
            <tr class="altertd"><td align="right">性别：</td>
                <td><asp:DropDownList ID="drpSex" runat="server"><asp:ListItem Value="1">男</asp:ListItem><asp:ListItem Value="0">女</asp:ListItem></asp:DropDownList></td></tr>
            <tr class="altertdwhite"><td align="right">状态：</td>
                <td><asp:DropDownList ID="drpIslocked" runat="server"><asp:ListItem Value="0">正常</asp:ListItem><asp:ListItem Value="1">锁定</asp:ListItem></asp:DropDownList></td></tr>
            <tr class="altertd"><td align="right">所在部门：</td>
                <td><asp:DropDownList ID="drpDepartmentoid" runat="server"></asp:DropDownList></td></tr>
            <tr class="altertdwhite"><td align="right">备注：</td>
                <td><asp:TextBox ID="txtMemo" runat="server" CssClass="textarea" MaxLength="200" TextMode="MultiLine" Width="400px"></asp:TextBox></td></tr>
            <tr class="altertd"><td>&nbsp;</td>
                <td><asp:Button ID="btnAdd" runat="server" Text="添　加" CssClass="ButtonCss" OnClick="btnAdd_Click" />&nbsp;<asp:Label ID="TipInfo" runat="server" ForeColor="Red"></asp:Label></td></tr>
        </table>
    </form>
</body>
</html>
