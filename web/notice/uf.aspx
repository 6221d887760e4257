<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="uf.aspx.cs" Inherits="notice_uf" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>添加附件</title>
    <base target="_self" />
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <table>
            <tr><td>文件：</td><td><input type="file" id="file1" runat="server" /></td></tr>
            <tr><td>标题：</td><td><asp:TextBox ID="txtTitle" runat="server" CssClass="inputbox" Width="300px"></asp:TextBox></td></tr>
            <tr>
                <td colspan="2" align="center">
                    <asp:Button ID="btnOK" runat="server" Text="确 定" OnClick="btnOK_Click" />
                    <asp:Button ID="btnCancel" runat="server" Text="取 消" OnClientClick="window.close();return false;" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
