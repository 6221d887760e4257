<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="confirmCSR.aspx.cs" Inherits="common_confirmCSR" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title><%= pageTitle %></title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    // Hands back the reason as the callers read it: the SMS flag (1 or 0), for resuming the time-limit mode, then the text.
    function onok() {
        var type = "<%= type %>";
        var info = type == "R" ? "" : document.getElementById("txtInfo").value.replace(/^\s+|\s+$/g, "");
        if (info == "" && type != "R") {
            alert("请输入<%= inputLabel %>。");
            return;
        }
        var sms = document.getElementById("chkSendSMS");
        var ret = (sms && sms.checked ? "1" : "0") + (type == "R" ? document.getElementById("ddlResetMode").value : "") + info;
        window.returnValue = ret;
        window.close();
    }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <input type="hidden" id="cascade" value="<%= cascade %>" />
    <table class="inputTable" cellpadding="4" cellspacing="0" border="0" style="width: 100%;">
        <tr class="inputRow">
            <td class="inputTDLabelw6c">工作主题：</td>
            <td class="inputTDCtrl"><%= subject %></td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw6c"><%= inputLabel %>：</td>
            <td class="inputTDCtrl">
                <span style="display: <%= txtDisplay %>;"><asp:TextBox ID="txtInfo" runat="server" TextMode="MultiLine" Width="100%" Height="60px"></asp:TextBox></span>
                <span style="display: <%= ddlDisplay %>;">
                    <asp:DropDownList ID="ddlResetMode" runat="server">
                        <asp:ListItem Value="0">办理时限不变</asp:ListItem>
                        <asp:ListItem Value="1">办理时限顺延暂停的时长</asp:ListItem>
                        <asp:ListItem Value="2">已超过的办理时限顺延暂停的时长</asp:ListItem>
                        <asp:ListItem Value="3">环节办理时限自现在起重新计算</asp:ListItem>
                    </asp:DropDownList>
                </span>
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDCtrl" colspan="2" align="center">
                <asp:CheckBox ID="chkSendSMS" runat="server" Text="发送手机短信提醒" />
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDCtrl" colspan="2" align="center">
                <input type="button" class="imgbtn" value="确  定" onclick="onok();" />
                <input type="button" class="imgbtn" value="取  消" onclick="window.returnValue = null; window.close();" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
