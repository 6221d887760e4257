<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NoticeInfo.aspx.cs" Inherits="BulletinNotice_NoticeInfo" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>通知公告</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>标题：<asp:Label ID="LabTitle" runat="server"></asp:Label></p>
        <p><asp:TextBox ID="TxtContent" runat="server" TextMode="MultiLine" ReadOnly="true" Width="98%" Rows="15"></asp:TextBox></p>
        <iframe id="attaches" src="../CurWork/attches.aspx?source=notice&archive=<%=archiveOID%>" width="100%" height="120px" frameborder="0"></iframe>
        <p><asp:Button ID="B" runat="server" CssClass="ButtonCss" Text="返 回" OnClick="B_Click" /></p>
    </form>
</body>
</html>
