<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selbiztb.aspx.cs" Inherits="Biz_selbiztb" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>选择业务数据表</title>
    <base target="_self" />
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        // A table clicked in the tree is posted as "name,cnname"; the page answers it to its opener.
        function setSelBiz(tbName, cnName) {
            document.getElementById("txtSelBiz").value = tbName + "," + cnName;
            document.forms[0].submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="txtSelBiz" name="txtSelBiz" />
        <asp:TreeView ID="theTree" runat="server" ShowLines="true" />
    </form>
</body>
</html>
