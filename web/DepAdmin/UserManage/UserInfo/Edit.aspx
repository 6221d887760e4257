<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserManage_UserInfo_Edit" CodeBehind="Edit.aspx.cs" %>

<%@ Register Src="../../../Common/UserControl/AspnetCalendar.ascx" TagName="AspnetCalendar" TagPrefix="uc1" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>无标题页</title>
    <link type="text/css" rel="stylesheet" href="../../../Css/Main.css" />

    <script type="text/javascript" src="../../../Js/ModalDialog.js"></script>
    <script language="javascript" type="text/javascript">
        // the user's department, from the department picker ("name:oid"): its name shows, the OID is posted
        function SelDep(id) {
            var dlg = createMDIWindow("选择部门", 300, 420);
            dlg.setURL("../../../Common/UserControl/DepSelect.aspx");
            dlg.setCloseHandler(function (d, v) {
                if (!v) return;
                document.getElementById(id).value = v.split(":")[0];
                document.getElementById(id + "Value").value = v.split(":")[1];
            });
            dlg.show();
        }
       function recbizdata(a)
       	 {
		  var Ids=""+document.getElementById("txtId").value;
		  var Code=""+document.getElementById("txtCode").value;;
		  if(Ids!=""&&Ids!="null")
			{e_curWindow.Close(Ids);}
		   else
			{
			 alert("请录入保存之后再获取预制数据")
			 e_curWindow.focus()
			}
       	 }
        // a user has a name
        function CheckData() {
            if (document.getElementById("txtName").value.replace(/^\s+|\s+$/g, "") == "") {
                alert("用户姓名不能为空！");
                return false;
            }
            return true;
        }
        function initbizdata(e)
        {
	        try{eval("singleinitbizdata();");}
	        catch(e){};
        }
    </script>
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnUpdate">
        <table cellspacing="0" cellpadding="0" width="100%" border="0">
            <tr>
                <td height="22" style="width: 10%">
                    <asp:Label ID="lblNavigate" runat="server" Width="90%"></asp:Label>
                </td>
                <td align="right" style="height: 24px">
                    <asp:Button ID="btnReturn" runat="server" OnClick="btnReturn_Click" Text="返 　回"
                        CssClass="ButtonCssTop" />
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="10%" align="right">
                    用户编码:</td>
                <td align="left" style="width: 31%">
                    <asp:TextBox ID="txtCode" runat="server" CssClass="TEXT2" ReadOnly="False" MaxLength="30"
                        ToolTip="文本，长度30字符" Width="150px"></asp:TextBox>
                </td>
                <td width="10%" align="right">
                    登录ID:</td>
                <td align="left" style="width: 40%">
                    <asp:TextBox ID="txtId" runat="server" CssClass="TEXT2" Enabled="False" ReadOnly="False" MaxLength="20"
                        ToolTip="文本，长度20字符" Width="150px"></asp:TextBox><font
                            color="red"></font></td>
            </tr>
            <tr class="altertd">
                <td width="10%" align="right">
                    办公电话:</td>
                <td align="left" style="width: 31%">
                    <asp:TextBox ID="txtOfficetel" runat="server" CssClass="TEXT2" ReadOnly="False" MaxLength="30"
                        ToolTip="文本，长度30字符" Width="150px"></asp:TextBox></td>
                <td width="10%" align="right">
                    用户姓名:</td>
                <td align="left" style="width: 40%">
                    <asp:TextBox ID="txtName" runat="server" CssClass="TEXT2" ReadOnly="False" ToolTip="文本，长度30字符" MaxLength="30"
                        Width="150px"></asp:TextBox><font color="red"></font>
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="10%" align="right">
                    是否锁定:</td>
                <td align="left" style="width: 31%">
                    <asp:DropDownList ID="drpIslocked" runat="server" CssClass="inputborder" Width="150px">
                        <asp:ListItem Value="0">否</asp:ListItem>
                        <asp:ListItem Value="1">是</asp:ListItem>
                    </asp:DropDownList></td>
                <td width="10%" align="right">
                    性别：</td>
                <td align="left" style="width: 40%">
                    <asp:DropDownList ID="drpSex" runat="server" Width="18%" 
                       >
                        <asp:ListItem>男</asp:ListItem>
                        <asp:ListItem>女</asp:ListItem>
                    </asp:DropDownList></td>
            </tr>
            <tr class="altertd">
                <td align="right" width="10%" style="height: 26px">
                    手机:</td>
                <td align="left" style="width: 31%; height: 26px;">
                    <asp:TextBox ID="txtMobile" runat="server" BackColor="#E0E0E0" 
                        ReadOnly="True"></asp:TextBox>
                    <asp:Label ID="lblMobile" runat="server"></asp:Label></td>
                <td width="10%" align="right" style="height: 26px" >
                    <a href="javascript:SelDep('selTxtParentoid')" id="link1" runat="server"><span style="color: blue"
                        id="SPAN1">所属机构:</span></a></td>
                <td align="left" style="width: 40%; height: 26px;">
                    <asp:TextBox ID="selTxtParentoid" runat="server" BackColor="#E0E0E0" CssClass="TEXT2"
                        ReadOnly="True" Width="150px"></asp:TextBox>
                    <asp:HiddenField ID="selTxtParentoidValue" runat="server" /><font color="red">*</font></td>
            </tr>
            <tr class="altertdwhite">
                <td width="10%" align="right">
                    电子邮件:</td>
                <td align="left" style="width: 31%">
                    <asp:TextBox ID="txtEmail" runat="server" ReadOnly="True" BackColor="#E0E0E0" CssClass="TEXT2"></asp:TextBox>
                    <asp:Label ID="lbEmail" runat="server"></asp:Label>
                </td>
                <td align="right">
                    在岗状态:
                </td>
                <td align="left">
                    <asp:Label ID="lbOffJobState" runat="server"></asp:Label>
                </td>
            </tr>
            <tr class="altertd">
                <td width="10%" align="right">
                    分机号:</td>
                <td align="left" style="width: 31%">
                    <asp:TextBox ID="txtEXTNUMBER" runat="server" CssClass="TEXT2" 
                        ReadOnly="False" Width="80%" MaxLength="50" 
                       ></asp:TextBox></td>
                <td width="10%" align="right" style="height: 26px">
                    紧急联系电话：</td>
                <td align="left" style="width: 40%; height: 26px;">
                    <asp:TextBox ID="txtEMPHNUMBER" runat="server" CssClass="TEXT2" 
                        ReadOnly="False" Width="80%" MaxLength="50" 
                       ></asp:TextBox>
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="10%" align="right">
                    手机短号:</td>
                <td align="left" style="width: 31%">
                    <asp:TextBox ID="txtMBSHORTNUMBER" runat="server" CssClass="TEXT2" 
                        ReadOnly="False" Width="80%" MaxLength="50" 
                       ></asp:TextBox></td>
                <td width="10%" align="right">
                </td>
                <td align="left" style="width: 40%">
                </td>
            </tr>
            <tr class="altertd">
                <td width="10%" align="right">
                    备注:</td>
                <td align="left" colspan="3">
                    <asp:TextBox ID="txtMemo" runat="server" CssClass="textarea" ReadOnly="False" MaxLength="200"
                        ToolTip="文本，长度200字符" Width="495px" TextMode="MultiLine"></asp:TextBox></td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" style="height: 26px; width: 10%;">
                </td>
                <td align="center" style="height: 26px" colspan="3">
                    <asp:Button CssClass="ButtonCss" ID="btnUpdate" runat="server" Text="更　新" Height="22px" Width="60px" OnClick="btnUpdate_Click"
                        OnClientClick="javascript:return CheckData()" />
                    &nbsp; &nbsp; &nbsp; &nbsp; &nbsp;&nbsp;
                    <asp:Button CssClass="ButtonCss" ID="btnClearPwd" runat="server" 
                        OnClientClick="javascript:return confirm('该用户的密码将被重置为初始密码，确定码？');" 
                        Text="重置密码" onclick="btnClearPwd_Click" Height="22px" Width="60px" 
                        /></td>
            </tr>
            <tr class="altertd">
                <td align="right" style="width: 10%">
                    操作提示:</td>
                <td width="90%" align="left" colspan="3">
                    &nbsp;<asp:Label ID="TipInfo" runat="server" ForeColor="Red" Width="80%" 
                       ></asp:Label>
                    <%=bizdatashtml%>
                </td>
            </tr>
        </table>
        <br />
    </form>
</body>
</html>
