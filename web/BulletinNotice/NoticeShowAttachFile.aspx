<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NoticeShowAttachFile.aspx.cs" Inherits="ElecInfoManage_NoticeShowAttachFile" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>通知公告附件</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
