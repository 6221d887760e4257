<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="cfmreassign.aspx.cs" Inherits="custbiz_cfmreassign" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>改派工作</title>
    <base target="_self" />
    <link href="../Css/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <table width="100%" border="0" cellpadding="4" cellspacing="1">
        <tr class="TableRowAlert">
            <td align="left" colspan="2">把工作由【<%= olduser %>】改派给【<%= newuser %>】<% if (assignDeptChanged == 1) { %>（改派到了另一个机构）<% } %></td>
        </tr>
        <tr class="TableRow">
            <td align="right" style="width: 20%">改派原因</td>
            <td align="left"><asp:TextBox ID="txtReason" runat="server" TextMode="MultiLine" Width="90%" Height="60px" /></td>
        </tr>
        <tr class="TableRowAlert">
            <td></td>
            <td align="left">
                <asp:CheckBox ID="chkSendSMS" runat="server" Text="发送手机短信" />
                <asp:CheckBox ID="chkSendEmail" runat="server" Text="发送Email提醒" />
            </td>
        </tr>
        <tr class="TableRow">
            <td align="center" colspan="2">
                <asp:Button ID="btnOK" runat="server" Text="确  定" CssClass="ButtonCss" OnClick="btnOK_Click" />&nbsp;
                <asp:Button ID="btnCancel" runat="server" Text="取  消" CssClass="ButtonCss" OnClientClick="window.close();return false;" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
