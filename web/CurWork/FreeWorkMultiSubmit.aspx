<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FreeWorkMultiSubmit.aspx.cs"
    Inherits="CurWork_FreeWorkMultiSubmit" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>自由流程提交</title>
    <link href="../Css/Main.css" type="text/css" rel="stylesheet">
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script type="text/javascript" charset="utf-8">
    // 办理人: the handlers are chosen in the people picker (answers "postOID:userOID:name|..."); 协作部门: the departments
    // under txtDeptOID but the own one (answers "name:deptOID|..."). In a dialog over the page, the size of this window at most.
    function SelUpPost()
    {
        var el = function (id) { return document.getElementById(id); };
        var dept = el("txtIsAll").value == "1";
        var url = dept
            ? "../SelectOptions/SelectNextLevelDep.aspx?deptoid=" + el("txtDeptOID").value + "&ExcDeptOid=" + el("txtCurDepoid").value + "&IsSessionClear=1"
            : "../SelectOptions/SelectDepPostUserIndex.aspx?depOid=" + el("txtDeptOID").value + "&ExcUserOid=" + encodeURIComponent(el("ExcUserOid").value) +
                "&isAll=" + el("txtIsAll").value + "&IsSessionClear=1";
        var dlg = createMDIWindow(dept ? "选择协作部门" : "选择办理人", Math.min(760, document.documentElement.clientWidth), Math.min(460, document.documentElement.clientHeight));
        dlg.setURL(url);
        dlg.setMask(true);
        dlg.setCloseHandler(function (d, value) {
            if (!value) return;
            var oids = [], names = [], items = String(value).split("|");
            for (var i = 0; i < items.length; i++) {
                var a = items[i].split(":");
                if (items[i] == "") continue;
                if (dept) { oids.push(a[1]); names.push(a[0]); }
                else { oids.push(a[0] + ":" + a[1]); names.push(a[2]); }
            }
            el("txtOID").value = oids.join(dept ? ":" : "|");
            el("txtUserName").value = names.join(",");
            el("txtOIDName").value = value;
        });
        dlg.show();
        return false;
    }
    // 关闭 (after the server cleared the picker's choices).
    function tryclosewin()
    {
        window.close();
    }
    // Shown after the work was submitted: closes the dialog with a result.
    function ShowMessage(msg) {
        alert(msg.replace(/\\n/g, "\n"));
        window.returnValue = 1;
        window.close();
    }

    function coverdoc()
    {
         document.getElementById("form1").style.zoom = "0.9";
         document.getElementById("form1").style.MozTransformOrigin = "0 0";
         document.getElementById("form1").style.MozTransform = "scale(0.9)";
        if(<%=insbfrm%>)
        {
            var userOid = "<%=Session["UserOid"]%>";
        }
        if ("<%=NewAssistant.nEnableAllCovering%>" == "1")
            coverDocBody2("../");
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" runat="server" id="txtDeptOID" />
        <input type="hidden" runat="server"  id="txtIsAll" />
        <input type="hidden" runat="server" id="txtCurDepoid" />
        <input type="hidden" runat="server"  id="ExcUserOid" />
            <table width="100%"  cellpadding="0" cellspacing="0">
            <%   if (BizCharacter == "BetweenDepts" )
                 {%>
            <tr class="TableRowAlert">
                <td align="right" style="width: 20%; height: 20px;">
                    协作提交选项
                </td>
                <td align="left" style="width: 80%; height: 20px;">
                    <asp:RadioButtonList ID="rblXz" runat="server" RepeatDirection="Horizontal" 
                        RepeatLayout="Flow" AutoPostBack="True" 
                        onselectedindexchanged="rblXz_SelectedIndexChanged">
                        <asp:ListItem Value="1" Selected="True">选择协作部门</asp:ListItem>
                        <asp:ListItem Value="0">选择本部门处理人</asp:ListItem>
                    </asp:RadioButtonList>
                </td>
            </tr>
             <% }%>
            <tr class="TableRowAlert">
                <td align="right" style="width: 20%; height: 20px;">
                    <% if (sType == "1")
                 {%>
                    <a href="#" onclick="SelUpPost()" class ="selectLink" title="点击选择办理人">协作部门</a>
                    <% }%><% if (sType == "0" || sType == "11")
                 {%>
                    <a href="#" onclick="SelUpPost()" class ="selectLink" title="点击选择办理人">办理人</a>
                    <% }%>
                </td>
                <td align="left" style="width: 80%; height: 20px;">  
                    <asp:TextBox ID="txtUserName" runat="server"  Rows="4"  Width="98%" onkeydown="return false;" 
                        TextMode="MultiLine" ></asp:TextBox>                    
                    <asp:HiddenField ID="txtOID" runat="server" />
                    <asp:HiddenField ID="txtOIDName" runat="server" />
                    
                    <asp:LinkButton ID="lbInitiatorUser" runat="server" Visible="false" 
                        onclick="lbInitiatorUser_Click">获取发起人</asp:LinkButton>&nbsp;&nbsp;
                    <asp:LinkButton ID="lbTagUser" runat="server" Visible="False" 
                        onclick="lbTagUser_Click">获取交办人</asp:LinkButton>
                </td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right" style="width: 20%; height: 20px;">
                    签核时限
                </td>
                <td align="left" style="width: 80%; height: 20px;">
                    <asp:TextBox ID="txtLimitDate" 
                        runat="server" CssClass="TEXT" style="width: 70px" 
                        onkeydown="return false;" onblur="CheckDateByText(this)" 
                        onClick="ShowDateControl(this);"></asp:TextBox>
                    <asp:TextBox ID="txtLimitHour" runat="server" 
                        onkeypress="IsNumeric(false,2,0)" onblur="checkHour(23)" 
                        CssClass="TEXT" style="width: 20px"></asp:TextBox><asp:Label ID="lbLimitHour" runat="server" Text="时"></asp:Label><asp:TextBox ID="txtLimitMinute" runat="server" 
                        onkeypress="IsNumeric(false,2,0)" onblur="checkMinute(59)" 
                        CssClass="TEXT" style="width: 20px"></asp:TextBox><asp:Label ID="lbLimitMinute" runat="server" Text="分"></asp:Label>
                </td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right" style="width: 20%; height: 20px;">
                    &nbsp;
                </td>
                <td align="left" style="width: 80%; height: 20px;">
                    <asp:CheckBox ID="cbSMC" runat="server" Text="发送手机短信提醒" />
                    <asp:CheckBox ID="chkSendEmail" runat="server" Text="发送Email提醒" 
                        Checked="True"  />
                </td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right" style="width: 20%; height: 20px;">
                    &nbsp;
                </td>
                <td align="left" style="width: 80%; height: 20px;">
                    <asp:Button ID="btnSubmit" OnClientClick="coverdoc()" runat="server" Text=" 提  交 " 
                        CssClass="ButtonCss" Width="52px" onclick="btnSubmit_Click" />
                    &nbsp; 
                    <asp:Button ID="btnClose" runat="server" Text=" 关  闭 " CssClass="ButtonCss" 
                        Width="52px" onclick="btnClose_Click" /> 
                </td>
            </tr>
            <tr bgcolor="#ffffff">
                <td align="right" style="width: 20%; height: 20px;">
                    操作提示</td>
                <td align="left" style="width:80%">
                    <asp:Label ID="TipInfo" runat="server" 
                        Width="90%" ForeColor="Red"></asp:Label>&nbsp;</td>
            </tr>
         </table>
    </form>
</body>
</html>
