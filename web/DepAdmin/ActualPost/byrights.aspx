<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="byrights.aspx.cs" Inherits="DepAdmin_ActualPost_byrights" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>按权限检索岗位</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
    <script language="javascript" type="text/javascript">
    function cfmaddone(dept, post)
    {
        var msg = "确定要授予岗位\r\n" + dept + "\\" + post + "\r\n【<%= HttpUtility.JavaScriptStringEncode(CurrentRightName) %>】吗？";
        return confirm(msg);
    }
    function cfmremoveone(dept, post)
    {
        var msg = "确定要收回岗位\r\n" + dept + "\\" + post + "\r\n【<%= HttpUtility.JavaScriptStringEncode(CurrentRightName) %>】吗？";
        return confirm(msg);
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <div style="float: left; padding-left: 5px;"><%= HttpUtility.HtmlEncode(deptName) %></div>
            <div style="float: right; padding-right: 5px;">
                <asp:Button ID="btnReturn" runat="server" Text="返  回" CssClass="ButtonCssTop" OnClick="btnReturn_Click" />
            </div>
        </div>
        <div style="clear: both; padding: 5px;">
            权限：<asp:DropDownList ID="ddlRights" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRights_SelectedIndexChanged"></asp:DropDownList>
            <asp:Button ID="btnAction" runat="server" Text="请先选择权限" Enabled="false" CssClass="imgbtn" OnClick="btnAction_Click" />
        </div>
        <asp:GridView ID="CtrlGrid" runat="server" Width="100%" AllowPaging="True" AutoGenerateColumns="False" PageSize="14" HorizontalAlign="Center"
            BackColor="#C5C5C5" BorderWidth="0px" CellPadding="4" CellSpacing="1" BorderStyle="None"
            OnRowCommand="CtrlGrid_RowCommand" OnPageIndexChanging="CtrlGrid_PageIndexChanging" OnRowDataBound="CtrlGrid_RowDataBound">
            <EmptyDataTemplate>
                <span style="color: #ff3333">暂无岗位</span>
            </EmptyDataTemplate>
                <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                <RowStyle BackColor="White" HorizontalAlign="Center" />
                <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
            <Columns>
                <asp:BoundField DataField="postname" HeaderText="岗位名称"><ItemStyle Width="15%" /></asp:BoundField>
                <asp:TemplateField HeaderText="所属机构"><ItemTemplate><asp:Label ID="lbDept" runat="server"></asp:Label></ItemTemplate><ItemStyle Width="30%" /></asp:TemplateField>
                <asp:TemplateField HeaderText="用户"><ItemTemplate><asp:Label ID="lbUsers" runat="server"></asp:Label></ItemTemplate><ItemStyle Width="50%" /></asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkbtnAdd" runat="server" Visible="false" CommandName="AddRight">授予</asp:LinkButton>
                        <asp:LinkButton ID="lnkbtnRemove" runat="server" Visible="false" CommandName="RemoveRight">收回</asp:LinkButton>
                    </ItemTemplate>
                    <ItemStyle Width="5%" />
                </asp:TemplateField>
            </Columns>
                <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast" NextPageText="下一页" PreviousPageText="上一页" />
                <EmptyDataRowStyle HorizontalAlign="Center" />
        </asp:GridView>
    </form>
</body>
</html>
