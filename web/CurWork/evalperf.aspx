<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="evalperf.aspx.cs" Inherits="CurWork_evalperf" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>评分</title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    // Lets only digits (and one point when decimals are allowed) be typed.
    function IsNumeric(neg, intLen, decLen) {
        var e = window.event, k = e ? (e.keyCode || e.which) : 0;
        if (k && (k < 48 || k > 57) && !(decLen > 0 && k == 46)) e.returnValue = false;
    }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <div style="padding: 3px; font-size: 10pt;">
        <asp:Label ID="lbTip" runat="server"></asp:Label><asp:Label ID="lbScore" runat="server" ForeColor="Red"></asp:Label>
        <asp:Label ID="lbTotal" runat="server"></asp:Label>
    </div>
    <asp:GridView ID="gvCtrl" runat="server" AutoGenerateColumns="False" CssClass="GVBody" Width="100%" CellPadding="3" OnRowDataBound="gvCtrl_RowDataBound">
        <HeaderStyle CssClass="GVHeader" />
        <RowStyle CssClass="GVRow" />
        <Columns>
            <asp:BoundField DataField="_XH" HeaderText="序号" />
            <asp:BoundField DataField="RULEDESC" HeaderText="评分项目" />
            <asp:BoundField DataField="_RULEREALSCORE" HeaderText="标准分" />
            <asp:TemplateField HeaderText="得分">
                <ItemTemplate><asp:TextBox ID="txtScore" runat="server" Width="50px"></asp:TextBox></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <div style="text-align: center; padding: 5px;">
        <asp:Button ID="btnSave" runat="server" CssClass="imgbtn" Text="保  存" OnClick="btnSave_Click" />
        <asp:Button ID="btnClear" runat="server" CssClass="imgbtn" Text="清除评分" OnClick="btnClear_Click" OnClientClick="return confirm('确定要清除评分吗？')" />
        <input type="button" class="imgbtn" value="关  闭" onclick="window.close();" />
    </div>
    </form>
</body>
</html>
