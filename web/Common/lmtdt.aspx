<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="lmtdt.aspx.cs" Inherits="common_lmtdt" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%= pageTitle %></title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    function setret(v) {
        window.returnValue = v;
        window.close();
    }
    function IsNumeric() {
        var k = window.event ? window.event.keyCode : 0;
        if (k && (k < 48 || k > 57)) window.event.returnValue = false;
    }
    function checkRange(id, max) {
        var o = document.getElementById(id);
        var v = parseInt(o.value, 10);
        if (o.value != "" && (isNaN(v) || v < 0 || v > max)) { alert("请输入0到" + max + "之间的数。"); o.value = ""; }
    }
    function checkHour(max) { checkRange("txtLimitHour", max); }
    function checkMinute(max) { checkRange("txtLimitMinute", max); }
    function confirmset() {
        if (!confirm("确定要修改办理时限吗？"))
            return false;
        if ("<%= NewAssistant.nEnableAllCovering %>" == "1")
            coverDocBody2("../");
        return true;
    }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <table class="inputTable" cellpadding="4" cellspacing="0" border="0">
        <tr class="inputRow" style="display: <%= imdisp %>">
            <td class="inputTDLabelw6c">工作主题：</td>
            <td class="inputTDCtrl"><asp:Label ID="lbSubject" runat="server"></asp:Label></td>
        </tr>
        <tr class="inputRowAlt" style="display: <%= actdisp %>">
            <td class="inputTDLabelw6c">环节名称：</td>
            <td class="inputTDCtrl"><asp:Label ID="lbActName" runat="server"></asp:Label></td>
        </tr>
        <tr class="inputRow" style="display: <%= actdisp %>">
            <td class="inputTDLabelw6c">处理人：</td>
            <td class="inputTDCtrl"><asp:Label ID="lbPerformers" runat="server"></asp:Label></td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw6c">原办理时限：</td>
            <td class="inputTDCtrl"><asp:Label ID="lbOldDT" runat="server"></asp:Label></td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw6c">新办理时限：</td>
            <td class="inputTDCtrl">
                <asp:TextBox ID="txtLimitDate" runat="server" CssClass="TEXT" Width="70px" onkeydown="return false;" onblur="CheckDateByText(this)" onClick="ShowDateControl(this);" style="border: solid 1px #ACACAC;"></asp:TextBox>
                <asp:TextBox ID="txtLimitHour" runat="server" CssClass="TEXT" onkeypress="IsNumeric(false,2,0)" onblur="checkHour(23)" style="width: 20px; border: solid 1px #ACACAC;"></asp:TextBox><asp:Label ID="lbLimitHour" runat="server" Text="时"></asp:Label>
                <asp:TextBox ID="txtLimitMinute" runat="server" CssClass="TEXT" onkeypress="IsNumeric(false,2,0)" onblur="checkMinute(59)" style="width: 20px; border: solid 1px #ACACAC;"></asp:TextBox><asp:Label ID="lbLimitMinute" runat="server" Text="分"></asp:Label>
            </td>
        </tr>
        <tr class="inputRowAlt" style="display: <%= imdisp %>">
            <td class="inputTDCtrl" colspan="2" align="center">
                <asp:CheckBox ID="chkSendIM" runat="server" Text="发送提醒" />
                <asp:CheckBox ID="chkSendSMS" runat="server" Text="同时发送手机短信" />
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDCtrl" colspan="2" align="center">
                <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" Width="50px" Text="确  定" OnClick="btnOK_Click" />&nbsp;&nbsp;
                <input type="button" class="imgbtn" id="btnCancel" value="取  消" style="width: 50px;" onclick="setret(null);" />
            </td>
        </tr>
    </table>
    <br />
    <asp:Label ID="lbError" runat="server" Font-Size="10pt" ForeColor="Red"></asp:Label>
    </form>
</body>
</html>
