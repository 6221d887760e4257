<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="logdetail.aspx.cs" Inherits="custbizdata_logdetail" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>统计结果</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbTip" runat="server" />
        <asp:Button ID="btnDownload" runat="server" Text="下 载" OnClientClick="window.open('dlst.aspx?o=' + /[?&]o=(\d+)/.exec(location.search)[1]); return false;" />
        <%= dsHtmlString %>
    </form>
</body>
</html>
