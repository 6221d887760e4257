<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selmistb.aspx.cs" Inherits="mis_admin_selmistb" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>选择数据表</title>
    <base target="_self" />
    <script type="text/javascript">
        function selit(tb) {
            window.returnValue = tb;
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div style="padding: 5px;">
            <%= dsHtmlString %>
        </div>
    </form>
</body>
</html>
