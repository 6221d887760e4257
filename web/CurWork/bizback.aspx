<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="bizback.aspx.cs" Inherits="CurWork_bizback" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>工作项退回</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    function backto(cmd) {
        document.getElementById("fieldCmd").value = cmd;
        document.forms[0].submit();
    }
    function backtoprecedings() { backto("toprecedings"); }
    function backtoothers() { backto("toothers"); }
    function viewactinfo(actOID) {
        window.open("../common/getCSinfo.aspx?type=AI&act=" + actOID, "_blank", "width=420,height=300");
    }
    // Tells the user where the work went and closes the dialog (the submit frame around it when inside one) with a result.
    function ShowMessage(msg) {
        alert(msg);
        var w = "<%= insbfrm %>" == "1" ? parent : window;
        w.returnValue = 1;
        w.close();
    }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <input id="fieldCmd" name="fieldCmd" type="hidden" />
    <input id="hdfcnttitle" type="hidden" value="%E5%B7%A5%E4%BD%9C%E9%A1%B9%E9%80%80%E5%9B%9E" />
    <div style="font-size: 10pt; font-weight: bold; padding: 3px;">退回给前面的处理环节：</div>
    <%= actHtml %>
    <div style="display: <%= otherActDisplay %>;">
        <div style="font-size: 10pt; font-weight: bold; padding: 3px;">退回给其他已办理过的环节：</div>
        <%= otherActHtml %>
    </div>
    <div style="padding: 5px;">
        <asp:CheckBox ID="chkSendSMS" runat="server" Text="发送手机短信提醒" />
        <asp:CheckBox ID="chkSendEmail" runat="server" Text="发送Email提醒" />
    </div>
    </form>
</body>
</html>
