<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="procdelay.aspx.cs" Inherits="common_procdelay" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>延迟情况</title>
    <link href="../CSS/Main.css" type="text/css" rel="stylesheet" />
    <link href="../CSS/grid.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <div><asp:HyperLink ID="hlSubject" runat="server" Font-Bold="True"></asp:HyperLink></div>
        <div><%= dsHtmlString %></div>
        <iframe src="<%= tracesrc %>" style="display: <%= traceDisplay %>; width: 100%; height: 400px" frameborder="0"></iframe>
    </form>
</body>
</html>
