<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BizWorkSubmit.aspx.cs" Inherits="CurWork_BizWorkSubmit" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>工作项提交</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    function coverdoc() {
    }
    // Shown after the work was submitted: closes the dialog with a result.
    function ShowMessage(msg) {
        alert(msg.replace(/\\n/g, "\n"));
        window.returnValue = 1;
        window.close();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table width="100%" cellpadding="4" cellspacing="1" class="inputTB">
        <tr class="inputRow"><td class="inputTDLabel" style="width: 25%">下一环节：</td><td class="inputTDCtrl"><asp:HyperLink ID="hlActivityName" runat="server" /></td></tr>
        <tr class="inputRowAlt"><td class="inputTDLabel">下一步处理人：</td><td class="inputTDCtrl"><asp:Label ID="labUser" runat="server" /></td></tr>
        <tr class="inputRow"><td class="inputTDLabel">办理时限：</td><td class="inputTDCtrl">
                <asp:TextBox ID="txtLimitDate" runat="server" Width="90px" />
                <asp:TextBox ID="txtLimitHour" runat="server" Width="24px" /><asp:Label ID="lbLimitHour" runat="server" Text="时" />
                <asp:TextBox ID="txtLimitMinute" runat="server" Width="24px" /><asp:Label ID="lbLimitMinute" runat="server" Text="分" />
            </td></tr>
        <tr class="inputRowAlt"><td></td><td class="inputTDCtrl"><asp:CheckBox ID="cbSMC" runat="server" Text="发送手机短信提醒" /></td></tr>
        <tr class="inputRow"><td colspan="2" align="center">
            <asp:Button ID="btnSave" runat="server" Text="提  交" CssClass="imgbtn" OnClick="btnSave_Click" /><br />
            <asp:Label ID="TipInfo" runat="server" ForeColor="Red" /></td></tr>
    </table>
    </form>
</body>
</html>
