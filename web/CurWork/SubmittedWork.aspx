<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SubmittedWork.aspx.cs" Inherits="CurWork_SubmittedWork" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>收回工作</title>    
    <script src="../assets/js/jquery.js"></script>
    <script src="../assets/js/common.js"></script>
    <script src="../Js/ModalDialog.js" type="text/javascript"></script>

    <script language="JavaScript" type="text/javascript">
        function modifylevel(wkid) {
            // assign oid search
            var cmd = "workitem_assign_level@NA|@NA|@NA";
            var oSelf = $('#ctl00_Top_accordianleft_SearchMenu1_ifmSearch')[0];
            var oSelfForm = $('#ctl00_Top_accordianleft_SearchMenu1_ifmSearch')[0].contentWindow.document.forms["frmMenu"];
            $('#ctl00_Top_accordianleft_SearchMenu1_divProcess', oSelfForm).html("处理中......");
            var nPostBackStatusHid = $('#ctl00_Top_accordianleft_SearchMenu1_hidPostBackType', oSelfForm)[0];
            var strPostBackTyp = nPostBackStatusHid.value = "updateassignlevel@" + wkid;

            var oSelfFormSubmit = oSelfForm.onsubmit;
            oSelfFormSubmit();

            $('#txtMenuDetail', oSelfForm).val(cmd);
            $('#lbtnRefresh', oSelfForm).click();
        }

        function openwork(hlassign) {
        <% if (NewAssistant.newui) { %>
        var ret = wkcomm_showwkui(hlassign, 'wkitem', <%=NewAssistant.n_viewWorkInDialog %>, <%=NewAssistant.n_isInECOS %>);
        if (ret != null)
            refreshme();
        <% } else { %>
            var dlg = createMDIWindow(document.title, 800, 600);
            dlg.setURL(hlassign.href);
            dlg.setCloseHandler(function (d, ret) {
                if (ret != null)
                    refreshme();
            });
            dlg.show();
        <% } %>
        }

        function zhaomi(wkoid) {
            // assign oid search
            var cmd = "workitem_assign_zhaomi@NA|@NA|@NA";
            var oSelf = $('#ctl00_Top_accordianleft_SearchMenu1_ifmSearch')[0];
            var oSelfForm = $('#ctl00_Top_accordianleft_SearchMenu1_ifmSearch')[0].contentWindow.document.forms["frmMenu"];
            var nPostBackStatusHid = $('#hidPostBackType', oSelfForm)[0];
            var strPostBackTyp = nPostBackStatusHid.value = "selReassignMenuItem@" + wkoid;

            var oSelfFormSubmit = oSelfForm.onsubmit;
            oSelfFormSubmit();

            $('#txtMenuDetail', oSelfForm).val(cmd);
            $('#lbtnRefresh', oSelfForm).click();
        }

        function func(wkid) {
            // assign oid search

            var cmd = "workitem_assign_searchfolder@NA|@NA|@NA|@NA|@NA|@NA";


            var oSelf = $('#ctl00_Top_accordianleft_SearchMenu1_ifmSearch')[0];
            var oSelfForm = $('#ctl00_Top_accordianleft_SearchMenu1_ifmSearch')[0].contentWindow.document.forms["frmMenu"];
            var nPostBackStatusHid = $('#hidPostBackType', oSelfForm)[0];
            var strPostBackTyp = nPostBackStatusHid.value = "selAssignMenuItem@" + wkid;

            var oSelfFormSubmit = oSelfForm.onsubmit;
            oSelfFormSubmit();

            $('#txtMenuDetail', oSelfForm).val(cmd);
            $('#lbtnRefresh', oSelfForm).click();
        }

        function refreshme() {
            $('#btnSearch').click();
        }

        function CheckAll() {
            var objTable = document.getElementById("CtrlGrid");
            var objchckBox = null;

            if (document.getElementById("chkAll").checked == true) {

                for (var i = 1; i < objTable.rows.length; i++) {
                    objchckBox = objTable.rows[i].cells[0].getElementsByTagName("input")[0];

                    if (objchckBox != null) {
                        objchckBox.checked = true;

                    }
                }
            }
            else {
                for (var i = 1; i < objTable.rows.length; i++) {
                    objchckBox = objTable.rows[i].cells[0].getElementsByTagName("input")[0];

                    if (objchckBox != null) {
                        objchckBox.checked = false;
                    }
                }
            }
        }

        function confirmmulti() {
            if ($('select[id*="ddlRsnList"]').val() == "") {
                alert("请选择收回原因！");
                $('select[id*="ddlRsnList"]').focus();
                return false;
            }

            var objTable = document.getElementById("CtrlGrid");
            var objchckBox;
            var Opers = "";
            var num = 0;
            var ret;

            if (objTable.rows.length == 1) {
                alert("没有可以收回的工作");
                return false;
            }
            else {
                for (var i = 1; i <= objTable.rows.length - 1; i++) {
                    objchckBox = objTable.rows[i].cells[0].getElementsByTagName("input")[0];
                    if (objchckBox != null) {
                        if (objchckBox.checked == true) {
                            num = num + 1;
                        }
                    }
                }
            }
            if (num > 0) {
                if (!confirm("您选中了" + num + "条工作，是否要收回？")) {
                    return false;
                }
                if (<%=NewAssistant.nEnableAllCovering %> == 1) {
                    ShowAllCovering();
                }
            }
            else {
                alert("请选择要收回的工作");
                return false;
            }

        }

        function confirmsingle() {
            if ($('select[id*="ddlRsnList"]').val() == "") {
                alert("请选择收回原因！");
                $('select[id*="ddlRsnList"]').focus();
                return false;
            }

            if (confirm("是否确定收回该工作？")) {
                if (<%=NewAssistant.nEnableAllCovering %> == 1) {
                    ShowAllCovering();
                }
                return true;
            }
            else {
                return false;
            }
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table width="98%" border="0" cellpadding="0" cellspacing="0" id="table1" class="TableAreaLine">
        <tr>
            <td class="sbg3034">
                工作主题：<asp:TextBox ID="txtSubject" runat="server" CssClass="TEXT" Width="237px" MaxLength="40"
                                onblur="return CheckTextValue(this)"></asp:TextBox>
                 工作紧急程度：<asp:DropDownList ID="ddlWorkImportance" runat="server" Font-Size="9pt">
                            <asp:ListItem Value="-1" Selected="true">全部</asp:ListItem>
                            <asp:ListItem Value="0">一般</asp:ListItem>
                            <asp:ListItem Value="1">紧急</asp:ListItem>
                            <asp:ListItem Value="2">非常紧急</asp:ListItem>
                            </asp:DropDownList>
                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text=" 查  询 " OnClick="btnSearch_Click" />&nbsp;
                    <asp:Button ID="btnRefresh" runat="server" CssClass="ButtonCss" Text=" 刷  新 " OnClick="btnRefresh_Click" />
            </td>
            <td class="sbg34" align="right">
                <asp:Button ID="Button1" runat="server" Text="批量收回" CssClass="ButtonCss" OnClientClick="return confirmmulti()"
                    OnClick="btnTakeBack_Click" />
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
    <asp:GridView ID="CtrlGrid" runat="server" AutoGenerateColumns="False" CssClass="GVBody"
        BorderWidth="0px" CellPadding="3" OnRowDataBound="CtrlGrid_RowDataBound" OnSelectedIndexChanging="CtrlGrid_SelectedIndexChanging"
        CellSpacing="1" AllowSorting="true" DataKeyNames="AssignOID,BizOID,Consigner,ReAssigner,DelayReason"
        BorderStyle="None" Width="98%">
        <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
        <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
        <RowStyle CssClass="GVRow" HorizontalAlign="Center" VerticalAlign="Middle" Height="20px" />
        <PagerStyle BackColor="#EBF3FF" BorderColor="White" ForeColor="#003399" HorizontalAlign="Center" />
        <HeaderStyle CssClass="GVHeader" HorizontalAlign="Center" Height="20px" />
        <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" CssClass="GVEmptyRow" />
        <EmptyDataTemplate>
                <span class="GVEmptyTemplate">暂无可收回工作</span>
            </EmptyDataTemplate>
        <Columns>
            <asp:TemplateField ItemStyle-Width="3%" HeaderText="<input name=&quot;chkAll&quot; type=&quot;checkbox&quot; id=&quot;chkAll&quot; onclick=&quot;CheckAll()&quot; value=&quot;checkbox&quot;>">
                <ItemTemplate>
                    <asp:CheckBox ID="ckbs" runat="server" />
                </ItemTemplate>
                <ItemStyle Width="3%" />
            </asp:TemplateField>
            <asp:BoundField DataField="BizCharacter" HeaderText="业务性质" ItemStyle-Width="8%"
                HtmlEncode="False" Visible="False">
                <ItemStyle Width="8%" />
            </asp:BoundField>
            <asp:BoundField DataField="SecrecyLevel" HeaderText="密" HtmlEncode="False" ItemStyle-Width="4%">
                <ItemStyle Width="4%" />
            </asp:BoundField>
            <asp:TemplateField HeaderText="工作主题" ItemStyle-Width="32%">
                <ItemTemplate>
                    <asp:HyperLink ID="hlSubject" runat="server"></asp:HyperLink>
                    <asp:Label ID="labErrMsg" Visible="False" runat="server" Text='<%# Bind("ErrorMsg") %>'></asp:Label>
                </ItemTemplate>
                <ItemStyle Width="32%" HorizontalAlign="Left" Wrap="False" />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="所处环节">
                <ItemTemplate>
                    <asp:HyperLink ID="hlActivityName" runat="server"></asp:HyperLink>
                </ItemTemplate>
                <ItemStyle Width="15%" HorizontalAlign="Left" />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="接收人">
                <ItemTemplate>
                    <asp:Label ID="Label1" runat="server" Text='<%# Bind("Performer") %>'></asp:Label>
                </ItemTemplate>
                <ItemStyle Width="8%" HorizontalAlign="Left" />
            </asp:TemplateField>
            <asp:BoundField HeaderText="提交时间" DataField="EnterTime" DataFormatString="{0:yy-MM-dd HH:mm}"
                HtmlEncode="false">
                <ItemStyle Width="12%" />
            </asp:BoundField>
            <asp:TemplateField HeaderText="状态">
                <ItemTemplate>
                    <asp:LinkButton ID="lkbError" runat="server" CausesValidation="false" Visible="false" Text='异常' ToolTip='<%# Bind("ErrorMsg") %>' OnClientClick="alert(this.title);return false;"  ForeColor="Red"></asp:LinkButton>
                </ItemTemplate>
                <ItemStyle Width="7%" HorizontalAlign="Left"></ItemStyle>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="操作" ShowHeader="False">
                <ItemTemplate>                    
                    <asp:LinkButton ID="lkbTakeBack" runat="server" CausesValidation="False" CommandName="Select"
                        Text="收回" OnClientClick="return confirmsingle()"></asp:LinkButton>
                </ItemTemplate>
                <ItemStyle Width="8%" HorizontalAlign="Center" />
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
        <div id="CustomPager" runat="server" class="pager">
            <asp:Label ID="lblPageNavigate" runat="server" Text="第0页 / 共0页" Width="240px"></asp:Label>
            <asp:ImageButton ID="btnFirstPage" runat="server" ImageUrl="~/Images/pager/frist.gif"
                CommandArgument="first" OnClick="btnPageButton_Click" align="absmiddle" />&nbsp;
            <asp:ImageButton ID="btnPriorPage" runat="server" ImageUrl="~/Images/pager/pageup.gif" CommandArgument="previous"
                OnClick="btnPageButton_Click" align="absmiddle" />&nbsp;
            <asp:ImageButton ID="btnNextPage" runat="server" ImageUrl="~/Images/pager/pagedown.gif" CommandArgument="next"
                OnClick="btnPageButton_Click" align="absmiddle" />&nbsp;
            <asp:ImageButton ID="btnLastPage" runat="server" ImageUrl="~/Images/pager/end.gif"
                CommandArgument="last" OnClick="btnPageButton_Click" align="absmiddle" />&nbsp;跳转到第
            <input id="txtGoToPage" runat="server" class="TEXT" style="width: 20px" type="text" onkeypress="onlynumber()" />&nbsp;页&nbsp;
            <asp:ImageButton ID="btnGotoPage" runat="server" ImageUrl="~/Images/pager/submit.gif" CommandArgument="Goto"
                OnClick="btnPageButton_Click" align="absmiddle" />
            <input id="hidPageCount" runat="server" style="width: 10px" type="hidden" />
            <input id="hidPageNumber" runat="server" style="width: 10px" type="hidden" />
        </div> 
    </form>
</body>
<script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
</script>
</html>
