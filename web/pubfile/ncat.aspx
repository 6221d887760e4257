<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ncat.aspx.cs" Inherits="pubfile_ncat" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>新建目录</title>
    <base target="_self" />
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script src="../Js/util.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <div style="width: 100%; padding-left: 5px; padding-top: 10px; font-size: 9pt;">
        目录名称：
    </div>
    <div style="width: 100%; height: 25px; padding-left: 5px; font-size: 9pt;">
        <asp:TextBox ID="txtName" runat="server" Width="95%" CssClass="inputbox"></asp:TextBox>
    </div>
    <div style="width: 100%; padding-top: 10px; text-align: center;">
        <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" Text="确 定" OnClick="btnOK_Click" />
        <asp:Button ID="btnCancel" runat="server" CssClass="imgbtn" OnClientClick="window.close();return false;" Text="取 消" />
    </div>
    </form>
</body>
</html>
