<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="settings.aspx.cs" Inherits="Common_WorkDateSet_settings" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>工作日设置</title>
    <link href="../../CSS/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function getseldates() {
            var s = "";
            var inputs = document.getElementsByTagName("input");
            for (var i = 0; i < inputs.length; i++) {
                if (inputs[i].className == "chkorrdbox" && inputs[i].checked)
                    s += (s == "" ? "" : ",") + inputs[i].id.substring(6);
            }
            document.getElementById("seldates").value = s;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" id="seldates" name="seldates" value="" />
    <table cellpadding="4" cellspacing="0" border="0" style="width: 100%;">
        <tr>
            <td style="font-size: 9pt;">
                <asp:DropDownList ID="ddlYears" runat="server"></asp:DropDownList>
                <asp:DropDownList ID="ddlMonths" runat="server"></asp:DropDownList>
                <asp:Button ID="btnSearch" runat="server" CssClass="imgbtn" Text="查 看" OnClick="btnSearch_Click" />
                <asp:RadioButtonList ID="rdList" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow" OnSelectedIndexChanged="rdList_SelectedIndexChanged">
                    <asp:ListItem Value="0">设置工作日</asp:ListItem>
                    <asp:ListItem Value="1">删除设置</asp:ListItem>
                </asp:RadioButtonList>
                <asp:Button ID="btnSetOffDay" runat="server" CssClass="imgbtn" Text="设为休息日" OnClick="btnSetOffDay_Click" />
                <asp:Button ID="btnSetWorkingDay" runat="server" CssClass="imgbtn" Text="设为工作日" OnClick="btnSetWorkingDay_Click" />
                <asp:Button ID="btnDelData" runat="server" CssClass="imgbtn" Text="删除所选设置" OnClick="btnDelData_Click" />
                <asp:Button ID="btnDelAllData" runat="server" CssClass="imgbtn" Text="删除本月设置" OnClick="btnDelAllData_Click" />
                &nbsp;<a href="wktimes.aspx">工作时间设置</a>
            </td>
        </tr>
        <tr>
            <td>
                <asp:Calendar ID="Calendar1" runat="server" CssClass="calTable" Width="100%" FirstDayOfWeek="Sunday" SelectionMode="None"
                    OnDayRender="Calendar1_DayRender" OnVisibleMonthChanged="Calendar1_VisibleMonthChanged">
                    <WeekendDayStyle CssClass="calWeekendDayStyle" />
                </asp:Calendar>
                <%= dsHtmlString %>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
