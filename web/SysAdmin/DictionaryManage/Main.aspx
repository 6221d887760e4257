<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="DictionaryManage_Main" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>系统码表管理</title>
    <link href="../../CSS/Main.css" rel="stylesheet" type="text/css" />
    <script language="javascript" type="text/javascript">
    function onmodevalts()
    {
        if ('<%= evalTotalScore %>'==document.all.ddlEvalTS.value)
        {
            alert('目前已是 <%= evalTotalScore %>分制。');
            return false;
        }
        if (!confirm('确定要由 <%= evalTotalScore %>分制 改为 '+document.all.ddlEvalTS.value+'分制 吗？\r\n请确保没有其他用户已登录，并谨慎更改。'))
            return false;
        return true;
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" border="0" cellpadding="2" cellspacing="0">
            <tr>
                <td class="PageTitle"><asp:Label ID="Label1" runat="server" Text="系统码表管理" Width="28%"></asp:Label></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblNavigate" runat="server" Text="码表管理" Width="90%"></asp:Label></td>
            </tr>
            <tr>
                <td class="TipText">
                    <%= tipstring %>
                    <asp:Label ID="lbEvalTS" runat="server" Text="评分总分为：" Visible="False"></asp:Label><asp:DropDownList ID="ddlEvalTS" runat="server" Visible="False">
                        <asp:ListItem Value="100">100分制</asp:ListItem>
                        <asp:ListItem Value="10">10分制</asp:ListItem>
                        <asp:ListItem Value="1">1分制</asp:ListItem>
                    </asp:DropDownList>
                    <asp:Button ID="btnEvalTS" runat="server" Text="修 改" CssClass="ButtonCss" Visible="False" OnClientClick="return onmodevalts()" OnClick="btnEvalTS_Click" />
                </td>
            </tr>
            <tr>
                <td valign="top" align="center">
                    <asp:GridView ID="CtrlGrid" runat="server" Width="96%" AllowSorting="True" CellSpacing="1" CellPadding="2" BorderWidth="0px"
                        BackColor="#C5C5C5" AutoGenerateColumns="False" AllowPaging="True" ShowFooter="True" PageSize="20"
                        OnRowCancelingEdit="CtrlGrid_RowCancelingEdit" OnRowEditing="CtrlGrid_RowEditing" OnRowDataBound="CtrlGrid_RowDataBound"
                        OnRowDeleting="CtrlGrid_RowDeleting" OnRowUpdating="CtrlGrid_RowUpdating" OnPageIndexChanging="CtrlGrid_PageIndexChanging"
                        OnSorting="CtrlGrid_Sorting">
                        <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                        <FooterStyle BackColor="#E7E7E7" Font-Bold="False" HorizontalAlign="Center" />
                        <RowStyle BackColor="White" HorizontalAlign="Center" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                        <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" HorizontalAlign="Center" CssClass="GVHeader" />
                        <EditRowStyle HorizontalAlign="Center" />
                        <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast" NextPageText="下一页" PreviousPageText="上一页" />
                    </asp:GridView>
                    <asp:Label ID="TipInfo" runat="server" ForeColor="Red" Width="90%"></asp:Label>
                    <asp:Button ID="btnAdd" runat="server" Text="添加" Width="0px" OnClick="btnAdd_Click" />
                    <asp:Button ID="btnClear" runat="server" Text="清空" Width="0px" OnClick="btnClear_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
