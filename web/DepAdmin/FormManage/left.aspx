<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left.aspx.cs" Inherits="FormManage_left" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>表单管理</title>
    <link href="../../CSS/Main.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:TreeView ID="CtrlTree" runat="server">
            <Nodes>
                <asp:TreeNode Text="待打业务实例" NavigateUrl="Main.aspx" Target="main"></asp:TreeNode>
                <asp:TreeNode Text="表单申请信息" NavigateUrl="requestinfo.aspx" Target="main"></asp:TreeNode>
                <asp:TreeNode Text="打印日志信息" NavigateUrl="FormPrintLog.aspx" Target="main"></asp:TreeNode>
            </Nodes>
        </asp:TreeView>
    </form>
</body>
</html>
