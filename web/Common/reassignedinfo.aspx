<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="reassignedinfo.aspx.cs" Inherits="common_reassignedinfo" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>改派信息</title>
    <link href="../Css/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="txtnr" runat="server" TextMode="MultiLine" ReadOnly="true" Width="98%" Height="180px" />
    </form>
</body>
</html>
