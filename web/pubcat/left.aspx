<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left.aspx.cs" Inherits="pubcat_left" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>分类</title>
    <link href="./pubcat.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    // Shows the documents of a category in the right frame.
    function refreshMainFrame(catoid, catname) {
        parent.mainFrame.location.href = "main.aspx?catoid=" + catoid;
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TreeView ID="theTree" runat="server" ShowLines="true"></asp:TreeView>
    </form>
</body>
</html>
