<%@ Page Language="C#" AutoEventWireup="true"
    CodeBehind="UnLock.aspx.cs" Inherits="Common_UnLock" EnableViewState="false" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>解除锁定</title>
    <link href="../css/body9.css" rel="stylesheet" type="text/css" />
    <link href="../css/event_l9.css" type="text/css" rel="stylesheet"/>
</head>
<body>
    <form id="form1" runat="server">
    <div id="divMain">
        有<asp:Label ID="lblLockWork" runat="server" Text="数据"></asp:Label>项工作被锁定
        <br />有<asp:Label ID="lblAttach" runat="server" Text="数据"></asp:Label>份附件被锁定
        <br /><asp:Button ID="btnUnLock" runat="server" CssClass="btn" Text="解除锁定" OnClick="btnUnLock_Click"
            Visible="False" />
    </div>
    </form>
</body>
</html>
