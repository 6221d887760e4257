<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="DepManage_Main" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>机构管理</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />
    <script language="javascript" type="text/javascript" src="../../JS/ENG_DEPARTMENT.js"></script>
    <script language="javascript" type="text/javascript" src="../../Js/ModalDialog.js"></script>
    <script language="javascript" type="text/javascript">
        var dc = document.getElementById.bind(document);
        // The department's parent, picked in a dialog (UserControl/DepSelect.aspx: "name:oid", without the department's own
        // subtree): its name shows, the OID is posted.
        function SelDep(Parentoid) {
            var dlg = createMDIWindow("选择机构", 300, 500);
            dlg.setURL("../UserControl/DepSelect.aspx?Isup=1&OID=" + dc("hidCurDepoid").value);
            dlg.setCloseHandler(function (d, s) { if (s) { dc(Parentoid).value = s.split(":")[0]; dc(Parentoid + "Value").value = s.split(":")[1]; } });
            dlg.show();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnUpdate">
        <table class="maintable" cellpadding="0" cellspacing="1" align="center">
            <tr class="altertdtitle">
                <td>
                    <asp:Label ID="lblNavigate" runat="server" Text="机构管理"></asp:Label>
                </td>
                <td align="right">
                    <asp:Button ID="btnAddSubDept" runat="server" Text="添加下级机构" CssClass="ButtonCssTopMuch" OnClick="btnAddSubDept_Click" />
                    <asp:Button ID="btnAddSameLevelDep" runat="server" Text="添加同级机构" CssClass="ButtonCssTopMuch" OnClick="btnAddSameLevelDep_Click" />
                    <asp:Button ID="btnDelete" runat="server" Text="删除当前机构" CssClass="ButtonCssTopMuch" OnClientClick="javascript:return confirm('您确认要删除吗?');" OnClick="btnDelete_Click" />
                    <asp:Button ID="btnModifyOrder" runat="server" Text="调整下属机构顺序" CssClass="ButtonCssTopMuch" OnClick="btnModifyOrder_Click" />
                    <asp:Button ID="btnAddWorkGroup" runat="server" Text="添加工作组" CssClass="ButtonCssTopMuch" OnClick="btnAddWorkGroup_Click" />
                    <asp:Button ID="btnShowPost" runat="server" Text="查看岗位" CssClass="ButtonCssTopMuch" OnClick="btnShowPost_Click" />
                    <asp:Button ID="btnShowUser" runat="server" Text="查看用户" CssClass="ButtonCssTopMuch" OnClick="btnShowUser_Click" />
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    部门编号:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtCode" runat="server" ReadOnly="false" CssClass="TEXT" Width="395px" ToolTip="文本，长度30字符" MaxLength="30"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    部门简称:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtShortname" runat="server" ReadOnly="false" CssClass="TEXT" Width="395px" ToolTip="文本，长度64字符" MaxLength="64"></asp:TextBox><span style="color: #ff3333">*</span></td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    部门全称:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtLongname" runat="server" ReadOnly="false" CssClass="TEXT" Width="395px" ToolTip="文本，长度200字符" MaxLength="200"></asp:TextBox><span style="color: #ff3333">*</span>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right" id="TD1">
                    <a id="link1" runat="server" href="javascript:SelDep('selTxtParentoid')"><span style="color: blue" id="SPAN1">所属机构:</span></a></td>
                <td width="80%" align="left">
                    <asp:TextBox ID="selTxtParentoid" runat="server" BackColor="#E0E0E0" CssClass="TEXT" ReadOnly="True" Width="395px"></asp:TextBox>
                    <asp:HiddenField ID="selTxtParentoidValue" runat="server" />
                    <asp:HiddenField ID="hidCurDepoid" runat="server" />
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    部门类型:</td>
                <td width="80%" align="left">
                    <asp:DropDownList ID="drpType" runat="server" CssClass="TEXT" Width="395px">
                    </asp:DropDownList>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    地址:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtAddress" runat="server" ReadOnly="false" CssClass="TEXT" Width="395px" ToolTip="文本，长度200字符" MaxLength="200"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    邮编:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtZip" runat="server" ReadOnly="false" CssClass="TEXT" Width="395px" ToolTip="文本，长度6字符" MaxLength="6"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    联系方式:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtContact" runat="server" ReadOnly="false" CssClass="TEXT" Width="395px" ToolTip="文本，长度100字符" MaxLength="100"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    备注:</td>
                <td width="80%" align="left">
                    <asp:TextBox ID="txtMemo" runat="server" ReadOnly="false" CssClass="textarea" Width="395px" ToolTip="文本，长度200字符" MaxLength="200" TextMode="MultiLine"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                </td>
                <td width="80%" align="left">
                    <asp:Button ID="btnUpdate" runat="server" Text="更 新" CssClass="ButtonCss" OnClientClick="javascript:return CheckData()" Height="22px" Width="60px" OnClick="btnUpdate_Click" /></td>
            </tr>
            <tr class="altertdwhite">
                <td align="right">
                    操作提示:</td>
                <td width="80%" align="left">
                    <asp:Label ID="TipInfo" runat="server" Width="80%" ForeColor="Red"></asp:Label>
                </td>
            </tr>
            <tr class="altertd">
                <td align="right">
                    下属情况:</td>
                <td width="80%" align="left">
                    下级机构 <font color="red"><%= subdep %></font> 个，
                    岗位 <font color="red"><%= subpost %></font> 个，
                    用户 <font color="red"><%= subuser %></font> 个，
                    <a href="ShowWorkGroup.aspx?OID=<%= hidCurDepoid.Value %>">工作组</a> <font color="red"><%= subgroup %></font> 个
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
