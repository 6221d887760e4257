<%@ Page Language="C#" AutoEventWireup="true" ClientIDMode="AutoID" CodeBehind="Main.aspx.cs" Inherits="SelectOptions_SelectBulletinNotice_Main" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>根据岗位选择人</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function CheckData() {
            if (document.getElementById("txtUserNameCn").value.replace(/\s/g, "") == "") {
                alert("请输入要查找的用户名！");
                return false;
            }
            return true;
        }
    </script>
</head>
<body scroll="auto">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" align="center" width="100%">
            <tr>
                <td valign="middle" class="NavigationBarRow">
                    <div class="TopMenu" style="vertical-align: middle">
                        <div id="divTop">&nbsp;</div>
                        <div class="divTop">
                            用户名：<asp:TextBox ID="txtUserNameCn" CssClass="TEXT" runat="server" Width="80px"
                                Visible="False"></asp:TextBox>
                            <asp:ImageButton ID="btnByUser" runat="server" ImageUrl="~/Images/TreeTop/s_seach.gif"
                                ImageAlign="AbsMiddle" OnClientClick="javascript:return CheckData(); " OnClick="btnByUser_Click"
                                Visible="False" TabIndex="1" />
                            <asp:Button ID="btnBypost" CssClass="ButtonCss" runat="server" Text="返回" Width="42px"
                                OnClick="btnBypost_Click" TabIndex="2" Visible="False" align="absmiddle" />
                    </div>
                    <div style="height: 500px; overflow: auto; text-align: center; vertical-align: top">
                        <asp:GridView ID="CtrlGrid" runat="server" BackColor="#67ABE6" CellPadding="3" CssClass="margin-5"
                            AutoGenerateColumns="False" DataKeyNames="OID" Width="96%" AllowSorting="True"
                            CellSpacing="1" PageSize="13" BorderWidth="0px" OnRowDataBound="CtrlGrid_RowDataBound">
                            <RowStyle ForeColor="#003399" BackColor="White" HorizontalAlign="Center" />
                            <AlternatingRowStyle BackColor="#EBF3FF" Wrap="true" />
                            <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" />
                            <PagerStyle BackColor="#EBF3FF" BorderColor="White" ForeColor="#003399" />
                            <HeaderStyle BackColor="#5491DA" Font-Bold="True" Font-Size="9pt" ForeColor="White"
                                HorizontalAlign="Center" />
                            <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
                            <Columns>
                                <asp:TemplateField HeaderText="根据部门下岗位选择用户">
                                    <ItemTemplate>
                                        <div align="left">
                                            <strong>岗位名称：【<%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %>】</strong><br />
                                            <asp:CheckBoxList ID="chkUser" runat="server" RepeatDirection="Horizontal" AutoPostBack="True"
                                                OnSelectedIndexChanged="chkUser_SelectedIndexChanged">
                                                <asp:ListItem Text="暂无用户" Enabled="false"></asp:ListItem>
                                            </asp:CheckBoxList>
                                        </div>
                                    </ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                            <EmptyDataTemplate>
                                <span style="color: #ff3333">暂无岗位 </span>
                            </EmptyDataTemplate>
                        </asp:GridView>
                        <asp:GridView ID="CtrlGridUser" runat="server" BackColor="#67ABE6" CellPadding="3" DataKeyNames="OID"
                            AutoGenerateColumns="False" Width="96%" AllowSorting="True" CellSpacing="1" Visible="False"
                            BorderWidth="0px" CssClass="margin-5" OnRowDataBound="CtrlGridUser_RowDataBound">
                            <RowStyle ForeColor="#003399" BackColor="White" HorizontalAlign="Center" />
                            <AlternatingRowStyle BackColor="#EBF3FF" Wrap="true" />
                            <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" />
                            <PagerStyle BackColor="#EBF3FF" BorderColor="White" ForeColor="#003399" />
                            <HeaderStyle BackColor="#5491DA" Font-Bold="True" Font-Size="9pt" ForeColor="White"
                                HorizontalAlign="Center" />
                            <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
                            <Columns>
                                <asp:TemplateField HeaderText="用户">
                                    <ItemTemplate>
                                        <div align="left">
                                            <strong>用户名：【<%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %>】</strong><br />
                                            <asp:CheckBoxList ID="chkPost" runat="server" AutoPostBack="True" OnSelectedIndexChanged="chkPost_SelectedIndexChanged">
                                                <asp:ListItem Enabled="false"></asp:ListItem>
                                            </asp:CheckBoxList>
                                        </div>
                                    </ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                            <EmptyDataTemplate>
                                <span style="color: #ff3333">暂无用户 </span>
                            </EmptyDataTemplate>
                        </asp:GridView>
                        &nbsp;&nbsp;
                        <asp:GridView ID="CtrlGrid2" runat="server" BackColor="#67ABE6" CellPadding="3" AutoGenerateColumns="False"
                            DataKeyNames="SelectOptionsValue" Width="96%" AllowSorting="True" CellSpacing="1"
                            BorderWidth="0px" CssClass="margin-5" OnRowDeleting="CtrlGrid2_RowDeleting">
                            <RowStyle ForeColor="#003399" BackColor="White" HorizontalAlign="Center" />
                            <AlternatingRowStyle BackColor="#EBF3FF" Wrap="true" />
                            <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" />
                            <PagerStyle BackColor="#EBF3FF" BorderColor="White" ForeColor="#003399" />
                            <HeaderStyle BackColor="#5491DA" Font-Bold="True" Font-Size="9pt" ForeColor="White"
                                HorizontalAlign="Center" />
                            <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
                            <Columns>
                                <asp:BoundField HeaderText="已选岗位用户信息" DataField="SelectOptionsShow"></asp:BoundField>
                                <asp:CommandField ShowDeleteButton="True" DeleteText="取消" />
                            </Columns>
                            <EmptyDataTemplate>
                                <span style="color: #ff3333">尚未选择</span>
                            </EmptyDataTemplate>
                        </asp:GridView>
                        </div>
                        <br />
                        <asp:Button ID="btnOk" runat="server" Text="确　定" CssClass="ButtonCss" OnClick="btnOk_Click"
                            TabIndex="3" />&nbsp;
                        <asp:Button ID="btnCancle" runat="server" Text="取　消" CssClass="ButtonCss" OnClick="btnCancle_Click"
                            TabIndex="4" />
                    
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
