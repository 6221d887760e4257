<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="viewcustom.aspx.cs" Inherits="docxs_viewcustom" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title><%=pageTitle %></title>
</head>
<body style="margin: 0px;">
    <form id="form1" runat="server">
        <%=contentHTML %>
    </form>
</body>
</html>
