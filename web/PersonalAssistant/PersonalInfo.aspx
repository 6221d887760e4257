<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonalInfo.aspx.cs" Inherits="PersonalAssistant_PersonalInfo" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>个人信息</title>
</head>
<body scroll="no">
    <form id="form1" runat="server">
        <table id="tbBasicInfo" runat="server" width="90%" border="0" align="center" cellpadding="2" cellspacing="1" class="GVBody">
            <tr class="TableRow">
                <td width="90%" align="left" colspan="4">
                </td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right" style="width: 10%">
                    登录ID:</td>
                <td align="left" style="width: 31%">
                    <asp:TextBox ID="txtId" runat="server" ReadOnly="True" CssClass="TEXT" Width="150px" ToolTip="文本，长度20字符" MaxLength="20" Enabled="False"></asp:TextBox>
                </td>
                <td style="width: 10%" align="right">
                    用户姓名:</td>
                <td align="left" style="width: 40%"> 
                    <asp:TextBox ID="txtName" runat="server" ReadOnly="False" CssClass="TEXT" Width="150px" ToolTip="文本，长度30字符" MaxLength="30"></asp:TextBox></td>
            </tr>
            <tr class="TableRow">
                <td align="right" style="width: 10%">
                    办公电话:</td>
                <td align="left" style="width: 31%">
                    <asp:TextBox ID="txtOfficetel" runat="server" ReadOnly="False" CssClass="TEXT" Width="150px" ToolTip="文本，长度30字符" MaxLength="20"></asp:TextBox></td>
                <td style="width: 10%" align="right">
                    性别:</td>
                <td align="left" style="width: 40%">
                    <asp:DropDownList ID="drpSex" runat="server" Width="18%" CssClass="TEXT">
                        <asp:ListItem>男</asp:ListItem>
                        <asp:ListItem>女</asp:ListItem>
                    </asp:DropDownList></td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right" style="width: 10%">
                    分机号:</td>
                <td align="left" style="width: 31%">
                    <asp:TextBox ID="txtEXTNUMBER" runat="server" ReadOnly="False" CssClass="TEXT" Width="150px" MaxLength="50"></asp:TextBox>
                </td>
                <td style="width: 10%" align="right">
                    出生年月:</td>
                <td align="left" style="width: 40%">
                    <asp:TextBox ID="txtBirthdate" runat="server" CssClass="TEXT" Width="150px" onkeydown="return false;" onblur="CheckDateByText(this)" onClick="ShowDateControl(this);"></asp:TextBox>
                    </td>
            </tr>
            <tr class="TableRow">
                <td align="right" style="width: 10%">
                    紧急联系电话:</td>
                <td align="left" style="width: 31%">
                    <asp:TextBox ID="txtEMPHNUMBER" runat="server" ReadOnly="False" CssClass="TEXT" Width="150px" MaxLength="50"></asp:TextBox>
                </td>
                <td style="width: 10%" align="right">
                    手机短号:</td>
                <td align="left" style="width: 40%">
                    <asp:TextBox ID="txtMBSHORTNUMBER" runat="server" ReadOnly="False" CssClass="TEXT" Width="150px" MaxLength="50"></asp:TextBox>
                </td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right" style="width: 10%">
                    职称:</td>
                <td align="left" style="width: 31%">
                    <asp:TextBox ID="txtTecpost" runat="server" ReadOnly="False" CssClass="TEXT" Width="150px" ToolTip="文本，长度16字符" MaxLength="16"></asp:TextBox></td>
                <td style="width: 10%" align="right">
                    学历:</td>
                <td align="left" style="width: 40%">
                    <asp:TextBox ID="txtSmajor" runat="server" ReadOnly="False" CssClass="TEXT" Width="150px" ToolTip="文本，长度30字符" MaxLength="30"></asp:TextBox>
                    <asp:Button ID="btnUpdate" runat="server" Text="更新" CssClass="ButtonCss" Height="22px" Width="60px" OnClientClick="javascript:return CheckUserInfo();" OnClick="btnUpdate_Click" />                
                </td>
            </tr>
        </table>
         <table id="tbMobileInfo" runat="server" width="90%" border="0" align="center" cellpadding="2" cellspacing="1" class="GVBody">
            <tr class="TableRow">
                <td width="90%" align="left" colspan="4">
                       <p style="float: left;">
                        <img width="16px" height="16px" src="../Images/ContentImg/WorkWath.gif" style="margin: 6px 6px 6px 6px;" /></p>
                    手机号码：<asp:TextBox ID="txtMobile" runat="server" CssClass="TEXT" Width="90px" MaxLength="16"></asp:TextBox><asp:Button ID="btnUpdateMoblie" runat="server" Text="更新" CssClass="ButtonCss" Height="22px" style="margin-top:2px" Width="60px" OnClientClick="return phonecheck(document.all['txtMobile'].value)" OnClick="btnUpdateMoblie_Click" />&nbsp;
                    电子邮件：<asp:TextBox ID="txtEmail" runat="server" CssClass="TEXT" Width="150px" ToolTip="登记电子邮件后，可接收到工作提醒相关邮件" MaxLength="100"></asp:TextBox><asp:Button ID="btnUpdateEmail" runat="server" Text="更新" CssClass="ButtonCss" Height="22px" style="margin-top:2px" Width="60px" OnClientClick="return emailcheck()" OnClick="btnUpdateEmail_Click" />&nbsp;
                    在岗状态：<asp:Label ID="lbOffJobState" runat="server" Font-Bold="True" Font-Size="9pt"></asp:Label><asp:Button ID="btnUpdateJobState" runat="server" OnClientClick="return confirmjobstate()" CssClass="ButtonCss" Height="22px" style="margin-top:2px" Text="离岗登记" OnClick="btnUpdateJobState_Click" />
                    </td>
            </tr>
            <tr id="tbConfirmMobile" runat="server" class="TableRowAlert" visible="false">
                <td width="90%" align="left" colspan="4">
                    <p style="float: left; margin-top: 8px;">
                        手机号码确认：请输入验证码</p><asp:TextBox ID="txtConfirmCode" runat="server" ReadOnly="False" CssClass="TEXT" Width="100px" ToolTip="验证码不区分大小写" MaxLength="34"></asp:TextBox>
                    <asp:Button ID="btnConfirmCode" runat="server" Text="确定" CssClass="ButtonCss" Height="22px" Width="60px" OnClick="btnConfirmCode_Click" />
                    <asp:Label ID="Label1" runat="server" ForeColor="Red" Text="如果较长时间未接收到确认短信，请检查号码并重新更新"></asp:Label></td>
            </tr>
            <tr id="trEmailConfirm" runat="server" class="TableRowAlert" visible="false">
                <td width="90%" align="left" colspan="4">
                    <p style="float: left; margin-top: 8px;">
                        电子邮件确认：请输入验证码</p><asp:TextBox ID="txtEmailConfirmCode" runat="server" ReadOnly="False" CssClass="TEXT" Width="100px" ToolTip="验证码不区分大小写" MaxLength="34"></asp:TextBox>
                    <asp:Button ID="btnConfirmEmail" runat="server" Text="确定" CssClass="ButtonCss" Height="22px" Width="60px" OnClick="btnConfirmEmail_Click" />
                    <asp:Label ID="Label2" runat="server" ForeColor="Red" Text="如果较长时间未接收到确认信件，请检查电子邮件地址并重新更新"></asp:Label></td>
            </tr>
        </table>
             <table width="90%" border="0" align="center" cellpadding="2" cellspacing="1" class="GVBody">
            <tr class="TableRow">
                <td width="90%" align="left" colspan="4">
                    <asp:Label ID="TipPostInfo" runat="server" Width="80%"></asp:Label>
                </td>
            </tr>
         </table>
         <div id="postsdiv" style="padding: 0px; margin: 0px; width: 100%; height: 300px; overflow: auto;">
        <asp:GridView ID="CtrlGrid" runat="server" CssClass="GVBody" style="margin-top:1px;" Width="90%" AllowSorting="True" CellSpacing="1" CellPadding="3" BorderWidth="0px" AutoGenerateColumns="False" AllowPaging="True" OnRowDataBound="CtrlGrid_RowDataBound">
            <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
            <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
            <RowStyle CssClass="GVRow" ForeColor="#003399" HorizontalAlign="Center" />
            <HeaderStyle CssClass="GVHeader" Wrap="False" />
            <Columns>
                <asp:BoundField DataField="PostName" HeaderText="岗位名称">
                    <ItemStyle Width="20%" />
                </asp:BoundField>
                <asp:TemplateField HeaderText="岗位所属机构或工作组">
                    <ItemTemplate>
                                            <asp:Label ID="Label3" runat="server" Text='<%# GetFullDepName(long.Parse(Eval("DEPOID").ToString())) %>'></asp:Label>
                                        </ItemTemplate>
                    <HeaderStyle Width="20%" />
                    <ItemStyle HorizontalAlign="Center" />
                </asp:TemplateField>
                <asp:TemplateField HeaderText="岗位人员">
                    <ItemTemplate>
                                            <asp:Label ID="Label4" runat="server" ToolTip='<%# GetUserByPost(long.Parse(Eval("PostOID").ToString())) %>' Text='<%# CutString(GetUserByPost(long.Parse(Eval("PostOID").ToString())), 25) %>'></asp:Label>                                            
                                        </ItemTemplate>
                    <HeaderStyle Width="30%" />
                    <ItemStyle HorizontalAlign="Center" />
                </asp:TemplateField>
                <asp:TemplateField HeaderText="岗位功能权限">
                    <ItemTemplate>
                                            <asp:Label ID="Label5" runat="server" Text='<%# GetPostRights(long.Parse(Eval("PostOID").ToString())) %>'></asp:Label>                                            
                                        </ItemTemplate>
                    <HeaderStyle Width="30%" />
                    <ItemStyle HorizontalAlign="Center" />
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
         </div>
    </form>
</body>
</html>
