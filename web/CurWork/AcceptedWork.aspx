<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CurWork_AcceptedWork.aspx.cs" Inherits="CurWork_AcceptedWork" %>


<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>在办工作</title>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script language="javascript" type="text/javascript">
    checkLogin();
    </script>
    <script language="javascript" type="text/javascript">
    function AssignWork(AssignOID) {
        <% if (NewAssistant.newui)
        { %>
            var ret = wkcomm_showwkui(AssignOID, 'wkitem', <%=global::NewAssistant.n_viewWorkInDialog %>, <%=global::NewAssistant.n_isInECOS %>);
            if (ret != null)
                refreshme();
            <% }else{ %>
        window.open("AssignWork.aspx?AssignOID=" + AssignOID, null, "resizable:no;help:no;status:yes;dialogWidth:700px;dialogHeight:460px;");
        <% } %>
    }
        
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table border="0" cellpadding="0" cellspacing="0" width="98%">
        <tr  >
            <td class="sbg1">
                &nbsp;&nbsp;按 <span class="sbgtxt"> 主题关键字 </span>进行查询：&nbsp;<asp:TextBox ID="txtSubject" runat="server" CssClass="TEXT" Width="237" MaxLength="40" onblur="return CheckTextValue(this)"></asp:TextBox>
                 工作紧急程度：<asp:DropDownList ID="ddlWorkImportance" runat="server" Font-Size="9pt">
                    <asp:ListItem Value="-1" Selected="True">全部</asp:ListItem>
                    <asp:ListItem Value="0">一般</asp:ListItem>
                    <asp:ListItem Value="1">紧急</asp:ListItem>
                    <asp:ListItem Value="2">非常紧急</asp:ListItem>
                </asp:DropDownList>
                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" OnClick="btnSearch_Click"
                    Text=" 查  询 " />&nbsp;
                    <asp:Button ID="btnRefresh" runat="server" CssClass="ButtonCss" OnClick="btnRefresh_Click"
                    Text=" 刷  新 " />
            </td>
            <td class="sbg34" align="right">
            </td>
            <td class="sright34">
            </td>
        </tr>
    </table>
    <div align="left" style="width:98%" class="margin-5">
    <asp:Menu ID="MenuPost" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuPost_MenuItemClick">
                <StaticMenuItemStyle CssClass="Tabon0" />
                <StaticSelectedStyle CssClass="Tabno0" />
                <StaticHoverStyle CssClass="Tabno0" />
            </asp:Menu></div>
    <asp:GridView CssClass="GVBody" ID="CtrlGrid" runat="server" AutoGenerateColumns="False"
        AllowSorting="True"  CellPadding="3" CellSpacing="1" 
        Width="98%" DataKeyNames="AssignOID,Consigner,RejectReason,BackReason,ReAssigner"  BorderWidth="0px"  BorderStyle="None"
         OnRowDataBound="CtrlGrid_RowDataBound1" >
        <EmptyDataTemplate>
                <span class="GVEmptyTemplate">暂无在办工作</span>
            </EmptyDataTemplate>            
        <Columns>
            <asp:TemplateField HeaderText="业务性质" Visible="False" >
                <ItemTemplate>
                    <asp:Label ID="labXZ" runat="server" ToolTip='<%# Bind("TagUser") %>' Text='<%# Eval("BizCharacter") %>'></asp:Label>
                </ItemTemplate>
                <ItemStyle  Width="8%" />
            </asp:TemplateField>
            <asp:BoundField DataField="SecrecyLevel" HeaderText="密" HtmlEncode="False">
                <ItemStyle Width="4%" />
            </asp:BoundField>
            <asp:TemplateField HeaderText="工作主题" >
                <ItemTemplate>
                    <asp:HyperLink ID="hlSubject" runat="server"></asp:HyperLink>
                    <asp:Label ID="labErrMsg" runat="server" Text='<%# Bind("ErrorMsg") %>' Visible="false"></asp:Label>
                </ItemTemplate>
                <ItemStyle  Width="20%" HorizontalAlign="Left"  Wrap="false"/>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="所处环节" >
                <ItemTemplate>
                    <asp:HyperLink ID="hlActivityName" runat="server"></asp:HyperLink>
                </ItemTemplate>
                <ItemStyle  Width="15%" HorizontalAlign="Left"  />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="呈送人" >
                <ItemTemplate>
                </ItemTemplate>
                <ItemStyle  Width="8%" HorizontalAlign="Left"  />
            </asp:TemplateField>
            <asp:BoundField DataField="AcceptTime" DataFormatString="{0:yy-MM-dd HH:mm}" HeaderText="签收时间"
                HtmlEncode="False" >
                <ItemStyle  Width="15%" />
            </asp:BoundField>
            <asp:TemplateField HeaderText="办理时限" >
                <ItemTemplate>
                    <asp:Label ID="lbLimitDays" runat="server" Text='<%# Bind("LimitDays") %>'></asp:Label>
                </ItemTemplate>
                <ItemStyle Width="12%" />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="状态" >
                <ItemTemplate>
                    <asp:LinkButton ID="lkbError" runat="server" CausesValidation="False" ToolTip='<%# Bind("ErrorMsg") %>' Text="异常" ForeColor="red" OnClientClick="alert(this.title);return false;" Visible="false"></asp:LinkButton>
                </ItemTemplate>
                <ItemStyle  Width="10%" HorizontalAlign="Left" />
            </asp:TemplateField>
        </Columns>
        <RowStyle CssClass="GVRow" HorizontalAlign="Center" VerticalAlign="Middle" 
            Height="20px" />
        <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
        <PagerStyle BackColor="#EBF3FF" BorderColor="White" ForeColor="#003399" 
            HorizontalAlign="Center" />
        <HeaderStyle CssClass="GVHeader" HorizontalAlign="Center" 
            Height="20px" />
        <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" 
            CssClass="GVEmptyRow" />
        <AlternatingRowStyle CssClass="GVAlertRow"
            Wrap="True" />
    </asp:GridView>
        <div class="pager"  id="CustomPager" runat="server">
            <asp:Label ID="lblPageNavigate" runat="server" Text="第0页 / 共0页" Width="240px"></asp:Label>
            <asp:ImageButton ID="btnFirstPage" runat="server" ImageUrl="~/Images/pager/frist.gif"
                OnClick="btnPageButton_Click" CommandArgument="first" align="absmiddle" />&nbsp;
            <asp:ImageButton ID="btnPriorPage" runat="server" ImageUrl="~/Images/pager/pageup.gif"
                OnClick="btnPageButton_Click" CommandArgument="previous" align="absmiddle" />&nbsp;
            <asp:ImageButton ID="btnNextPage" runat="server" ImageUrl="~/Images/pager/pagedown.gif"
                OnClick="btnPageButton_Click" CommandArgument="next" align="absmiddle" />&nbsp;
            <asp:ImageButton ID="btnLastPage" runat="server" ImageUrl="~/Images/pager/end.gif"
                OnClick="btnPageButton_Click" CommandArgument="last" align="absmiddle" />&nbsp;跳转到第
            <input type="text" id="txtGoToPage" runat="server" class="TEXT" style="width: 20px" onkeypress="onlynumber()" />&nbsp;页&nbsp;
            <asp:ImageButton ID="btnGotoPage" runat="server" ImageUrl="~/Images/pager/submit.gif" 
                OnClick="btnPageButton_Click" CommandArgument="Goto" align="absmiddle" />
            <input type="hidden" runat="server" id="hidPageCount" 
                style="width: 10px" />
            <input type="hidden" runat="server" id="hidPageNumber" 
                style="width: 10px" />
        </div>
    </form>
</body>
<script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
</script>
</html>
