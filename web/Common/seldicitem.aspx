<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="seldicitem.aspx.cs" Inherits="common_seldicitem" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <base target="_self" />
    <title>选择数据项</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    // The chosen item goes back to the page that opened this dialog.
    function onok() {
        window.returnValue = document.getElementById("ddlValues").value;
        window.close();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div style="padding: 10px; font-size: 9pt;">
        <asp:Label ID="lbCol" runat="server" />
        <asp:DropDownList ID="ddlValues" runat="server" />
    </div>
    <div style="padding: 5px; text-align: center;">
        <input type="button" class="btn" value="确 定" onclick="onok()" />
        <input type="button" class="btn" value="取 消" onclick="window.close()" />
    </div>
    </form>
</body>
</html>
