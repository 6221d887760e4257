<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left.aspx.cs" Inherits="WorkWatch_left" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>委托办理</title>
</head>
<body>
    <form id="form2" runat="server">
        <div><a href="ConsignRegSign.aspx" target="RightWorkWatchFrame">委托登记</a></div>
        <div><a href="WaitAffirmConsignReg.aspx" target="RightWorkWatchFrame">待确认委托</a></div>
        <div><a href="ConsignRegLogOut.aspx" target="RightWorkWatchFrame">注销委托</a></div>
        <div><a href="ConsignRegWorkQuery.aspx" target="RightWorkWatchFrame">委托工作查询</a></div>
        <asp:HiddenField ID="VFlage" runat="server" />
        <asp:HiddenField ID="hidSetClick" runat="server" />
    </form>
</body>
</html>
