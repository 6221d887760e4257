<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="edit.aspx.cs" Inherits="DepAdmin_msgtimer_edit" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%= pageTitle %></title>
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        // The user picker (users of the administrator's department tree) answers "OID,ID【NAME】"; the page takes
        // "OID,NAME", posted by btnAddUser.
        var picked = false;
        function seluser() {
            if (picked) { picked = false; return true; }
            var dlg = createMDIWindow("选择用户", 600, 480);
            dlg.setURL("../../Common/UserControl/SelectUser/Index.aspx?DEPOID=<%= PostDep %>");
            dlg.setMask(true);
            dlg.setCloseHandler(function (d, ret) {
                if (!ret) return;
                var parts = ret.split(",");
                document.getElementById("txtUserToAdd").value = parts[0] + "," + parts[1].replace(/^.*【/, "").replace(/】$/, "");
                picked = true;
                document.getElementById("btnAddUser").click();
            });
            dlg.show();
            return false;
        }
    </script>
</head>
<body style="font-size: 9pt;">
    <form id="form1" runat="server">
        <input type="hidden" id="txtUserToAdd" name="txtUserToAdd" value="" />
        <table border="0" cellpadding="4" cellspacing="0">
            <tr>
                <td nowrap>接收人</td>
                <td>
                    <asp:ListBox ID="listUsers" runat="server" Rows="6" Width="360px"></asp:ListBox>
                    <asp:Button ID="btnAddUser" runat="server" CssClass="imgbtn" Text="添加" OnClientClick="return seluser();" OnClick="btnAddUser_Click" />
                    <asp:Button ID="btnRemoveUser" runat="server" CssClass="imgbtn" Text="移除" OnClick="btnRemoveUser_Click" />
                </td>
            </tr>
            <tr>
                <td nowrap>消息内容</td>
                <td><asp:TextBox ID="txtXXNR" runat="server" TextMode="MultiLine" Rows="4" Width="360px"></asp:TextBox></td>
            </tr>
            <tr>
                <td nowrap>发送日期</td>
                <td>
                    <asp:DropDownList ID="ddlDayType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDayType_SelectedIndexChanged">
                        <asp:ListItem Value="0">按周</asp:ListItem>
                        <asp:ListItem Value="1">按月</asp:ListItem>
                    </asp:DropDownList>
                    <asp:Button ID="btnSelAll" runat="server" CssClass="imgbtn" Text="全选" OnClick="btnSelAll_Click" />
                    <asp:Button ID="btnSelNone" runat="server" CssClass="imgbtn" Text="全不选" OnClick="btnSelNone_Click" />
                    <asp:CheckBoxList ID="chkListWeekDays" runat="server" RepeatDirection="Horizontal" RepeatColumns="7"></asp:CheckBoxList>
                    <asp:CheckBoxList ID="chkListMonthDays" runat="server" RepeatDirection="Horizontal" RepeatColumns="8" Visible="false"></asp:CheckBoxList>
                </td>
            </tr>
            <tr>
                <td nowrap>发送时间</td>
                <td>
                    <asp:DropDownList ID="ddlHH" runat="server"></asp:DropDownList>点
                    <asp:DropDownList ID="ddlMin" runat="server"></asp:DropDownList>分，
                    发送<asp:TextBox ID="txtHowManyTimes" runat="server" CssClass="inputbox" Width="30px"></asp:TextBox>次，
                    间隔<asp:TextBox ID="txtMinInterval" runat="server" CssClass="inputbox" Width="30px"></asp:TextBox>分钟
                </td>
            </tr>
            <tr>
                <td></td>
                <td>
                    <asp:CheckBox ID="chkPassHoliday" runat="server" Text="节假日不发送" />
                    <asp:CheckBox ID="chkSendSMS" runat="server" Text="同时发送短信" />
                </td>
            </tr>
            <tr>
                <td></td>
                <td>
                    <asp:Button ID="btnSave" runat="server" CssClass="imgbtn" Text="保 存" OnClick="btnSave_Click" />
                    <asp:Button ID="btnSendNow" runat="server" CssClass="imgbtn" Text="立即发送" OnClick="btnSendNow_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
