<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="Archives_Main" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>归档检索</title>
    <script type="text/javascript" src="../Js/Pager.js"></script>
    <script type="text/javascript" src="../Js/Common/Include_Script0.js"></script>
    <script type="text/javascript" src="Main.js"></script>
</head>
<body scroll="auto">
    <form id="form1" runat="server">
        <div class="BorderDiv">
            <div class="TableTitle">
                <p>档案所在部门：<asp:Label ID="lblDepName" runat="server" Text="Label" Font-Bold="true"></asp:Label>
                </p>
            </div>
        </div>
        <asp:Label ID="lblTips" runat="server" Text="请先选择一个部门，查看其下的归档信息" ForeColor="Red" Visible="false"></asp:Label>
        <asp:HiddenField ID="hidisIncustom" runat="server" />
        <div id="CheckRight" runat="server">
            <p>
                档案名称：<asp:TextBox ID="txtName" runat="server" Width="200px" CssClass="TEXT"></asp:TextBox>
                <asp:Label ID="lblDepBizPlan" runat="server" Text="业务分类："></asp:Label><asp:DropDownList ID="drpBizPlan" runat="server"></asp:DropDownList>
            </p>
            <p>
                归档用户：<asp:TextBox ID="txtUserName" runat="server" CssClass="TEXT" Width="60px"></asp:TextBox>
                归档时间：从&nbsp;<asp:TextBox ID="txtStartDate" runat="server" CssClass="TEXT" onblur="CheckDateByText(this)" onclick="ShowDateControl(this);" Width="80px"></asp:TextBox>&nbsp;
                到
                <asp:TextBox ID="txtEndDate" runat="server" CssClass="TEXT" onblur="CheckDateByText(this)" onclick="ShowDateControl(this);" Width="80px"></asp:TextBox>&nbsp;&nbsp;
                附件名称：<asp:TextBox ID="txtAttach" runat="server" CssClass="TEXT"></asp:TextBox>
                &nbsp;
                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="搜　索" OnClick="btnQuery_Click" />
            </p>
            <asp:GridView ID="CtrlGrid" runat="server" CssClass="GVBody" Width="98%" AllowSorting="true" CellSpacing="1" CellPadding="3"
                BorderWidth="0px" AutoGenerateColumns="false" PageSize="15" OnRowDataBound="CtrlGrid_RowDataBound">
                <AlternatingRowStyle CssClass="GVAlertRow" Wrap="true" />
                <RowStyle CssClass="GVRow" HorizontalAlign="Center" VerticalAlign="Middle" Height="20px" />
                <HeaderStyle CssClass="GVHeader" HorizontalAlign="Center" />
                <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" CssClass="GVEmptyRow" />
                <EmptyDataTemplate>
                    <span class="GVEmptyTemplate">暂无满足条件的档案</span>
                </EmptyDataTemplate>
                <Columns>
                    <asp:TemplateField HeaderText="档案名称">
                        <ItemStyle HorizontalAlign="Left" Wrap="false" />
                        <ItemTemplate>
                            <asp:HyperLink ID="hySecreter" runat="server" Visible="false"></asp:HyperLink>
                            <asp:Label ID="lblSecret" runat="server" Text="" Visible="false"></asp:Label>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="归档用户">
                        <HeaderStyle Width="10%" />
                        <ItemStyle HorizontalAlign="Center" />
                        <ItemTemplate>
                            <asp:Label ID="lbluser" runat="server" Text=""></asp:Label>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="ARCHIVESTIME" HeaderText="归档时间" DataFormatString="{0:yy-MM-dd HH:mm}" HtmlEncode="false" />
                    <asp:TemplateField HeaderText="档案所在部门">
                        <ItemTemplate>
                            <asp:Label ID="lblDep" runat="server" Text=""></asp:Label>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="操作" ShowHeader="false">
                        <ItemStyle Width="8%" HorizontalAlign="Left" />
                        <ItemTemplate>
                            <asp:HyperLink ID="lnkDLTrace" runat="server">审批单</asp:HyperLink>
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <div id="CustomPager" runat="server" class="pager">
                <asp:Label ID="lblPageNavigate" runat="server" Text="第0页 / 共0页" Width="240px"></asp:Label>
                <asp:ImageButton ID="btnFirstPage" runat="server" CommandArgument="first" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />&nbsp;
                <asp:ImageButton ID="btnPriorPage" runat="server" CommandArgument="previous" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />&nbsp;
                <asp:ImageButton ID="btnNextPage" runat="server" CommandArgument="next" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />&nbsp;
                <asp:ImageButton ID="btnLastPage" runat="server" CommandArgument="last" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />&nbsp;跳转到第
                <input id="txtGoToPage" runat="server" class="TEXT" style="width: 20px" type="text" onkeypress="onlynumber()" />&nbsp;页&nbsp;
                <asp:ImageButton ID="btnGotoPage" runat="server" CommandArgument="Goto" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
                <input id="hidPageCount" runat="server" type="hidden" style="width: 10px" />
                <input id="hidPageNumber" runat="server" type="hidden" style="width: 10px" />
            </div>
        </div>
        <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
        </script>
    </form>
</body>
</html>
