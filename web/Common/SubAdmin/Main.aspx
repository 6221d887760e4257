<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="DepAdmin_SubAdmin_Main" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>部门管理员</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function onaddadminpost(depName) {
            return confirm("为 " + depName + " 添加管理员岗位吗?");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="CtrlGrid" runat="server" Width="98%" AutoGenerateColumns="False" BackColor="#C5C5C5" BorderWidth="0px"
            CellPadding="3" CellSpacing="1" CssClass="space-6" OnRowDataBound="CtrlGrid_RowDataBound" OnRowCommand="CtrlGrid_RowCommand">
            <EmptyDataTemplate>
                <span style="color: #ff3333">暂无部门</span>
            </EmptyDataTemplate>
            <Columns>
                <asp:BoundField DataField="shortname" HeaderText="部门名称" />
                <asp:TemplateField HeaderText="管理员岗位">
                    <ItemTemplate>
                        <asp:HyperLink ID="hyEditPost" runat="server"></asp:HyperLink>
                        <asp:Label ID="lblNoPost" runat="server" Visible="False" Text="尚未设置"></asp:Label>
                        <asp:LinkButton ID="lkAddAdmin" runat="server" Visible="False" CommandName="AddDepAdmin" CommandArgument='<%# Eval("DepOId") %>'>添加管理员岗位</asp:LinkButton>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="管理员">
                    <ItemTemplate>
                        <asp:Label ID="lblAdmin" runat="server"></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
            <RowStyle BackColor="White" HorizontalAlign="Center" />
            <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
        </asp:GridView>
    </form>
</body>
</html>
