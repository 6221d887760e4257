<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectDepPostUserSingleMain.aspx.cs" Inherits="SelectOptions_SelectDepPostUserSingleMain" ValidateRequest="true" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>根据岗位选择人</title>
    <link href="../Css/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function CheckData() {
            if (document.getElementById("txtUserNameCn").value.replace(/\s/g, "") == "") {
                alert("请输入要查找的用户名！");
                return false;
            }
            return true;
        }
        // Enter in the search box searches (dosearch is the page's postback of btnByUser)
        function onsearchtxtclk() {
            if (window.event.keyCode == 13) {
                window.event.preventDefault();
                if (CheckData()) dosearch();
            }
        }
        function Checkradio() {
            var r = document.getElementsByName("userrad");
            for (var i = 0; i < r.length; i++) if (r[i].checked) return true;
            alert("请选择用户！");
            return false;
        }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <div id="udiv1" style="width: 100%; height: 25px; white-space: nowrap; padding-left: 2px; padding-top: 5px; text-align: center;">
        <asp:Label ID="lblDep" runat="server" Text="Label" Font-Bold="True"></asp:Label>
    </div>
    <div id="udiv2" style="width: 100%; height: 25px; white-space: nowrap; padding-left: 2px; text-align: center;">
        查找用户：<asp:TextBox ID="txtUserNameCn" runat="server" CssClass="TEXT" Width="80px" Visible="False"></asp:TextBox><asp:ImageButton ID="btnByUser" runat="server" TabIndex="1" Visible="False" OnClientClick="javascript:return CheckData(); " ImageAlign="AbsMiddle" ImageUrl="~/Images/TreeTop/s_seach.gif" OnClick="btnByUser_Click" />
        <asp:Button ID="btnBypost" runat="server" CssClass="ButtonCss" Text="返回" Visible="False" TabIndex="2" OnClick="btnBypost_Click" />
    </div>
    <div id="udiv3" style="width: 100%; height: 100px; padding-left: 2px; overflow: auto;">
        <asp:GridView ID="CtrlGrid" runat="server" CssClass="margin-5" Width="98%" AllowSorting="True"
            CellSpacing="1" CellPadding="3" BorderWidth="0px" BackColor="#67ABE6" AutoGenerateColumns="False"
            PageSize="13" DataKeyNames="OID" OnRowDataBound="CtrlGrid_RowDataBound">
            <EmptyDataTemplate>
                <span style="color: #ff3333">暂无岗位 </span>
            </EmptyDataTemplate>
            <AlternatingRowStyle BackColor="#EBF3FF" Wrap="True" />
            <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
            <RowStyle BackColor="White" ForeColor="#003399" HorizontalAlign="Center" />
            <PagerStyle BackColor="#EBF3FF" BorderColor="White" ForeColor="#003399" />
            <HeaderStyle BackColor="#5491DA" Font-Bold="True" ForeColor="White" HorizontalAlign="Center" Font-Size="9pt" />
            <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" />
            <Columns>
                <asp:TemplateField HeaderText="根据部门下岗位选择用户">
                    <ItemTemplate>
                        <strong>【<%# Eval("Name") %>】</strong><br />
                    </ItemTemplate>
                    <ItemStyle HorizontalAlign="Left" />
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:GridView ID="CtrlGridUser" runat="server" CssClass="margin-5" Width="98%" AllowSorting="True"
            CellSpacing="1" CellPadding="3" BorderWidth="0px" BackColor="#67ABE6" AutoGenerateColumns="False"
            DataKeyNames="OID" Visible="False" OnRowDataBound="CtrlGridUser_RowDataBound">
            <EmptyDataTemplate>
                <span style="color: #ff3333">暂无用户 </span>
            </EmptyDataTemplate>
            <AlternatingRowStyle BackColor="#EBF3FF" Wrap="True" />
            <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
            <RowStyle BackColor="White" ForeColor="#003399" HorizontalAlign="Center" />
            <PagerStyle BackColor="#EBF3FF" BorderColor="White" ForeColor="#003399" />
            <HeaderStyle BackColor="#5491DA" Font-Bold="True" ForeColor="White" HorizontalAlign="Center" Font-Size="9pt" />
            <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" />
            <Columns>
                <asp:TemplateField HeaderText="用户">
                    <ItemTemplate>
                    <div align="left">
                        <strong>用户名：【<%# Eval("UserNameHtml") %>】</strong><br /></div>
                    </ItemTemplate>
                    <ItemStyle HorizontalAlign="Left" />
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </div>
    <div id="udiv4" style="width: 100%; height: 25px; white-space: nowrap; padding-left: 2px; padding-top: 2px; text-align: center;">
        <asp:Button ID="btnOk" runat="server" Text="确　定" CssClass="ButtonCss" OnClientClick="javascript:return Checkradio(); " TabIndex="3" OnClick="btnOk_Click" />&nbsp;
        <asp:Button ID="btnCancle" runat="server" Text="取　消" CssClass="ButtonCss" TabIndex="4" OnClick="btnCancle_Click" />
    </div>
    </form>
</body>
</html>
