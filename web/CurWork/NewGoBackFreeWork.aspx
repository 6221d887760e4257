<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NewGoBackFreeWork.aspx.cs" Inherits="CurWork_NewGoBackFreeWork" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>工作项退回</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    // Tells the user where the work went and closes the dialog (the submit frame around it when inside one) with a result.
    function ShowMessage(msg) {
        alert(msg);
        var w = "<%= insbfrm %>" == "1" ? parent : window;
        w.returnValue = 1;
        w.close();
    }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <input id="hdfcnttitle" type="hidden" value="%E5%B7%A5%E4%BD%9C%E9%A1%B9%E9%80%80%E5%9B%9E" />
    <asp:GridView ID="CtrlGrid" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" OnRowDataBound="CtrlGrid_RowDataBound">
        <Columns>
            <asp:BoundField DataField="ActivityName" HeaderText="环节" />
            <asp:TemplateField HeaderText="处理人">
                <ItemTemplate><asp:Label ID="lblPersonUser" runat="server"></asp:Label></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="岗位">
                <ItemTemplate><asp:Label ID="lblPersonDept" runat="server"></asp:Label>\<asp:Label ID="lblPersonPost" runat="server"></asp:Label></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="退回">
                <ItemTemplate><asp:CheckBox ID="ckbs" runat="server" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <div style="padding: 5px;">
        <asp:CheckBox ID="cbSMC" runat="server" Text="发送手机短信提醒" />
        <asp:CheckBox ID="chkSendEmail" runat="server" Text="发送Email提醒" />
        <asp:ImageButton ID="btnBack" runat="server" ImageUrl="~/Images/CurWork/退回.gif" ToolTip="退回" AlternateText="退回" OnClick="btnBack_Click" />
        <asp:Label ID="TipInfo" runat="server" ForeColor="Red"></asp:Label>
    </div>
    </form>
</body>
</html>
