<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addtemp.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_addtemp" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%= pageTitle %></title>
    <base target="_self" />
    <link href="../../../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        // t: "group" for grouping columns, "num" for the columns that are summed or averaged; the chosen column
        // goes in fieldArg and the add button that was clicked posts it
        var picked = false;
        function selcol(t) {
            if (picked) { picked = false; return true; }
            var btn = event.srcElement || event.target;
            var d = createMDIWindow('选择字段', 300, 420);
            d.setURL('selcolfortemp.aspx?t=' + t + '&tb=' + encodeURIComponent('<%= tbName %>'));
            d.setMask(true);
            d.setCloseHandler(function (d, v) { if (v) { document.forms[0].fieldArg.value = v; picked = true; btn.click(); } });
            d.show();
            return false;
        }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <input type="hidden" name="fieldArg" />
    <table>
        <tr class="inputRow">
            <td class="inputTDLabelw8c">模版名称：</td>
            <td class="inputTDCtrl"><asp:TextBox ID="txtName" runat="server" CssClass="inputbox" Width="300px"></asp:TextBox></td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c">统计周期：</td>
            <td class="inputTDCtrl">
                <asp:DropDownList ID="ddlPeriodType" runat="server">
                    <asp:ListItem Value="0">自定义</asp:ListItem>
                    <asp:ListItem Value="1">周</asp:ListItem>
                    <asp:ListItem Value="2">月</asp:ListItem>
                    <asp:ListItem Value="3">年</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw8c">分组字段：</td>
            <td class="inputTDCtrl">
                <asp:TextBox ID="txtGROUPCOLSDesc" runat="server" CssClass="inputbox" Width="300px" onfocus="this.blur()"></asp:TextBox>
                <asp:TextBox ID="txtGROUPCOLS" runat="server" style="display: none"></asp:TextBox>
                <asp:Button ID="btnAddGROUPCOLS" runat="server" Text="添加" CommandArgument="GROUPCOLS" OnClientClick="return selcol('group')" OnCommand="btnAddCols_Command" />
                <asp:Button ID="btnRemoveGROUPCOLS" runat="server" Text="移除" CommandArgument="GROUPCOLS" OnCommand="btnRemoveCols_Command" />
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c">记录数文字描述：</td>
            <td class="inputTDCtrl"><asp:TextBox ID="txtRECCOUNTDESC" runat="server" CssClass="inputbox" Width="300px"></asp:TextBox></td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw8c">合计字段：</td>
            <td class="inputTDCtrl">
                <asp:TextBox ID="txtSUMCOLSDesc" runat="server" CssClass="inputbox" Width="300px" onfocus="this.blur()"></asp:TextBox>
                <asp:TextBox ID="txtSUMCOLS" runat="server" style="display: none"></asp:TextBox>
                <asp:Button ID="btnAddSUMCOLS" runat="server" Text="添加" CommandArgument="SUMCOLS" OnClientClick="return selcol('num')" OnCommand="btnAddCols_Command" />
                <asp:Button ID="btnRemoveSUMCOLS" runat="server" Text="移除" CommandArgument="SUMCOLS" OnCommand="btnRemoveCols_Command" />
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c">平均字段：</td>
            <td class="inputTDCtrl">
                <asp:TextBox ID="txtAVGCOLSDesc" runat="server" CssClass="inputbox" Width="300px" onfocus="this.blur()"></asp:TextBox>
                <asp:TextBox ID="txtAVGCOLS" runat="server" style="display: none"></asp:TextBox>
                <asp:Button ID="btnAddAVGCOLS" runat="server" Text="添加" CommandArgument="AVGCOLS" OnClientClick="return selcol('num')" OnCommand="btnAddCols_Command" />
                <asp:Button ID="btnRemoveAVGCOLS" runat="server" Text="移除" CommandArgument="AVGCOLS" OnCommand="btnRemoveCols_Command" />
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw8c">统计处理时长：</td>
            <td class="inputTDCtrl">
                <asp:DropDownList ID="ddlCTPROCTIMES" runat="server">
                    <asp:ListItem Value="0">否</asp:ListItem>
                    <asp:ListItem Value="1">是</asp:ListItem>
                </asp:DropDownList>
                显示合计：
                <asp:DropDownList ID="ddlSHOWTOTALS" runat="server">
                    <asp:ListItem Value="1">是</asp:ListItem>
                    <asp:ListItem Value="0">否</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c">统计图纵轴：</td>
            <td class="inputTDCtrl">
                <asp:DropDownList ID="ddlAXISYCOL" runat="server">
                    <asp:ListItem Value="">(无)</asp:ListItem>
                    <asp:ListItem Value="_BZST_RECCT">记录数</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDCtrl" colspan="2" align="center">
                <asp:Button ID="btnSave" runat="server" CssClass="imgbtn" Width="70px" Text="保 存" OnClick="btnSave_Click" />
                <input type="button" class="imgbtn" style="width: 70px;" value="取 消" onclick="window.close();" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
