<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NewBizWork.aspx.cs" Inherits="CurWork_NewBizWork" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>发起工作</title>
    <link href="../Css/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    function setSelBiz(nodeID, bizOID, catOID) {
        document.getElementById("txtSelNodeID").value = nodeID;
        document.getElementById("txtSelBizOID").value = bizOID;
        document.getElementById("txtSelBizCatOID").value = catOID;
    }
    function showmemo(i) {
        var m = document.getElementById("liMemo");
        document.getElementById("div1").innerText = (m && m.options[i]) ? m.options[i].text : "";
    }
    function CheckData(btn) {
        if (document.getElementById("txtSubject").value.replace(/\s/g, "") == "") {
            alert("请输入工作主题。");
            return false;
        }
        return true;
    }
    function onformseled(btn) {
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input id="txtSelNodeID" name="txtSelNodeID" type="hidden" value="<%= selNodeID %>" />
        <input id="txtSelBizOID" name="txtSelBizOID" type="hidden" value="<%= selBizOID %>" />
        <input id="txtSelBizCatOID" name="txtSelBizCatOID" type="hidden" value="<%= selBizCatOID %>" />
        <div>
        <asp:Panel ID="Panel1" runat="server">
        <table width="98%" align="center" cellpadding="4" cellspacing="1" class="GVBody">
            <tr class="TableRow">
                <td align="right" style="width: 15%">发起岗位</td>
                <td align="left">
                    <asp:DropDownList ID="ddlPost" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPost_SelectedIndexChanged" />
                    <asp:HiddenField ID="txtDeptByPost" runat="server" />
                </td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right">工作性质</td>
                <td align="left">
                    <asp:RadioButtonList ID="rblBizCharacter" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true"
                        OnSelectedIndexChanged="rblBizCharacter_SelectedIndexChanged">
                        <asp:ListItem Value="1" Selected="True">固定流程</asp:ListItem>
                        <asp:ListItem Value="2">自由流程</asp:ListItem>
                        <asp:ListItem Value="3">通知公告</asp:ListItem>
                    </asp:RadioButtonList>
                </td>
            </tr>
            <% if (BizCharacter == "2" || BizCharacter == "3") { %>
            <tr class="TableRow">
                <td align="right">业务分类</td>
                <td align="left">
                    <asp:DropDownList ID="ddlDeptCatalog" runat="server" onchange="showmemo(this.selectedIndex)" style=" float:left;" />
                    <asp:ListBox ID="liMemo" runat="server" style="display:none" />
                    <div id="div1" runat="server" style="padding-top:5px"></div>
                </td>
            </tr>
            <% } %>
            <tr class="TableRowAlert">
                <td align="right">归档部门</td>
                <td align="left">
                    <asp:DropDownList ID="ddlArchivesCatalog" runat="server" />
                </td>
            </tr>
            <% if (BizCharacter == "1" || BizCharacter == "4") { %>
            <tr class="TableRow">
                <td align="right">流程</td>
                <td align="left">
                    <asp:TreeView ID="theTree" runat="server" ExpandDepth="0">
                        <SelectedNodeStyle CssClass="treeSelectedNode" />
                    </asp:TreeView>
                </td>
            </tr>
            <% } %>
            <% if (allowSecretBiz == 1 && BizCharacter != "3") { %>
            <tr id="trSecrecyLevel" runat="server" class="TableRowAlert">
                <td align="right" style="width: 15%; height: 20px;">保密</td>
                <td align="left" style="width: 85%; height: 20px;">
                    <asp:CheckBox ID="rblSecrecyLevel" runat="server" />
                </td>
            </tr>
            <% } %>
            <% if (BizCharacter == "11") { %>
            <tr class="TableRow">
                <td align="right">上级</td>
                <td align="left">
                    <input type="text" id="txtSuperiorName" runat="server" class="TEXT" style="width: 80px" readonly="readonly" />
                    <asp:HiddenField ID="txtSuperiorOID" runat="server" />
                    <asp:HiddenField ID="txtSuperiorPostOID" runat="server" />
                </td>
            </tr>
            <% } %>
            <tr class="TableRow">
                <td align="right">工作主题</td>
                <td align="left">
                    <asp:TextBox ID="txtSubject" runat="server" CssClass="TEXT" Width="80%" MaxLength="40" autocomplete="off" onkeydown="form1.txtFlag.value=0;" />
                    <input type="hidden" id="txtFlag" runat="server" />
                </td>
            </tr>
            <tr class="TableRowAlert">
                <td align="center" colspan="2">
                    <asp:Button ID="btnSave" runat="server" Text=" 下一步 " CssClass="ButtonCss" Width="52px" OnClientClick="return CheckData(this);" OnClick="btnSave_Click" />
                    &nbsp;
                    <asp:Button ID="btnBack" runat="server" Text="返  回" CssClass="ButtonCss" Width="52px" OnClientClick="window.location.href='WorkDraft.aspx';return false;" />
                    <br />
                    <asp:Label ID="TipInfo" runat="server" Width="80%" ForeColor="Red" />&nbsp;</td>
            </tr>
        </table>
        </asp:Panel>
        </div>
        <asp:Panel ID="Panel2" runat="server">
        <table width="98%" align="center" cellpadding="4" cellspacing="1" class="GVBody">
            <tr class="TableRow">
                <td align="right" style="width: 15%">表单</td>
                <td align="left"><asp:CheckBoxList ID="CkbForm" runat="server" BackColor="Transparent" /></td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right">证照</td>
                <td align="left"><asp:CheckBoxList ID="CkbCertificate" runat="server" /></td>
            </tr>
            <tr class="TableRow">
                <td align="center" colspan="2">
                    <asp:Button ID="btnPrv" runat="server" Text="返  回" CssClass="ButtonCss" Width="52px" OnClick="btnPrv_Click" />
                    &nbsp;
                    <asp:Button ID="btnSubmit" runat="server" Text=" 下一步 " CssClass="ButtonCss" Width="52px" OnClientClick="onformseled(this)" OnClick="btnSubmit_Click" />
                    <br />
                    <asp:Label ID="TipInfo1" runat="server" Width="90%" ForeColor="Red" />&nbsp;</td>
            </tr>
        </table>
        </asp:Panel>
    </form>
</body>
</html>
