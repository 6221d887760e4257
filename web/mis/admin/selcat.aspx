<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selcat.aspx.cs" Inherits="mis_admin_selcat" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>选择目录</title>
    <base target="_self" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <style type="text/css">
        #theTree { white-space: nowrap; }
        #theTree .ndnosel { color: gray; }
    </style>
    <script type="text/javascript">
        // the folder chosen: "oid,path" ("," for the root)
        function setSelCat(oid, path) {
            window.returnValue = oid + ',' + path;
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TreeView ID="theTree" ShowLines="true" runat="server" ExpandDepth="1" />
    </form>
</body>
</html>
