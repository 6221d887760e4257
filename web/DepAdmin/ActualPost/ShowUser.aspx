<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowUser.aspx.cs" Inherits="ActualPost_ShowUser" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>岗位用户</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
    <script language="javascript" type="text/javascript" src="../../JS/GridControl.js"></script>
    <script language="javascript" type="text/javascript" src="../../Js/ModalDialog.js"></script>
    <script language="javascript" type="text/javascript">
    // The post's new users are chosen in a dialog; the list shows them when it closes.
    function AddUser_onclick(postOID)
    {
        var dlg = createMDIWindow("新添用户", 600, 500);
        dlg.setURL('../../WorkGroupManage/Post/AddUser/Index.aspx?PostOID=' + postOID);
        dlg.setCloseHandler(function () { window.location.href = window.location.href; });
        dlg.show();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%">
            <tr>
                <td>
                    岗位【<%= HttpUtility.HtmlEncode(postName) %>】(共<%= userCount %>位用户)
                </td>
                <td align="right" style="height: 24px">
                    <input id="btnAdd" class="ButtonCss" type="button" value="新添用户" onclick="javascript:AddUser_onclick(<%= PostOID %>)" />
                    <asp:Button ID="btnDelete" runat="server" Text="删除用户" CssClass="ButtonCss" OnClientClick="javascript:return CheckNo();" OnClick="btnDelete_Click" />
                    <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="ButtonCss" OnClick="btnReturn_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="CtrlGrid" runat="server" Width="96%" AllowPaging="False" AutoGenerateColumns="False" AllowSorting="True" PageSize="15"
            DataKeyNames="USEROID,POSTOID" BackColor="#C5C5C5" BorderWidth="0px" CellPadding="3" CellSpacing="1" BorderStyle="None"
            OnRowCommand="CtrlGrid_RowCommand" OnRowCreated="CtrlGrid_RowCreated" OnRowDataBound="CtrlGrid_RowDataBound" OnRowDeleting="CtrlGrid_RowDeleting">
            <EmptyDataTemplate>
                <span style="color: #ff3333">暂无用户</span>
            </EmptyDataTemplate>
                <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                <RowStyle BackColor="White" HorizontalAlign="Center" />
                <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
            <Columns>
                <asp:TemplateField HeaderText='<input name="chkAll" type="checkbox" id="chkAll" onclick="CheckAll()" value="checkbox">'>
                    <ItemTemplate><asp:CheckBox ID="CheckBox_Sel" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="loginId" HeaderText="登录ID" />
                <asp:BoundField DataField="Namecn" HeaderText="用户中文名" />
                <asp:TemplateField HeaderText="所属部门">
                    <ItemTemplate><asp:Label ID="Label1" runat="server" ToolTip='<%# GetFullDepOrWorkGroup(long.Parse(Eval("departmentOid").ToString())) %>' Text='<%# GetFullDepOrWorkGroup(long.Parse(Eval("departmentOid").ToString())) %>'></asp:Label></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="用户优先级">
                    <HeaderTemplate><asp:LinkButton ID="btnSortAll" runat="server" Font-Underline="true" ToolTip="点击初始化用户优先级" OnClick="btnSortAll_Click">用户优先级</asp:LinkButton></HeaderTemplate>
                    <ItemTemplate>
                        <asp:ImageButton ID="btnUp" runat="server" CommandName="UP" ImageUrl="~/Images/arrowup.gif" />
                        <asp:ImageButton ID="btnDown" runat="server" CommandName="DOWN" ImageUrl="~/Images/arrowdown.gif" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="删除">
                    <ItemTemplate><asp:ImageButton ID="ImageButton1" runat="server" CausesValidation="False" CommandName="Delete" ImageUrl="~/Images/delet.gif" OnClientClick="javascript:return confirm('您确认要删除吗?');" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
                <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast" NextPageText="下一页" PreviousPageText="上一页" />
                <EmptyDataRowStyle HorizontalAlign="Center" />
        </asp:GridView>
    </form>
</body>
</html>
