<%@ Page Language="C#" AutoEventWireup="true" Inherits="Bottom" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>状态栏</title>
</head>
<body style="margin: 0; font-size: 12px;">
    <form id="form1" runat="server">
        <asp:HiddenField ID="hidTimerInterval" runat="server" />
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td>在线人数：<asp:Label ID="lblUserCount" runat="server"></asp:Label></td>
                <td></td>
                <td align="right"><asp:HyperLink ID="hlnorvinia" runat="server"></asp:HyperLink></td>
            </tr>
        </table>
    </form>
</body>
</html>
