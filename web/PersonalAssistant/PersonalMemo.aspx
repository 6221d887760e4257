<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonalMemo.aspx.cs" Inherits="PersonalAssistant_PersonalMemo" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>个人备忘</title>
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        function memoDialog(url) {
            var dlg = createMDIWindow("个人备忘", 600, 460);
            dlg.setURL(url);
            dlg.setMask(true);
            dlg.setCloseHandler(function (d, ret) {
                if (typeof (ret) == "string" && ret != "") {
                    window.location.href = "PersonalMemo.aspx?RetMonth=" + ret.split(":")[1];
                }
            });
            dlg.show();
        }
        function AddNewMemo(date) { memoDialog("../PersonalMemo/AddNewMemo.aspx?SelectedDate=" + date); }
        function ShowDaysMemo(date) { memoDialog("../PersonalMemo/ShowMemo.aspx?SelectedDate=" + date); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:DropDownList ID="dropMonth" runat="server">
                <asp:ListItem Value="1">一月</asp:ListItem>
                <asp:ListItem Value="2">二月</asp:ListItem>
                <asp:ListItem Value="3">三月</asp:ListItem>
                <asp:ListItem Value="4">四月</asp:ListItem>
                <asp:ListItem Value="5">五月</asp:ListItem>
                <asp:ListItem Value="6">六月</asp:ListItem>
                <asp:ListItem Value="7">七月</asp:ListItem>
                <asp:ListItem Value="8">八月</asp:ListItem>
                <asp:ListItem Value="9">九月</asp:ListItem>
                <asp:ListItem Value="10">十月</asp:ListItem>
                <asp:ListItem Value="11">十一月</asp:ListItem>
                <asp:ListItem Value="12">十二月</asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="查  看" OnClick="btnSearch_Click" />
        </div>
        <asp:Calendar ID="cldMemo" runat="server" Width="100%" Height="420px" FirstDayOfWeek="Monday"
            OnDayRender="cldMemo_DayRender" OnVisibleMonthChanged="cldMemo_VisibleMonthChanged"></asp:Calendar>
    </form>
</body>
</html>
