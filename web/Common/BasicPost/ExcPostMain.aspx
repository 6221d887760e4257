<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExcPostMain.aspx.cs" Inherits="BasicPost_ExcPostMain" %>


<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>业务规划业务信息</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />

    <script language="javascript" type="text/javascript" src="../../JS/GridControl.js"></script>
    <script language="javascript" type="text/javascript">
    function CheckAll()
    {
        var all = document.getElementById("chkAll");
        var inputs = document.getElementsByTagName("input");
        for (var i = 0; i < inputs.length; i++)
        {
            if (inputs[i].type == "checkbox" && inputs[i].id.indexOf("chkBasicPost") >= 0)
            {
                inputs[i].checked = all.checked;
            }
        }
    }
    </script>

</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width="100%">
            <tr>
                <td align="left" style="height: 24px">
                    <%=Server.HtmlEncode(basicPostName) %>
                </td>
                <td align="right" style="height: 24px">
                    &nbsp;<asp:Button ID="btnDelete" runat="server" Text="删除选择互斥岗位" CssClass="ButtonCssTop"
                        Width="120px" OnClick="btnDelete_Click" />&nbsp;<asp:Button ID="btnReturn" runat="server"
                            Text="返回" CssClass="ButtonCssTop" Width="80px" OnClick="btnReturn_Click" />
                </td>
            </tr>
            <tr>
                <td colspan="2" align="center">
                    <table border="0" cellpadding="0" cellspacing="0" width="98%">
                        <tr>
                            <td align="left">
                                <asp:TextBox ID="txtName" runat="server" CssClass="TEXT"></asp:TextBox>
                                &nbsp;&nbsp;&nbsp;
                                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="搜　索" OnClick="btnSearch_Click1" /></td>
                            <td class="sright34">
                            </td>
                        </tr>
                    </table>
                    <asp:GridView ID="CtrlGrid" runat="server" Width="98%" AllowPaging="True" AutoGenerateColumns="False"
                        BackColor="#C5C5C5" BorderWidth="0px" CellPadding="0" CellSpacing="1" AllowSorting="True"
                        PageSize="15" BorderStyle="None" DataKeyNames="POST1,POST2" OnPageIndexChanging="CtrlGrid_PageIndexChanging"
                        OnRowDataBound="CtrlGrid_RowDataBound">
                        <EmptyDataTemplate>
                            <span style="color: #ff3333">暂无互斥岗位信息 </span>
                        </EmptyDataTemplate>
                        <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                        <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                        <RowStyle BackColor="White" HorizontalAlign="Center" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                        <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
                        <Columns>
                            <asp:TemplateField HeaderText='<input name="chkAll" type="checkbox" id="chkAll" onclick="CheckAll()" value="checkbox">'>
                                <ItemTemplate>
                                    <asp:CheckBox ID="chkBasicPost" runat="server" />
                                </ItemTemplate>
                                <HeaderStyle Width="10%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="互斥信息">
                                <ItemTemplate>
                                    <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                        <tr>
                                            <td width="45%" align="center">
                                                <img src="../../Images/Icon/Post.gif" /><%# Server.HtmlEncode(Convert.ToString(Eval("Name1"))) %>
                                            </td>
                                            <td width="10%" align="center">
                                                <img src="../../Images/Icon/Exc.gif" />
                                            </td>
                                            <td width="45%" align="center">
                                                <img src="../../Images/Icon/Post.gif" /><%# Server.HtmlEncode(Convert.ToString(Eval("Name2"))) %>
                                            </td>
                                        </tr>
                                    </table>
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                        <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast"
                            NextPageText="下一页" PreviousPageText="上一页" />
                    </asp:GridView>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
