<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectNextLevelDep.aspx.cs" Inherits="SelectOptions_SelectNextLevelDep" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>选择下级机构</title>
    <base target="_self" />
    <link href="../Css/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <div><asp:Label ID="lblDep" runat="server" /></div>
    <asp:GridView ID="CtrlGrid" runat="server" AutoGenerateColumns="False" CssClass="GVBody" Width="100%" DataKeyNames="oid" OnRowDataBound="CtrlGrid_RowDataBound">
        <RowStyle CssClass="GVRow" /><HeaderStyle CssClass="GVHeader" />
        <Columns>
            <asp:TemplateField HeaderText="选择">
                <ItemTemplate><asp:CheckBox ID="chkDepName" runat="server" AutoPostBack="true" Text='<%# Eval("shortname") %>' OnCheckedChanged="chkDepName_CheckedChanged" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:GridView ID="CtrlGridDepHaveSelect" runat="server" AutoGenerateColumns="False" CssClass="GVBody" Width="100%" DataKeyNames="SelectOptionsValue"
        OnRowDeleting="CtrlGridDepHaveSelect_RowDeleting">
        <RowStyle CssClass="GVRow" /><HeaderStyle CssClass="GVHeader" />
        <Columns>
            <asp:BoundField DataField="SelectOptionsShow" HeaderText="已选机构" />
            <asp:CommandField ShowDeleteButton="True" DeleteText="移除" />
        </Columns>
    </asp:GridView>
    <div style="text-align: center;">
        <asp:Button ID="btnOk" runat="server" Text="确  定" CssClass="ButtonCss" OnClick="btnOk_Click" />
        <asp:Button ID="btnCancle" runat="server" Text="取  消" CssClass="ButtonCss" OnClick="btnCancle_Click" />
    </div>
    </form>
</body>
</html>
