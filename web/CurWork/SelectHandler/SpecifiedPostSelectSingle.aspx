<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SpecifiedPostSelectSingle.aspx.cs" Inherits="CurWork_SelectHandler_SpecifiedPostSelectSingle" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>选择下一步处理人</title>
    <link href="../../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    function coverdoc() {
    }
    // Shown after the work was submitted: closes the dialog with a result.
    function ShowMessage(msg) {
        alert(msg.replace(/\\n/g, "\n"));
        window.returnValue = 1;
        window.close();
    }
    // Chosen for a branch of the parallel dialog (Index given): the choice ("post:user:name|...") goes back to it.
    function ReturnValue(v) {
        window.returnValue = v;
        window.close();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table width="100%" cellpadding="3" cellspacing="1" class="inputTB">
        <tr class="inputRow" style="display: <%= actDisplay %>;">
            <td class="inputTDLabel" style="width: 20%">下一环节：</td>
            <td class="inputTDCtrl"><asp:HyperLink ID="hlActivityName" runat="server" /></td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabel">办理时限：</td>
            <td class="inputTDCtrl">
                <asp:TextBox ID="txtLimitDate" runat="server" Width="90px" />
                <asp:TextBox ID="txtLimitHour" runat="server" Width="24px" /><asp:Label ID="lbLimitHour" runat="server" Text="时" />
                <asp:TextBox ID="txtLimitMinute" runat="server" Width="24px" /><asp:Label ID="lbLimitMinute" runat="server" Text="分" />
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabel"></td>
            <td class="inputTDCtrl">
                <asp:CheckBox ID="cbSMC" runat="server" Text="发送手机短信提醒" />
                <asp:CheckBox ID="chkSendEmail" runat="server" Text="发送Email提醒" />
                <asp:Button ID="btnSelOnJobUsers" runat="server" Text="选中全部用户" CssClass="imgbtn" OnClick="btnSelOnJobUsers_Click" />
            </td>
        </tr>
    </table>
    <asp:GridView ID="CtrlGrid" runat="server" AutoGenerateColumns="False" CssClass="GVBody" BorderWidth="0px" CellPadding="3" CellSpacing="1"
        Width="100%" OnRowDataBound="CtrlGrid_RowDataBound">
        <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
        <AlternatingRowStyle CssClass="GVAlertRow" />
        <HeaderStyle CssClass="GVHeader" HorizontalAlign="Center" />
        <EmptyDataTemplate><span class="GVEmptyTemplate">没有可选的岗位</span></EmptyDataTemplate>
        <Columns>
            <asp:TemplateField HeaderText="部门">
                <ItemTemplate><%# GetDeptUpByPost((long)Container.DataItem) %></ItemTemplate>
                <ItemStyle Width="30%" />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="岗位">
                <ItemTemplate><%# GetPostNameByOID((long)Container.DataItem) %></ItemTemplate>
                <ItemStyle Width="20%" />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="用户">
                <ItemTemplate>
                    <asp:CheckBoxList ID="cbluser" runat="server" Visible="false" RepeatDirection="Horizontal" />
                </ItemTemplate>
                <ItemStyle Width="50%" HorizontalAlign="Left" />
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <div style="text-align: center;">
        <asp:ImageButton ID="btnSubmit" runat="server" ImageUrl="~/Images/CurWork/提交.gif" ToolTip="提交" AlternateText="提交" OnClientClick="coverdoc()" OnClick="btnSubmit_Click" />
        <asp:ImageButton ID="btnClose" runat="server" ImageUrl="~/Images/CurWork/关闭2.gif" ToolTip="关闭" AlternateText="关闭" OnClientClick="window.close();" /><br />
        <asp:Label ID="TipInfo" runat="server" ForeColor="Red" />
    </div>
    </form>
</body>
</html>
