<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="finishwk.aspx.cs" Inherits="CurWork_finishwk" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
<title>完成工作</title>
<link href="../css/grid.css" type="text/css" rel="stylesheet" />
<script type="text/javascript">
    // 确定: the work is finished with the chosen result once the user agrees.
    function onok() {
        var result = document.getElementById("ddlResult");
        return confirm("确定要以“" + result.options[result.selectedIndex].text + "”完成此项工作吗？");
    }
</script>

</head>
<body scroll="no">
    <form id="form1" runat="server">
        <table style="width: 100%; height: 420px;background-color: #C2d9f2;">
            <tr class="inputRowAlt">   
                <td class="inputTDLabelw8" >
                     工作结果：
                </td>
                <td class="inputTDCtrl">
                    <asp:DropDownList ID="ddlResult" runat="server">
                        <asp:ListItem Value="0">不通过</asp:ListItem>
                        <asp:ListItem Selected="True" Value="1">通过</asp:ListItem>
                    </asp:DropDownList>
                <asp:Label ID="lbResultTip" runat="server" Visible="False" ForeColor="Red" Font-Size="9pt" Text="(无法从流程编辑器获取流程结果)"></asp:Label>
            </td>
        </tr>
        <% if(noticeOID > 0){%>        
           <tr class="inputRow">
            <td class="inputTDLabelp2">下一步操作人：<br /> 
            </td>
            <td class="inputTDCtrl">
                <div style="width: 100%; height: 100%; overflow: auto;">
                <asp:RadioButtonList ID="rdListPerformers" runat="server"  RepeatDirection="Horizontal" CssClass="chkorrdbox10">
                </asp:RadioButtonList>
                </div>
            </td>
        </tr>
        <%} %>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c2">
                要归档的附件：<br />
                <asp:Button ID="btnSelAll" runat="server" Text="全选" OnClick="btnSelAll_Click" CssClass="imgbtn" />
                <asp:Button ID="btnSelNone" runat="server" Text="全不选" OnClick="btnSelNone_Click" CssClass="imgbtn" />
            </td>
            <td class="inputTDCtrl">
                <div style="width: 100%; height: 100%;; overflow: auto;">
                    <asp:Label ID="lbNoAttach" runat="server" Visible="False">(无附件可选)</asp:Label>
                    <asp:CheckBoxList ID="chkListAttachs" runat="server" Font-Size="9pt" RepeatColumns="1"></asp:CheckBoxList>
                </div>
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw8">
            </td>
            <td class="inputTDCtrl">
                <asp:CheckBox ID="chkSendSMS" runat="server" Text="给相关人员发送手机短信" />
                <asp:CheckBox ID="chkSendEmail" runat="server" Checked="True" Text="发送Email提醒" />                               
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDCtrl" colspan="2" align="center" style="height: 30px;">
                <asp:Button ID="btnOK" runat="server" Text="确  定" OnClick="btnOK_Click" OnClientClick="return onok();" CssClass="imgbtn" Width="50px" />&nbsp;&nbsp;
                <asp:Button ID="btnCancel" runat="server" Text="取  消" OnClientClick="window.close();return false;" Width="50px" CssClass="imgbtn" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
