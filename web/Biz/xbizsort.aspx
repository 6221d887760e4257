<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Biz_xbizsort.aspx.cs" Inherits="Biz_xbizsort" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>设置排序</title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function onadd() {
            var list = document.getElementById("listCols");
            if (list.selectedIndex < 0) {
                alert("请选择列。");
                return false;
            }
            document.getElementById("hdSortDir").value = confirm("升序排列？（确定：升序，取消：降序）") ? "ASC" : "DESC";
            return true;
        }
        function onseledcols() {
            var list = document.getElementById("listSelCols");
            if (list.selectedIndex < 0) {
                alert("请选择已选列。");
                return false;
            }
            return true;
        }
    </script>
</head>
<body scroll="no" style="padding: 5px;">
    <form id="form1" runat="server">
    <input id="hdSortDir" name="hdSortDir" type="hidden" />
    <table border="0" cellpadding="2" cellspacing="0" style="width: 100%; height: 100%">
        <tr>
            <td style="width: 45%;">
                <asp:ListBox ID="listCols" runat="server" Width="100%" Height="100%"></asp:ListBox>
            </td>
            <td style="width: 10%;" align="center" valign="middle">
                <asp:Button ID="btnAdd" runat="server" CssClass="imgbtn" OnClientClick="return onadd()" Text="加入" OnClick="btnAdd_Click" /><br />
                <asp:Button ID="btnRemove" runat="server" CssClass="imgbtn" OnClientClick="return onseledcols()" Text="移除" OnClick="btnRemove_Click" /><br />
                <asp:Button ID="btnClear" runat="server" CssClass="imgbtn" Text="清除" OnClick="btnClear_Click" /><br />
                <asp:Button ID="btnMoveUp" runat="server" CssClass="imgbtn" OnClientClick="return onseledcols()" Text="上移" OnClick="btnMoveUp_Click" /><br />
                <asp:Button ID="btnMoveDown" runat="server" CssClass="imgbtn" OnClientClick="return onseledcols()" Text="下移" OnClick="btnMoveDown_Click" />
            </td>
            <td style="width: 45%;">
                <asp:ListBox ID="listSelCols" runat="server" Width="100%" Height="100%"></asp:ListBox>
            </td>
        </tr>
        <tr>
            <td colspan="3" style="height: 30px;" align="center">
                <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" Text="确 定" OnClick="btnOK_Click" />&nbsp;
                <input type="button" value="取 消" class="imgbtn" onclick="window.close()"/>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
