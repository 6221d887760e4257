<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WorkSearch.aspx.cs" Inherits="CurWork_WorkSearch" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>工作检索</title>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
    <script language="javascript" type="text/javascript">
    function refreshme()
    {
        document.getElementById("btnSearch").click();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" id="hidReason" runat="server" />
    <table>
        <tr class="TableRow">
            <td>
                <asp:TextBox ID="txtSubject" runat="server" CssClass="TEXT" Width="35%" MaxLength="40" autocomplete="off" onblur="return CheckTextValue(this)"></asp:TextBox>
                <asp:RadioButtonList ID="rblState" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Selected="True" Value="all">全部</asp:ListItem>
                    <asp:ListItem Value="Running">运行中</asp:ListItem>
                    <asp:ListItem Value="Suspended">已暂停</asp:ListItem>
                    <asp:ListItem Value="Completed">已结束</asp:ListItem>
                    <asp:ListItem Value="Canceled">被中止</asp:ListItem>
                </asp:RadioButtonList>
                &nbsp&nbsp;
                <asp:Button ID="btnSearch" runat="server" Text=" 查 询 " CssClass="ButtonCss" OnClick="btnSearch_Click" />                
                &nbsp&nbsp;<asp:LinkButton ID="lkbSearch" runat="server" CommandArgument="1" OnClick="lkbSearch_Click">高级检索</asp:LinkButton>
            </td>
        </tr>
        <% if (stype == "1") { %>
        
        <tr class="TableRow">
            <td align="right" style="width: 8%">
                参与状态
            </td>
            <td style="width: 52%">
                <asp:RadioButtonList ID="rblStarteOnly" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Selected="True" Value="0">全部</asp:ListItem>
                    <asp:ListItem Value="1">由我发起</asp:ListItem>
                    <asp:ListItem Value="2">被委托办理</asp:ListItem>
                </asp:RadioButtonList>&nbsp;&nbsp;&nbsp;&nbsp;工作紧急程度：
                <asp:DropDownList ID="ddlWorkImportance" runat="server" Font-Size="9pt">
                    <asp:ListItem Value="-1" Selected="True">全部</asp:ListItem>
                    <asp:ListItem Value="0">一般</asp:ListItem>
                    <asp:ListItem Value="1">紧急</asp:ListItem>
                    <asp:ListItem Value="2">非常紧急</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>        
        <tr class="TableRow">
            <td align="right" style="width: 8%">
                岗位
            </td>
            <td colspan="3">
                <asp:RadioButtonList ID="rblPost" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                </asp:RadioButtonList>&nbsp;&nbsp;&nbsp;&nbsp;业务类别
                <asp:DropDownList ID="ddlDeptCatalog" runat="server">
                </asp:DropDownList>
            </td>
        </tr>
        <tr class="TableRow">
            <td align="right" style="width: 8%">
                发起时间
            </td>
            <td colspan="3">
                从&nbsp;<asp:TextBox ID="txtStartTime" runat="server" Width="100px" CssClass="TEXT" onkeydown="return false;" onblur="CheckDateByText(this)" onClick="ShowDateControl(this);"></asp:TextBox>&nbsp;
                至&nbsp;<asp:TextBox ID="txtEndTime" runat="server" Width="100px" CssClass="TEXT" onkeydown="return false;" onblur="CheckDateByText(this)" onClick="ShowDateControl(this);"></asp:TextBox>
            </td>
        </tr>
        <% } %>
    </table>
    <asp:GridView ID="CtrlGrid" runat="server" Width="98%" AutoGenerateColumns="False" CssClass="GVBody space-4"
        BorderWidth="0px" CellPadding="3" CellSpacing="1" AllowSorting="True"
        DataKeyNames="ProcessOID,CurAssignState,Canceledreason,InitiatorOID,SuspendString" BorderStyle="None"
        OnRowDataBound="CtrlGrid_RowDataBound" OnRowCommand="CtrlGrid_RowCommand">
        <EmptyDataTemplate>
            <span class="GVEmptyTemplate">暂无工作</span>
        </EmptyDataTemplate>
        <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
        <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
        <RowStyle CssClass="GVRow" HorizontalAlign="Center" VerticalAlign="Middle" Height="20px" />
        <PagerStyle BackColor="#EBF3FF" BorderColor="White" ForeColor="#003399" HorizontalAlign="Center" />
        <HeaderStyle CssClass="GVHeader" HorizontalAlign="Center" Font-Size="9pt" />
        <Columns>
            <asp:TemplateField HeaderText="业务性质" Visible="False">
                <ItemTemplate>
                    <asp:Label ID="labXZ" runat="server" ToolTip='<%# Bind("TagUser") %>' Text='<%# Eval("BizCharacter") %>'></asp:Label>
                </ItemTemplate>
                <ItemStyle Width="8%" />
            </asp:TemplateField>
            <asp:BoundField DataField="SecrecyLevel" HeaderText="密" HtmlEncode="False">
                <ItemStyle Width="4%" />
            </asp:BoundField>
            <asp:TemplateField HeaderText="主题">
                <ItemTemplate>
                    <asp:HyperLink ID="hlSubject" runat="server"></asp:HyperLink>
                    <asp:Label ID="labSubject" runat="server" Visible="False" Text='<%# Bind("Subject") %>'></asp:Label>
                </ItemTemplate>
                <ItemStyle Width="27%" HorizontalAlign="Left" Wrap="False" />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="发起人">
                <ItemTemplate>
                    <asp:Label ID="Label2" runat="server" ToolTip='<%# Bind("InitiatorDept") %>' Text='<%# Bind("Initiator") %>'></asp:Label>
                </ItemTemplate>
                <ItemStyle Width="6%" Wrap="False" />
            </asp:TemplateField>
            <asp:BoundField DataField="StartTime" HeaderText="发起时间" DataFormatString="{0:yy-MM-dd HH:mm}" HtmlEncode="False">
                <ItemStyle Width="12%" />
            </asp:BoundField>
            <asp:TemplateField HeaderText="结束人">
                <ItemTemplate>
                    <asp:Label ID="Label22" runat="server" ToolTip='<%# Bind("EnderDept") %>' Text='<%# Bind("Ender") %>'></asp:Label>
                </ItemTemplate>
                <ItemStyle Width="6%" Wrap="False" />
            </asp:TemplateField>
            <asp:BoundField DataField="EndTime" HeaderText="结束时间" DataFormatString="{0:yy-MM-dd HH:mm}" HtmlEncode="False">
                <ItemStyle Width="12%" />
            </asp:BoundField>
            <asp:TemplateField HeaderText="状态">
                <ItemTemplate>
                    <asp:Label ID="labState" runat="server" Text='<%# Bind("state") %>'></asp:Label>
                </ItemTemplate>
                <ItemStyle Width="9%" />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="操作" ShowHeader="False">
                <ItemTemplate>
                    <asp:LinkButton ID="lnkbtnCancel" runat="server" Visible="False" CausesValidation="False" CommandName="CancelProc" CommandArgument='<%# Eval("ProcessOID") %>' Text="中止"></asp:LinkButton>
                    <asp:LinkButton ID="lnkbtnSuspend" runat="server" Visible="False" CausesValidation="False" CommandName="SuspendProc" CommandArgument='<%# Eval("ProcessOID") %>' Text="暂停"></asp:LinkButton>
                </ItemTemplate>
                <ItemStyle Width="10%" HorizontalAlign="Left" />
            </asp:TemplateField>
        </Columns>
        <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" CssClass="GVEmptyRow" />
    </asp:GridView>
        <div id="CustomPager" runat="server" class="pager">
            <asp:Label ID="lblPageNavigate" runat="server" Text="第0页 / 共0页" Width="240px"></asp:Label>
            <asp:ImageButton ID="btnFirstPage" runat="server" CommandArgument="first" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />&nbsp;
            <asp:ImageButton ID="btnPriorPage" runat="server" CommandArgument="previous" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />&nbsp;
            <asp:ImageButton ID="btnNextPage" runat="server" CommandArgument="next" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />&nbsp;
            <asp:ImageButton ID="btnLastPage" runat="server" CommandArgument="last" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />&nbsp;跳转到第
            <input id="txtGoToPage" runat="server" class="TEXT" style="width: 20px" type="text" onkeypress="onlynumber()" />&nbsp;页&nbsp;
            <asp:ImageButton ID="btnGotoPage" runat="server" CommandArgument="Goto" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
            <input type="hidden" id="hidPageCount" runat="server" style="width: 10px" />
            <input type="hidden" id="hidPageNumber" runat="server" style="width: 10px" />
        </div>
    </form>
</body>
<script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
</script>
</html>
