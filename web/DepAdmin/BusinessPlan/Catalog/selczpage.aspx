<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selczpage.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_selczpage" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>选择页面</title>
    <base target="_self" />
    <script type="text/javascript">
        function selit(p) { window.returnValue = p; window.close(); }
    </script>
</head>
<body>
    <div style="padding: 5px;">
        <%= dsHtmlString %>
    </div>
</body>
</html>
