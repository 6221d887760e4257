<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddNewMemo.aspx.cs" Inherits="PersonalMemo_AddNewMemo" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>添加备忘</title>
    <base target="_self" />
</head>
<body>
    <form id="form1" runat="server">
        <table cellspacing="0" cellpadding="1" width="98%" border="1">
            <tr class="TableRow">
                <td align="right">日期：</td>
                <td><%= HttpUtility.HtmlEncode(showDate) %></td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right">时间：</td>
                <td>
                    起始时间：<asp:DropDownList ID="drpStartTime" runat="server" CssClass="SelectCss">
                        <asp:ListItem>00:00</asp:ListItem><asp:ListItem>01:00</asp:ListItem><asp:ListItem>02:00</asp:ListItem><asp:ListItem>03:00</asp:ListItem>
                        <asp:ListItem>04:00</asp:ListItem><asp:ListItem>05:00</asp:ListItem><asp:ListItem>06:00</asp:ListItem><asp:ListItem>07:00</asp:ListItem>
                        <asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem>
                        <asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem>
                        <asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem>
                        <asp:ListItem>20:00</asp:ListItem><asp:ListItem>21:00</asp:ListItem><asp:ListItem>22:00</asp:ListItem><asp:ListItem>23:00</asp:ListItem>
                    </asp:DropDownList>
                    截止时间：<asp:DropDownList ID="drpEndTime" runat="server" CssClass="SelectCss">
                        <asp:ListItem>00:00</asp:ListItem><asp:ListItem>01:00</asp:ListItem><asp:ListItem>02:00</asp:ListItem><asp:ListItem>03:00</asp:ListItem>
                        <asp:ListItem>04:00</asp:ListItem><asp:ListItem>05:00</asp:ListItem><asp:ListItem>06:00</asp:ListItem><asp:ListItem>07:00</asp:ListItem>
                        <asp:ListItem>08:00</asp:ListItem><asp:ListItem>09:00</asp:ListItem><asp:ListItem>10:00</asp:ListItem><asp:ListItem>11:00</asp:ListItem>
                        <asp:ListItem>12:00</asp:ListItem><asp:ListItem>13:00</asp:ListItem><asp:ListItem>14:00</asp:ListItem><asp:ListItem>15:00</asp:ListItem>
                        <asp:ListItem>16:00</asp:ListItem><asp:ListItem>17:00</asp:ListItem><asp:ListItem>18:00</asp:ListItem><asp:ListItem>19:00</asp:ListItem>
                        <asp:ListItem>20:00</asp:ListItem><asp:ListItem>21:00</asp:ListItem><asp:ListItem>22:00</asp:ListItem><asp:ListItem>23:00</asp:ListItem>
                    </asp:DropDownList>
                </td>
            </tr>
            <tr class="TableRow">
                <td align="right">标 题：</td>
                <td><asp:TextBox ID="txtMEMONAME" runat="server" MaxLength="64" CssClass="InputCss" Width="200px"></asp:TextBox></td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right">内 容：</td>
                <td><asp:TextBox ID="txtMEMOTASK" runat="server" TextMode="MultiLine" CssClass="InputCss" Width="351px" Height="95px"></asp:TextBox></td>
            </tr>
            <tr class="TableRow">
                <td align="right">Web登录提醒：</td>
                <td>
                    <asp:DropDownList ID="drpWebwake" runat="server" CssClass="SelectCss" Width="140px" AutoPostBack="True" OnSelectedIndexChanged="drpWebwake_SelectedIndexChanged">
                        <asp:ListItem Selected="True" Value="0">不提醒</asp:ListItem>
                        <asp:ListItem Value="1">提前一天提醒</asp:ListItem>
                        <asp:ListItem Value="2">提前二天提醒</asp:ListItem>
                        <asp:ListItem Value="3">提前三天提醒</asp:ListItem>
                        <asp:ListItem Value="4">提前四天提醒</asp:ListItem>
                        <asp:ListItem Value="5">提前五天提醒</asp:ListItem>
                        <asp:ListItem Value="7">提前一周提醒</asp:ListItem>
                    </asp:DropDownList>
                    <asp:CheckBox ID="chkRemindType" runat="server" Text="每天只提醒一次" />
                </td>
            </tr>
            <tr class="TableRowAlert">
                <td colspan="2" align="center"><asp:Button ID="btnAdd" runat="server" CssClass="ButtonCss" Text=" 添加 " Width="79px" OnClick="btnAdd_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
