<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ModifyOrder.aspx.cs" Inherits="DepManage_ModifyOrder" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>无标题页</title>
    <link href="../../CSS/Main.css" rel="stylesheet" type="text/css" />
    <script language="javascript" type="text/javascript" src="../../JS/GridControl.js"></script>
    <script language="javascript">
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%">
            <tr>
                <td>
                    <asp:Label ID="lblNavigate" runat="server" Text="机构管理" Width="90%"></asp:Label></td>
                <td align="right">
                   
                    <asp:Button ID="btnReturn" runat="server" CssClass="ButtonCssTop" Text="返 　回" OnClick="btnReturn_Click" /></td>
            </tr>
            <tr>
                <td colspan="2">
                    <asp:GridView ID="CtrlGrid" runat="server" AllowSorting="True" AutoGenerateColumns="False"
                        BackColor="#C5C5C5" BorderWidth="0px" CellPadding="3" CellSpacing="1" CssClass="margin-5"
                        DataKeyNames="OID" Width="96%" OnRowCommand="CtrlGrid_RowCommand" OnRowCreated="CtrlGrid_RowCreated"
                        OnRowDataBound="CtrlGrid_RowDataBound">
                        <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                        <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                        <RowStyle BackColor="White" HorizontalAlign="Center" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                        <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
                        <Columns>
                            <asp:BoundField DataField="SHORTNAME" HeaderText="部门名称" />
                            <asp:BoundField DataField="CODE" HeaderText="部门编号" />
                            <asp:BoundField DataField="TYPE" HeaderText="部门类型" />
                            <asp:BoundField DataField="ZIP" HeaderText="邮编" />
                            <asp:BoundField DataField="ORDERID" HeaderText="排列顺序" />
                            <asp:TemplateField HeaderText="调整顺序">
                                <ItemTemplate>
                                    <asp:ImageButton ID="btnUp" runat="server" CommandName="UP" ImageUrl="~/Images/arrowup.gif" />&nbsp;
                                    <asp:ImageButton ID="btnDown" runat="server" CommandName="DOWN" ImageUrl="~/Images/arrowdown.gif" />
                                </ItemTemplate>
                                <HeaderTemplate>
                                    <asp:LinkButton ID="btnSortAll" runat="server" OnClick="btnSortAll_Click">初始化排序</asp:LinkButton>
                                </HeaderTemplate>
                            </asp:TemplateField>
                        </Columns>
                        <SelectedRowStyle BackColor="#D3CECE" />
                    </asp:GridView>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
