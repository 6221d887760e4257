<%@ Page Language="C#" AutoEventWireup="true" Inherits="DepAdmin_WorkGroupMain" CodeBehind="WorkGroupMain.aspx.cs" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>无标题页</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />

    <script language="javascript" type="text/javascript" src="../../JS/ENG_DEPARTMENT.js"></script>
    <script language="javascript" type="text/javascript" src="../../Js/ModalDialog.js"></script>
    <script language="javascript" type="text/javascript">
        var dc = document.getElementById.bind(document);
        // The group's department (UserControl/DepSelect.aspx: "name:oid") or work group (SelectOptions/SelectDepAndGroup.aspx:
        // "name$oid"), picked in a dialog: its name shows, the OID is posted.
        function SelDep(Parentoid) { SelParent("选择机构", "../UserControl/DepSelect.aspx", ":", Parentoid); }
        function SelWorkGroup(Parentoid) { SelParent("选择工作组", "../../SelectOptions/SelectDepAndGroup.aspx", "$", Parentoid); }
        function SelParent(title, url, sep, Parentoid) {
            var dlg = createMDIWindow(title, 300, 500);
            dlg.setURL(url);
            dlg.setCloseHandler(function (d, s) { if (s) { dc(Parentoid).value = s.split(sep)[0]; dc(Parentoid + "Value").value = s.split(sep)[1]; } });
            dlg.show();
        }
    </script>
    
    
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnUpdate">
    <br />
        <br />
        <table class="maintable" cellpadding='0' cellspacing='1' align="center">
            <tr class="altertdtitle" align="middle" valign="baseline">
                <td class="altertdtitleleft">                   
                </td>
                <td class="altertdtitlemid">
                    <asp:Label runat="server" ID="lblNavigate" Text="工作组管理" Width="90%"></asp:Label>
                </td>
                <td align="right" style="height: 24px">
                    <asp:Button runat="server" ID="btnAddSubWorkGroup" CssClass="ButtonCssTop" Text="添加下级工作组"
                        OnClick="btnAddSubWorkGroup_Click" />
                    <asp:Button runat="server" ID="btnAddSameLevelWorkGroup" CssClass="ButtonCssTop" Text="添加同级工作组"
                        OnClick="btnAddSameLevelWorkGroup_Click" />
                    <asp:Button runat="server" ID="btnDelete" CssClass="ButtonCssTop" Text="删除当前工作组" OnClick="btnDelete_Click" />
                    <asp:Button ID="btnShowPost" runat="server" Text="查看岗位" CssClass="ButtonCssTop" OnClick="btnShowPost_Click" />
                    <asp:Button ID="btnShowUser" runat="server" Text="查看用户" CssClass="ButtonCssTop" OnClick="btnShowUser_Click" />
                    <asp:TextBox runat="server" ID="txtCode" ReadOnly="false" CssClass="TEXT" Width="80%" ToolTip="文本，长度30字符"
                        MaxLength="30"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    工作组简称:</td>
                <td width="80%" align="left">
                    <asp:TextBox runat="server" ID="txtShortname" ReadOnly="false" CssClass="TEXT" Width="80%"
                        ToolTip="文本，长度64字符" MaxLength="64"></asp:TextBox><span style="color: #ff3333"> *</span></td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    工作组全称:</td>
                <td width="80%" align="left">
                    <asp:TextBox runat="server" ID="txtLongname" ReadOnly="false" CssClass="TEXT" Width="80%"
                        ToolTip="文本，长度200字符" MaxLength="200"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    <a id="link1" runat="server" href="javascript:SelDep('selTxtParentoid')"><span style="color: blue"
                        id="SPAN1">工作组所属:</span></a></td>
                <td width="80%" align="left">
                    <asp:TextBox runat="server" ID="selTxtParentoid" BackColor="#E0E0E0" CssClass="TEXT"
                        ReadOnly="True" Width="80%"></asp:TextBox>&nbsp;
                    <asp:HiddenField ID="selTxtParentoidValue" runat="server" />
                    <asp:HiddenField ID="hidCurDepoid" runat="server" />
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    地址:</td>
                <td width="80%" align="left">
                    <asp:TextBox runat="server" ID="txtAddress" ReadOnly="false" CssClass="TEXT" Width="80%"
                        ToolTip="文本，长度200字符" MaxLength="200"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    邮编:</td>
                <td width="80%" align="left">
                    <asp:TextBox runat="server" ID="txtZip" ReadOnly="false" CssClass="TEXT" Width="80%"
                        ToolTip="文本，长度6字符" MaxLength="6"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    联系方式:</td>
                <td width="80%" align="left">
                    <asp:TextBox runat="server" ID="txtContact" ReadOnly="false" CssClass="TEXT" Width="80%"
                        ToolTip="文本，长度100字符" MaxLength="100"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    备注:</td>
                <td width="80%" align="left">
                    <asp:TextBox runat="server" ID="txtMemo" ReadOnly="false" CssClass="textarea" Width="395px"
                        ToolTip="文本，长度200字符" MaxLength="200" TextMode="MultiLine"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                </td>
                <td width="80%" align="center">
                    <asp:Button runat="server" ID="btnUpdate" CssClass="ButtonCss" OnClientClick="javascript:return CheckData()"
                        Height="22px" Width="60px" Text="更 新" OnClick="btnUpdate_Click" /></td>
            </tr>
            <tr class="altertd">
                <td align="right">
                    操作提示:</td>
                <td width="80%" align="left">
                    <asp:Label runat="server" ID="TipInfo" Width="80%" ForeColor="Red"></asp:Label></td>
            </tr>
        </table>
    </form>
</body>
</html>
