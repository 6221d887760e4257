<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="UserManage_UserPost_Main" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>用户岗位</title>
    <link href="../../../Css/Main.css" type="text/css" rel="stylesheet" />
    <script language="javascript" type="text/javascript" src="../../../JS/GridControl.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%">
            <tr>
                <td><asp:Label ID="lblNavigate" runat="server"></asp:Label></td>
                <td align="right">
                    <asp:Button ID="btnAdd" runat="server" Text="添加岗位" CssClass="ButtonCssTop" OnClick="btnAdd_Click" />
                    <asp:Button ID="btnDelete" runat="server" Text="删除岗位" CssClass="ButtonCssTop" OnClientClick="javascript:return CheckNo();" OnClick="btnDelete_Click" />
                    <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="ButtonCssTop" OnClick="btnReturn_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="CtrlGrid" runat="server" Width="96%" AllowPaging="True" PageSize="14" AutoGenerateColumns="False" DataKeyNames="USEROID,POSTOID"
            BackColor="#C5C5C5" BorderWidth="0px" CellPadding="3" CellSpacing="1" BorderStyle="None"
            OnRowDeleting="CtrlGrid_RowDeleting" OnPageIndexChanging="CtrlGrid_PageIndexChanging" OnRowDataBound="CtrlGrid_RowDataBound"
            OnRowCreated="CtrlGrid_RowCreated" OnRowCommand="CtrlGrid_RowCommand">
            <EmptyDataTemplate>
                <span style="color: #ff3333">暂无岗位</span>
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
                <asp:BoundField DataField="POSTNAME" HeaderText="岗位名称" />
                <asp:TemplateField HeaderText="所属部门">
                    <ItemTemplate><%# GetFullDepOrWorkGroup(long.Parse(Eval("DEPARTMENTOID").ToString())) %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="权限">
                    <ItemTemplate><%# GetPostRights(long.Parse(Eval("POSTOID").ToString())) %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <HeaderTemplate><asp:LinkButton ID="btnSortAll" runat="server" OnClick="btnSortAll_Click">岗位优先级</asp:LinkButton></HeaderTemplate>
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
        </asp:GridView>
    </form>
</body>
</html>
