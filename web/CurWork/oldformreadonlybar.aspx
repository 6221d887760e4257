<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="oldformreadonlybar.aspx.cs" Inherits="CurWork_ReadOnly" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>denied</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
