<%@ Page Language="C#" AutoEventWireup="true" ClientIDMode="AutoID" CodeBehind="SelectDepPostUserMain.aspx.cs" Inherits="SelectOptions_SelectDepPostUserMain" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>根据岗位选择人</title>
    <link href="../Css/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function CheckData() { return document.getElementById("txtUserNameCn").value.replace(/\s/g, "") != ""; }
        // Enter in the search box searches (dosearch is the page's postback of btnByUser)
        function onsearchtxtclk() {
            if (window.event.keyCode == 13) {
                window.event.preventDefault();
                if (CheckData()) dosearch();
            }
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Label ID="lblDep" runat="server" Text="Label"></asp:Label>
            <asp:TextBox ID="txtUserNameCn" runat="server" CssClass="TEXT" Width="80px" Visible="false"></asp:TextBox>
            <asp:ImageButton ID="btnByUser" runat="server" Visible="false" ImageUrl="~/Images/TreeTop/s_seach.gif" ImageAlign="AbsMiddle" OnClientClick="javascript:return CheckData(); " OnClick="btnByUser_Click" />
            <asp:Button ID="btnSelOnJobUsers" runat="server" ToolTip="若用户有多个岗位，只会被选取一次" Text="选中全部用户" CssClass="ButtonCss" OnClick="btnSelOnJobUsers_Click" />
            <asp:Button ID="btnBypost" runat="server" CssClass="ButtonCss" Text="返回" Visible="false" Width="42px" OnClick="btnBypost_Click" />
        </div>
        <asp:GridView ID="CtrlGrid" runat="server" CssClass="margin-5" Width="98%" CellSpacing="1" CellPadding="3" BorderWidth="0px" AutoGenerateColumns="False" DataKeyNames="OID" OnRowDataBound="CtrlGrid_RowDataBound">
            <EmptyDataTemplate><span style="color: #ff3333">暂无岗位 </span></EmptyDataTemplate>
            <Columns>
                <asp:TemplateField HeaderText="根据部门下岗位选择用户">
                    <ItemTemplate>
                        <div align="left"><strong>岗位名称：【<%# Eval("Name") %>】</strong><br />
                            <asp:CheckBoxList ID="chkUser" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="chkUser_SelectedIndexChanged">
                                <asp:ListItem Enabled="false" Text="暂无用户"></asp:ListItem>
                            </asp:CheckBoxList></div>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:GridView ID="CtrlGridUser" runat="server" Width="98%" CellSpacing="1" CellPadding="3" BorderWidth="0px" AutoGenerateColumns="False" DataKeyNames="OID" Visible="false" OnRowDataBound="CtrlGridUser_RowDataBound">
            <EmptyDataTemplate><span style="color: #ff3333">暂无用户 </span></EmptyDataTemplate>
            <Columns>
                <asp:TemplateField HeaderText="用户">
                    <ItemTemplate>
                        <div align="left"><%# Eval("UserNameHtml") %>
                            <asp:CheckBoxList ID="chkPost" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkPost_SelectedIndexChanged">
                                <asp:ListItem Enabled="false"></asp:ListItem>
                            </asp:CheckBoxList></div>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:GridView ID="CtrlGrid2" runat="server" Width="98%" CellSpacing="1" CellPadding="3" BorderWidth="0px" AutoGenerateColumns="False" DataKeyNames="SelectOptionsValue" OnRowDeleting="CtrlGrid2_RowDeleting">
            <Columns>
                <asp:BoundField HeaderText="已选岗位用户信息" DataField="SelectOptionsShow" />
                <asp:CommandField ShowDeleteButton="True" />
            </Columns>
        </asp:GridView>
        <div align="center">
            <asp:Button ID="btnClearSel" runat="server" CssClass="ButtonCss" Text="清除选择" OnClick="btnClearSel_Click" />
            <asp:Button ID="btnOk" runat="server" CssClass="ButtonCss" Text="确　定" OnClick="btnOk_Click" />
            <asp:Button ID="btnCancle" runat="server" CssClass="ButtonCss" Text="取　消" OnClick="btnCancle_Click" />
        </div>
    </form>
</body>
</html>
