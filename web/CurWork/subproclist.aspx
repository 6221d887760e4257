<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="subproclist.aspx.cs" Inherits="CurWork_subproclist" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>查看已发起的下游流程</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <div style="width: 100%; font-size: 9pt; font-weight:bold; background-color: #F3F8FE; overflow: hidden; border-bottom:solid 1px #C9C9C9; padding: 3px;">
        <%= parentSubject %>
    </div>
    <div id="dsDiv" style="width: 100%; overflow: auto; padding: 2px;">
        <%= dsHtmlString %>
    </div>
    </form>
</body>
</html>
