<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="viewstream.aspx.cs" Inherits="docxs_viewstream" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title><%=pageTitle %></title>
</head>
<body style="margin: 0px;">
    <form id="form1" runat="server">
        <%if (!justcnt) {%><div style="font-size: 10.5pt;"><%=norviNia.Utility.BaseHelper.WebReplaceForInnerText(attachFileTitle)%></div><%}%>
        <iframe id="streamfrm" src="<%=getURL %>" width="100%" height="560" frameborder="0"></iframe>
    </form>
</body>
</html>
