<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="cancelact.aspx.cs" Inherits="common_cancelact" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>取消环节</title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <table class="inputTable" cellpadding="4" cellspacing="0" border="0" style="width: 100%;">
        <tr class="inputRow">
            <td class="inputTDLabelw6c">环节名称：</td>
            <td class="inputTDCtrl"><asp:Label ID="lbActName" runat="server"></asp:Label></td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw6c">处理人：</td>
            <td class="inputTDCtrl"><asp:RadioButtonList ID="rdlistUsers" runat="server" RepeatLayout="Flow"></asp:RadioButtonList></td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw6c">取消原因：</td>
            <td class="inputTDCtrl"><asp:TextBox ID="txtReason" runat="server" TextMode="MultiLine" Width="100%" Height="60px"></asp:TextBox></td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDCtrl" colspan="2" align="center">
                <asp:CheckBox ID="chkSendSMS" runat="server" Text="发送手机短信提醒" />
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDCtrl" colspan="2" align="center">
                <asp:Button ID="btnCancelAct" runat="server" CssClass="imgbtn" Text="取消整个环节" OnClick="btnCancelAct_Click" OnClientClick="return confirm('确定要取消整个环节吗？')" />
                <asp:Label ID="lbOR" runat="server" Text="或"></asp:Label>
                <asp:Button ID="btnCancelAssign" runat="server" CssClass="imgbtn" Text="取消所选处理人的工作" OnClick="btnCancelAssign_Click" OnClientClick="return confirm('确定要取消所选处理人的工作吗？')" />
                <input type="button" class="imgbtn" value="关  闭" onclick="window.close();" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
