<%@ Page Language="C#" AutoEventWireup="true"  CodeBehind="adddicitem.aspx.cs" Inherits="Common_adddicitem" Title="添加数据项" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>添加数据项</title>
    <link href="../css/lists.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <div align="center">
    <table class="listtable" style="WIDTH: 300px; TABLE-LAYOUT: fixed" cellSpacing="0" cellPadding="2" align="center">
        <thead>
	        <tr><td align="center" style="height: 16px; border: 1px solid #C0C0C0; background-color: #F3F3F3">
	        <b><%= pageTitle%></b></td></tr>
        </thead>
        <tbody>
        <tr><td align="center" height="25">
        数据项：<asp:TextBox ID="txtDicItem" runat="server" CssClass="inputbox" Width="220px"></asp:TextBox>
        </td></tr>
        <tr><td align="center" height="25">
        上级项：<asp:DropDownList ID="ddlPDicItem" runat="server" CssClass="inputbox">
                </asp:DropDownList>
        </td></tr>
        <tr>
            <td align="center" valign="middle" style="width: 300px">
                <asp:Button ID="btnOK" runat="server" CssClass="btn" Text="添 加" OnClick="btnOK_Click" />&nbsp;
                <asp:Button ID="btnCancel" runat="server" CssClass="btn" Text="再添加" OnClick="btnOK_Click" />
            </td>
        </tr>
        </tbody>
    </table>
    </div>
    </form>
</body>
</html>
