<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="imp.aspx.cs" Inherits="mis_data_imp" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>mis_data_imp</title>
    <script type="text/javascript">
        function onupload() { return document.getElementById('fupFile1').value != ''; }
        function oncancel() { window.close(); return false; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:FileUpload ID="fupFile1" runat="server" />
        <asp:CheckBox ID="chkHDR" runat="server" Text="首行为标题" />
        <asp:Button ID="btnUpload" runat="server" Text=" 导 入 " OnClientClick="return onupload()" OnClick="btnUpload_Click" />
        <asp:Button ID="btnCancel" runat="server" Text=" 取 消 " OnClientClick="return oncancel()" />
        <asp:Label ID="lbErr" runat="server" />
    </form>
</body>
</html>
