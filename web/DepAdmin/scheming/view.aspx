<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="view.aspx.cs" Inherits="DepAdmin_scheming_view" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>计划任务详情</title>
    <base target="_self" />
    <link href="./list.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function confirmcacl() { return confirm("确定要重新计算下次执行时间吗？"); }
        function confirmskip() { return confirm("确定要跳过下次执行时间一次吗？"); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div id="divTop" style="width: 100%; padding-top: 5px; padding-left: 5px; text-align: center;">
        <asp:Button ID="btnReCalculateNextTime" runat="server" OnClientClick="return confirmcacl()" CssClass="buttoncss" Width="140px" Text="重新计算下次执行时间" OnClick="btnReCalculateNextTime_Click" />
        <asp:Button ID="btnSkipOnce" runat="server" OnClientClick="return confirmskip()" CssClass="buttoncss" Text="跳过执行时间一次" Width="120px" OnClick="btnSkipOnce_Click" />
        <input type="button" class="buttoncss" value="关 闭" onclick="window.close();" />
    </div>
    <div id="divMain" style="width: 100%; padding-top: 5px; padding-left: 5px;">
        <%= dsHtmlString %>
    </div>
    </form>
</body>
</html>
