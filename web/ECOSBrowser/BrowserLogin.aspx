<%@ Page Language="C#" AutoEventWireup="true" Inherits="ECOSBrowser_BrowserLogin" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>管理控制台</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbltip" runat="server" ForeColor="Red"></asp:Label>
    </form>
</body>
</html>
