<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="delayReason.aspx.cs" Inherits="CurWork_delayReason" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>延时原因</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="txtdelay" runat="server" />
    </form>
</body>
</html>
