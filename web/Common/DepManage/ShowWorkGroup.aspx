<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowWorkGroup.aspx.cs" Inherits="DepManage_ShowWorkGroup" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>业务规划业务信息</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td>
                    <asp:Label ID="lblNavigate" runat="server" Text="机构管理" Width="90%"></asp:Label></td>
                <td align="right">
                    <asp:Button ID="btnReturn" runat="server" CssClass="ButtonCssTop" Text="返 　回" OnClick="btnReturn_Click" /></td>
            </tr>
            <tr>
                <td colspan="2" align="center">
                    <asp:GridView ID="CtrlGrid" runat="server" AllowSorting="True" AutoGenerateColumns="False"
                        BackColor="#C5C5C5" BorderWidth="0px" CellPadding="3" CellSpacing="1" CssClass="margin-5"
                        DataKeyNames="OID" Width="96%" AllowPaging="True" PageSize="15"
                        OnPageIndexChanging="CtrlGrid_PageIndexChanging" OnRowDataBound="CtrlGrid_RowDataBound">
                        <EmptyDataTemplate>
                            <span style="color: #ff3333">
                            该机构下暂无工作组 </span>
                        </EmptyDataTemplate>
                        <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                        <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                        <RowStyle BackColor="White" HorizontalAlign="Center" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                        <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" />
                        <Columns>
                            <asp:BoundField DataField="CODE" HeaderText="工作组编号" />
                            <asp:BoundField DataField="SHORTNAME" HeaderText="工作组名称" />
                            <asp:BoundField DataField="DEPNAME" HeaderText="所在机构" />
                            <asp:BoundField DataField="MEMO" HeaderText="工作组描述" />
                        </Columns>
                        <SelectedRowStyle BackColor="#FF8080" />
                        <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast"
                            NextPageText="下一页" PreviousPageText="上一页" />
                    </asp:GridView>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
