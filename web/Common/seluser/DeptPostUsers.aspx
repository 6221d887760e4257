<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DeptPostUsers.aspx.cs" Inherits="Common_seluser_deptpostusers" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>无标题页</title>
    <link href="../../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        var isSearchingUsers = "<%= isSearchingUsers %>";
        // A user ticked or unticked where several may be chosen goes in or out of the picker's session list.
        function onseluser() {
            var o = event.srcElement;
            if (o.type != "checkbox") return;
            top.utlcmd(o.checked ? "addusermultisel" : "removeusermultisel", o.value);
            top.onbulksel();
        }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server" onsubmit="return savetvdivscrollpos(document.all.gvctrldiv);">
    <input id="tvdiv_scrollLeft" name="tvdiv_scrollLeft" type="hidden" value="<%= Request.Form["tvdiv_scrollLeft"] %>" />
    <input id="tvdiv_scrollTop" name="tvdiv_scrollTop" type="hidden" value="<%= Request.Form["tvdiv_scrollTop"] %>" />
    <table width="100%" cellspacing="0" cellpadding="0" border="0">
        <tr>
            <td>
                <div style="float: left; font-size: 9pt;">
                    <asp:TextBox ID="txtSearchUser" runat="server" ToolTip="请输入用户姓名(或拼音)进行查找" CssClass="inputbox" Width="80px"></asp:TextBox>
                </div>
                <div style="float: left; font-size: 9pt; padding-top: 2px; padding-right: 1px;">
                    <asp:ImageButton ID="imgbtnSearchUser" runat="server" OnClientClick="trycovertop()" ImageUrl="~/Images/works/seach.gif" OnClick="imgbtnSearchUser_Click" />
                </div>
                <div style="float: left; font-size: 9pt; padding-top: 1px;">
                    <asp:Button ID="btnSelOnJobUsers" runat="server" ToolTip="若用户有多个岗位，只会被选取一次" OnClientClick="trycovertop()" Width="82px" Text="选中全部用户" CssClass="imgbtn" OnClick="btnSelOnJobUsers_Click" />
                </div>
            </td>
        </tr>
        <tr>
            <td>
                <div id="gvctrldiv">
                    <asp:GridView ID="gvCtrl" runat="server" AutoGenerateColumns="False" Font-Size="9pt" CellSpacing="1" CellPadding="3" BorderWidth="0px" BackColor="#67ABE6" OnRowDataBound="gvCtrl_RowDataBound">
                        <EmptyDataTemplate>
                            <span disabled>暂无岗位</span>
                        </EmptyDataTemplate>
                        <AlternatingRowStyle BackColor="#EBF3FF" Wrap="True" />
                        <RowStyle BackColor="White" ForeColor="#003399" HorizontalAlign="Left" />
                        <HeaderStyle BackColor="#5491DA" Font-Bold="True" ForeColor="White" HorizontalAlign="Center" Font-Size="9pt" />
                        <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" />
                        <Columns>
                            <asp:TemplateField HeaderText="岗位用户列表">
                                <ItemTemplate>
                                    <strong><%# Eval("NameHtml") %></strong><br />
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
<script type="text/javascript">
// The list's scroll position goes with the page's post (tvdiv_scrollLeft, tvdiv_scrollTop) and comes back with it.
function reatoretvdivscrollpos(obj) {
    obj.scrollLeft = document.getElementById("tvdiv_scrollLeft").value;
    obj.scrollTop = document.getElementById("tvdiv_scrollTop").value;
}
function savetvdivscrollpos(obj) {
    if (obj) {
        document.getElementById("tvdiv_scrollLeft").value = obj.scrollLeft;
        document.getElementById("tvdiv_scrollTop").value = obj.scrollTop;
    }
    return true;
}
// The picker's wait cover (btncovertop of seldeptpostuser.aspx) while the page posts.
function trycovertop() {
    try { parent.btncovertop(); } catch (e) { }
}
if ("<%= tryrestoredivpos %>" == "1") reatoretvdivscrollpos(document.all.gvctrldiv);
</script>
</html>
