<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CurWork_WorkWait.aspx.cs" Inherits="CurWork_WorkWait" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>待签收工作</title>

    <script type="text/javascript" language="javascript" src="../Include/CommonUtil.js"></script>
    <script type="text/javascript" language="javascript" src="../Start/WorkMessage.js"></script>

    <script type="text/javascript" language="javascript" src="../Include/dialogue.js"></script>
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>

    <script language="javascript">

    function OnWorkClick(AssignOID)
    {
        document.getElementById("txtOID").value = AssignOID;
        showwkui();
        document.getElementById('btnRefresh').click();
        return false;
    }

    var CurUserOid = "<%=Session["UserOid"]%>";

    function showwkui()
    {
        var AssignOID = document.getElementById("txtOID").value;
        if ("<%=NewAssistant.nEnableAllCovering%>" == "1")
            coverDocBody2("../");
    <% if (NewAssistant.newui) { %>
        var ret = wkcomm_showwkui(AssignOID, 'wkitem', <%=NewAssistant.n_viewWorkInDialog%>, <%=NewAssistant.n_isInECOS%>);
        if (ret != null)
            refreshme();
        <% } else { %>
        var oWin = window.open("CoverToWebObject.htm?AssignOID=" + AssignOID + "&folderName=wkitem&f=form" + AssignOID, '_blank',
        "location=no,menubar=no,toolbar=no,scrollbars=yes,resizeable=yes,statusbar=yes");
        <% } %>
        if ("<%=NewAssistant.nEnableAllCovering%>" == "1")
            coverDocBody2("../");
        return true;
    }
    function onacceptone()
    {
        if (!confirm('确定要签收该工作吗？'))
            return false;
        if ("<%=NewAssistant.nEnableAllCovering%>" == "1")
            coverDocBody2("../");
        return true;
    }
    function refreshme()
    {
        document.getElementById("btnRefresh").click();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">

<script language="javascript">
window.onerror = new Function("return true");
</script>

    <input type="hidden" id="txtOID" runat="server" style="width: 40px" />
    <input type="hidden" id="txtDeptOID" runat="server" />
    <table style="margin-bottom: 4px" cellspacing="0" cellpadding="0" width="98%" border="0">
        <tr>
            <td class="sleft34">
            </td>
            <td class="sbg34" align="left">
                 工作主题：<asp:TextBox ID="txtSubject" runat="server" CssClass="TEXT" Width="237px" MaxLength="40" onblur="return CheckTextValue(this)" />
                 工作紧急程度：<asp:DropDownList ID="ddlWorkImportance" runat="server" Font-Size="9pt">
                 <asp:ListItem Value="-1" Selected="true">全部</asp:ListItem>
                 <asp:ListItem Value="0" >一般</asp:ListItem>
                 <asp:ListItem Value="1" >紧急</asp:ListItem>
                 <asp:ListItem Value="2" >非常紧急</asp:ListItem>
                    </asp:DropDownList>
                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" OnClick="btnSearch_Click"
                    Text=" 查  询 " />&nbsp;
                    <asp:Button ID="btnRefresh" runat="server" CssClass="ButtonCss" Text=" 刷  新 " OnClick="btnRefresh_Click" />
            </td>
            <td class="sbg34" align="right">
                <asp:Button ID="btnReAssign" runat="server" Text="批量分发 " Visible="False" CssClass="ButtonCss" OnClick="btnReAssign_Click" OnClientClick="return ReAssignWork()" />&nbsp;
                <asp:Button ID="btnAccept" runat="server" Text=" 批量签收 " CssClass="ButtonCss" OnClick="btnAccept_Click" OnClientClick="return onacceptmultis()" />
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
    <asp:GridView ID="CtrlGrid" runat="server" Width="98%" AutoGenerateColumns="False"
        CssClass="GVBody" BorderWidth="0px" CellPadding="3" CellSpacing="1" 
        DataKeyNames="AssignOID,Consigner,ReAssigner,BizOID" AllowSorting="True" 
        onrowdatabound="CtrlGrid_RowDataBound" onrowcommand="CtrlGrid_RowCommand" 
        BorderStyle="None">
        <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
        <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
        <RowStyle CssClass="GVRow" HorizontalAlign="Center" VerticalAlign="Middle" Height="20px"/>
        <PagerStyle BackColor="#EBF3FF" ForeColor="#003399" HorizontalAlign="Center" />
        <HeaderStyle CssClass="GVHeader" HorizontalAlign="Center" Height="20px" />
        <EmptyDataTemplate>
                <span class="GVEmptyTemplate">暂无待签收工作</span>
            </EmptyDataTemplate>
        <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" CssClass="GVEmptyRow" />
        <Columns>
            <asp:TemplateField HeaderText='<input name="chkAll" type="checkbox" id="chkAll" onclick="CheckAll()" value="checkbox">'>
                <ItemTemplate>
                    <asp:CheckBox ID="ckbs" runat="server" />
                </ItemTemplate>
                <ItemStyle Width="3%" />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="业务性质" Visible="False">
                <ItemTemplate>
                    <asp:Label ID="labXZ" runat="server" Text='<%# Eval("BizCharacter") %>' ToolTip='<%# Bind("TagUser") %>'></asp:Label>
                </ItemTemplate>
                <ItemStyle Width="8%" />
            </asp:TemplateField>
            <asp:BoundField DataField="SecrecyLevel" HeaderText="密" HtmlEncode="False">
                <ItemStyle Width="4%" />
            </asp:BoundField>
            <asp:TemplateField HeaderText="工作主题">
                <ItemTemplate>
                    <asp:HyperLink ID="hlSubject" runat="server"></asp:HyperLink>
                    <asp:Label ID="labErrMsg" runat="server" Text='<%# Bind("ErrorMsg") %>' Visible="False"></asp:Label>
                </ItemTemplate>
                <ItemStyle Width="22%" HorizontalAlign="Left" Wrap="False" />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="所处环节">
                <ItemTemplate>
                    <asp:HyperLink ID="hlActivityName" runat="server"></asp:HyperLink>
                </ItemTemplate>
                <ItemStyle Width="11%" HorizontalAlign="Left" />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="呈送人">
                <ItemTemplate>
                </ItemTemplate>
                <ItemStyle Width="8%" HorizontalAlign="Left" />
            </asp:TemplateField>
            <asp:BoundField DataField="EnterTime" HeaderText="到达时间" HtmlEncode="False" 
                DataFormatString="{0:yy-MM-dd HH:mm}">
                <ItemStyle Width="12%" />
            </asp:BoundField>
            <asp:TemplateField HeaderText="办理时限">
                <ItemTemplate>
                    <asp:Label ID="lbLimitDays" runat="server" Text='<%# Bind("LimitDays") %>'></asp:Label>
                </ItemTemplate>
                <ItemStyle Width="12%" />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="状态">
                <ItemTemplate>
                    <asp:Label ID="Label1" runat="server" Text='<%# Bind("state") %>'></asp:Label>
                    <asp:LinkButton ID="lkbError" runat="server" CausesValidation="False" Visible="False"
                        ToolTip='<%# Bind("ErrorMsg") %>' Text="异常" ForeColor="Red" OnClientClick="alert(this.title);return false;"></asp:LinkButton>
                </ItemTemplate>
                <ItemStyle Width="8%" HorizontalAlign="Left" />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="操作" ShowHeader="False">
                <ItemTemplate>
                    <asp:LinkButton ID="lkbAccept" runat="server" CausesValidation="False" CommandName="Accept"
                        CommandArgument='<%# Eval("AssignOID") %>' Text="签收" OnClientClick="return onacceptone()"></asp:LinkButton>
                    <a href="#" class="link" style="display: <%# Eval("RejectLinkDisplay") %>;" onclick="RejectWork('<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("AssignOID")))) %>','<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Eval("ReAssigner").ToString().Replace("\r\n",","))) %>','<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("FromUser")))) %>','<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("Subject")))) %>')">拒签</a>
                    <asp:LinkButton ID="lkbReAssign" runat="server" CausesValidation="False" OnClientClick="return ReAssignWorkSingle()"
                        CommandArgument='<%# Bind("AssignOID") %>' CommandName="ReAssign" Text="分发"></asp:LinkButton>
                </ItemTemplate>
                <ItemStyle Width="12%" HorizontalAlign="Left" />
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
        <div id="CustomPager" runat="server" class="pager">
            <asp:Label ID="lblPageNavigate" runat="server" Text="第0页 / 共0页" Width="240px"></asp:Label>
            <asp:ImageButton ID="btnFirstPage" runat="server" CommandArgument="first"
                OnClick="btnPageButton_Click" align="absmiddle" 
                ImageUrl="~/Images/pager/frist.gif" />&nbsp;
            <asp:ImageButton ID="btnPriorPage" runat="server" CommandArgument="previous"
                OnClick="btnPageButton_Click" align="absmiddle" 
                ImageUrl="~/Images/pager/pageup.gif" />&nbsp;
            <asp:ImageButton ID="btnNextPage" runat="server" CommandArgument="next"
                OnClick="btnPageButton_Click" align="absmiddle" 
                ImageUrl="~/Images/pager/pagedown.gif" />&nbsp;
            <asp:ImageButton ID="btnLastPage" runat="server" CommandArgument="last"
                OnClick="btnPageButton_Click" align="absmiddle" 
                ImageUrl="~/Images/pager/end.gif" />&nbsp;跳转到第
            <input id="txtGoToPage" runat="server" class="TEXT" style="WIDTH: 20px" type="text" onkeypress="onlynumber()" />&nbsp;页&nbsp;
            <asp:ImageButton ID="btnGotoPage" runat="server" CommandArgument="Goto" OnClick="btnPageButton_Click" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" />
            <input type="hidden" id="hidPageCount" runat="server" style="WIDTH: 10px" />
            <input type="hidden" id="hidPageNumber" runat="server" style="WIDTH: 10px" />
        </div>
    </form>
</body>
<script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
</script>
</html>
