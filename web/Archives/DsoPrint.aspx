<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DsoPrint.aspx.cs" Inherits="Archives_DsoPrint" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>审批单：<%=HttpUtility.HtmlEncode(ProcTitle) %></title>
</head>
<body style="margin: 0px;">
    <form id="form1" runat="server">
        <div>
            <a href="<%=dlurl %>">下载审批单</a>
            <input type="button" value="打 印" style="display: <%=printbtndisplay %>" onclick="document.getElementById('ecooffrm').contentWindow.print();" />
        </div>
        <iframe id="ecooffrm" runat="server" width="100%" height="560" frameborder="0"></iframe>
    </form>
</body>
</html>
