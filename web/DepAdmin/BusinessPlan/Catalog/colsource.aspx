<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="colsource.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_colsource" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>字段数据源设置</title>
    <base target="_self" />
    <link href="../../../Css/grid.css" type="text/css" rel="stylesheet" />
    <script language="javascript" type="text/javascript" src="../../../js/util.js"></script>
    <script type="text/javascript">
    function checkinput()
    {
        return confirm("确定修改吗？");
    }
    function onseldept()
    {
        if ("<%= canseldept %>" != "1")
        {
            return;
        }
    }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <table>
        <tr class="inputRow">
            <td class="inputTDLabelw8c">
                &nbsp;
            </td>
            <td class="inputTDCtrl">
                <asp:Label ID="lbCurCol" runat="server"></asp:Label>
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c">
                数据来源：
            </td>
            <td class="inputTDCtrl">
                <asp:DropDownList ID="ddlSource" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSource_SelectedIndexChanged">
                </asp:DropDownList>
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw8c">
                来源项目：
            </td>
            <td class="inputTDCtrl">
                <asp:DropDownList ID="ddlCol" runat="server">
                </asp:DropDownList>
                <asp:TextBox ID="txtColSourceItems" runat="server" Width="98%" ToolTip="(各数据项目之间请用分号隔开)" CssClass="inputbox" Visible="false"></asp:TextBox>
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c">
                来源关联筛选：
            </td>
            <td class="inputTDCtrl">
                <asp:DropDownList ID="ddlColFilter" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlColFilter_SelectedIndexChanged">
                </asp:DropDownList>
                <asp:TextBox ID="txtColFilterValue" runat="server" CssClass="inputbox"></asp:TextBox>
                <asp:CheckBox ID="chkColFilterRecursively" runat="server" CssClass="chkorrdbox" Text="含子项" />
                <br />
                <asp:Label ID="lbTipDept" runat="server" Visible="false" Text="(双击文本框可选择机构)" ForeColor="Gray"></asp:Label>
                <asp:Label ID="lbTipFmt" runat="server" Visible="false" Text="(输入格式：来源项目={当前表字段} 或 来源项目=指定值)" ForeColor="Gray"></asp:Label>
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw8c">
                &nbsp;
            </td>
            <td class="inputTDCtrl">
                <asp:CheckBox ID="chkSelValOnly" runat="server" CssClass="chkorrdbox" Text="录入时，不允许自行输入数据" />
                <asp:CheckBox ID="chkLNKOTHSAMEREFCOLS" runat="server" CssClass="chkorrdbox" Text="录入时，连带更新相同数据源的字段" />
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDCtrl" colspan="2" align="center">
                <asp:Button ID="btnSave" runat="server" CssClass="imgbtn" Width="70px" OnClientClick="return checkinput()" Text="保 存" OnClick="btnSave_Click" />
                <input type="button" class="imgbtn" style="width: 70px;" value="取 消" onclick="window.close();" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
