<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="viewms.aspx.cs" Inherits="docxs_viewms" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title><%=pageTitle %></title>
</head>
<body style="margin: 0px;">
    <form id="form1" runat="server">
        <div style="display: <%=btnsDisplay %>;">
            <input id="btnAcceptAll" runat="server" type="button" value="接受所有修订" />
        </div>
        <iframe id="ecooffrm" runat="server" width="100%" height="560" frameborder="0"></iframe>
    </form>
</body>
</html>
