<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RejectWork.aspx.cs" Inherits="CurWork_RejectWork" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>请填写拒签原因</title>
    <link href="../CSS/Main.css" type="text/css" rel="stylesheet" />
<script type="text/javascript">
    // The reason of the refusal, at most maxlen characters.
    function CheckTextareaValue(obj, maxlen) {
        obj.value = obj.value.replace(/^\s+|\s+$/g, "");
        if (obj.value.length > maxlen) {
            alert("拒签原因不能超过" + maxlen + "个字。");
            return false;
        }
        return true;
    }
    // The refusal needs its reason.
    function CheckData(btn) {
        var reason = document.getElementById("txtReason");
        if (!CheckTextareaValue(reason, 200)) {
            reason.focus();
            return false;
        }
        if (reason.value == "") {
            alert("请填写拒签原因。");
            reason.focus();
            return false;
        }
        return true;
    }
   function coverDocBody2(UrlToHydra)
    {
       if ("<%= NewAssistant.nEnableAllCovering %>" == "1")
            coverDocBody2("../");
        return true;
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table width="100%" border="0" cellpadding="2" cellspacing="2">
        <tr>
            <td style="border-bottom: #639ace 1px solid; background-color: #e8f4ff; font-family: 宋体;
                font-size: 13pt; color: red">
                <b>拒签</b>
            </td>
        </tr>
        <tr style="background-color: #e8f4ff;">
            <td align="left">
                <asp:Label ID="labSubject" runat="server" Text="Label"></asp:Label></td>
        </tr>
        <tr style="background-color: #ffffff;">
            <td align="right" style="width:20%">拒签原因</td>
            <td style="width: 80%" align="left">
                <asp:TextBox ID="txtReason" runat="server" CssClass="textarea" TextMode="MultiLine"
                    Width="90%" Height="45px" onblur="return CheckTextareaValue(this,200)"></asp:TextBox>
            </td>
        </tr>
        <tr style="background-color: #e8f4ff;">
            <td align="right" style="width:20%">拒签至</td>
            <td align="left" style="width: 80%" align="left">
                <asp:RadioButtonList ID="rblReject" runat="server" RepeatDirection="Vertical" RepeatLayout="Flow">
                </asp:RadioButtonList>
            </td>
        </tr>
        <tr style="background-color: #ffffff;">
            <td style="width:20%">&nbsp;</td>
            <td style="width: 80%" align="left">
                <asp:CheckBox ID="chkSendSMS" runat="server" Text="发送手机短信提醒" />
                <asp:CheckBox ID="chkSendEmail" runat="server" Text="发送Email提醒" Checked="True" />                               
            </td>
        </tr>
        <tr style="background-color: #e8f4ff;">
            <td colspan="2" align="center"> 
                <asp:Button ID="btnReject" runat="server" Text="确　定" CssClass="ButtonCss" 
                    Height="22px" Width="50px" onclick="btnReject_Click" 
                    OnClientClick="return CheckData(this)" />&nbsp;&nbsp;
                <asp:Button ID="btnClose" runat="server" Text="关　闭" CssClass="ButtonCss" 
                    Height="22px" Width="50px" OnClientClick="window.close()" />
                <br />
                <asp:Label ID="TipInfo" runat="server" Width="90%" ForeColor="Red"></asp:Label>&nbsp;
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
