<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ModifyOrder.aspx.cs" Inherits="DepAdmin_ActualPost_ModifyOrder" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>调整岗位顺序</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%">
            <tr>
                <td><asp:Label ID="lblNavigate" runat="server"></asp:Label></td>
                <td align="right"><asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="ButtonCssTop" OnClick="btnReturn_Click" /></td>
            </tr>
        </table>
        <asp:GridView ID="CtrlGrid" runat="server" Width="96%" AutoGenerateColumns="False" DataKeyNames="OID" BackColor="#C5C5C5" BorderWidth="0px" CellPadding="3" CellSpacing="1" BorderStyle="None"
            OnRowCommand="CtrlGrid_RowCommand" OnRowCreated="CtrlGrid_RowCreated">
                <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                <RowStyle BackColor="White" HorizontalAlign="Center" />
                <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
            <Columns>
                <asp:BoundField DataField="CODE" HeaderText="岗位编码" />
                <asp:BoundField DataField="NAME" HeaderText="岗位名称" />
                <asp:BoundField DataField="ORDERID" HeaderText="排列顺序" />
                <asp:TemplateField>
                    <HeaderTemplate><asp:LinkButton ID="btnSortAll" runat="server" OnClick="btnSortAll_Click">整排序</asp:LinkButton></HeaderTemplate>
                    <ItemTemplate>
                        <asp:ImageButton ID="btnUp" runat="server" CommandName="UP" ImageUrl="~/Images/arrowup.gif" />
                        <asp:ImageButton ID="btnDown" runat="server" CommandName="DOWN" ImageUrl="~/Images/arrowdown.gif" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
