<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="delayeditems.aspx.cs" Inherits="common_delayeditems"
    Culture="auto" UICulture="auto" ValidateRequest="false" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="head" runat="server">
    <title>延时统计</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script type="text/javascript" src="../Js/CurWork/Include_Script0.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkstats.js"></script>
    <script type="text/javascript">
        var rootDeptOID = "<%= rootDeptOIDForSelection %>";
        var selRootDeptOID = "<%= rootDeptOIDForSelection %>";
        var isInECOS = "<%= NewAssistant.n_isInECOS %>";
        var maxExportRows = "<%= NewAssistant.maxExportRows %>";
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <input id="fieldCmd" name="fieldCmd" type="hidden" />
    <input id="fieldArg" name="fieldArg" type="hidden" />
    <input id="hdUTF8" name="hdUTF8" type="hidden" value="1" />
    <asp:HiddenField ID="hdLastSelType" runat="server" />
    <asp:HiddenField ID="hdSelDeptOrUserOID" runat="server" />
    <asp:HiddenField ID="hdSelBizOID" runat="server" />
    <table width="100%" border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td>
                <table width="100%" border="0" cellpadding="0" cellspacing="0">
                    <tr>
                        <td style="padding-left: 5px;">
                            <asp:Label ID="lbMngRootDeptName" runat="server" Font-Size="9pt" Text=""></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td style="padding-left: 5px;">
                            <asp:RadioButton ID="rdByDept" runat="server" CssClass="chkorrdbox" GroupName="seltype"
                                Text="按部门统计" Checked="True" />
                                        <asp:RadioButton ID="rdByUser" runat="server" CssClass="chkorrdbox" GroupName="seltype"
                                            Text="按人员统计" />
                                        <asp:Button ID="btnSelDeptOrUser" runat="server" Text="选择部门" CssClass="imgbtn" OnClientClick="return onseldeptoruser()" /><asp:TextBox ID="txtDeptOrUserName" CssClass="inputbox" Width="200px" runat="server"></asp:TextBox>
                                        <asp:Button ID="btnSelBiz" runat="server" Text="选择流程" CssClass="imgbtn" OnClientClick="return onselbiz()" /><asp:TextBox ID="txtBizName" CssClass="inputbox" Width="200px" runat="server"></asp:TextBox>
                                    </td>
                                </tr>
                                <tr>
                                    <td style="padding-left: 5px;">
                                        <span>工作项到达时间从：</span><asp:TextBox ID="txtStartDate" ToolTip="双击选择日期" runat="server" Width="80px" CssClass="inputbox"></asp:TextBox>
                                        <span>到：</span><asp:TextBox ID="txtEndDate" ToolTip="双击选择日期" runat="server" Width="80px" CssClass="inputbox"></asp:TextBox>
                                        <span>工作项状态：</span><asp:DropDownList ID="ddlWorkItemState" runat="server">
                                            <asp:ListItem Selected="True" Value="-1">(全部)</asp:ListItem>
                                            <asp:ListItem Value="1">未处理</asp:ListItem>
                                            <asp:ListItem Value="2">已处理</asp:ListItem>
                                        </asp:DropDownList>
                                        <span>业务状态：</span><asp:DropDownList ID="ddlProcState" runat="server">
                                            <asp:ListItem Selected="True" Value="-1">(全部)</asp:ListItem>
                                            <asp:ListItem Value="2">运行中</asp:ListItem>
                                            <asp:ListItem Value="4">已暂停</asp:ListItem>
                                            <asp:ListItem Value="10">已结束</asp:ListItem>
                                            <asp:ListItem Value="14">被中止</asp:ListItem>
                                        </asp:DropDownList>
                                        <span>工作紧急程度：</span><asp:DropDownList ID="ddlWorkImportance" runat="server" Font-Size="9pt">
                                            <asp:ListItem Value="-1" Selected="True">全部</asp:ListItem>
                                            <asp:ListItem Value="0">一般</asp:ListItem>
                                            <asp:ListItem Value="1">紧急</asp:ListItem>
                                            <asp:ListItem Value="2">非常紧急</asp:ListItem>
                                        </asp:DropDownList>
                                        <asp:Label ID="lbImpLevel" runat="server" Font-Size="9pt" Visible="False"></asp:Label><asp:DropDownList ID="ddlImpLevel" runat="server"  Visible="false">
                                        <asp:ListItem Value="" Selected="True">(全部)</asp:ListItem>
                                    </asp:DropDownList>
                                        <asp:Button ID="btnOK" runat="server" Text="统 计" CssClass="imgbtn" OnClick="btnOK_Click"
                                        OnClientClick="return checksels()" />
                        </td>
                    </tr>
                </table>
            </td>
        </tr>
        <tr>
            <td>
                <div id="divList"><%= dsHtmlString %></div>
            </td>
        </tr>
        <tr>
            <td>
                <div style="float: left; font-size: 8pt;">
                    <asp:LinkButton ID="lnkbtnExport" runat="server" CssClass="dllinkbtn" OnClick="lnkbtnExport_Click">下载数据</asp:LinkButton>
                    <asp:LinkButton ID="lnkbtnExport2" runat="server" CssClass="dllinkbtn" Visible="false" OnClick="lnkbtnExport2_Click">下载</asp:LinkButton>
                </div>
                <div style="float: right; overflow: hidden; font-size: 9pt; padding-right: 5px;">
                    <asp:Label ID="lbPageTip" runat="server" Text="第0页 / 共0页"></asp:Label>
                    <asp:ImageButton ID="imgbtnFirstPage" runat="server" CommandArgument="first" align="absmiddle"
                        ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />
                    <asp:ImageButton ID="imgbtnPriorPage" runat="server" CommandArgument="previous" align="absmiddle"
                        ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />
                    <asp:ImageButton ID="imgbtnNextPage" runat="server" CommandArgument="next" align="absmiddle"
                        ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />
                    <asp:ImageButton ID="imgbtnLastPage" runat="server" CommandArgument="last" align="absmiddle"
                        ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />
                    &nbsp;跳到第<asp:TextBox ID="txtGoToPage" runat="server" CssClass="inputbox" Width="20px"></asp:TextBox>页<asp:ImageButton ID="imgbtnGotoPage" runat="server" CommandArgument="goto" align="absmiddle"
                        ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
                    <input type="hidden" id="hidPageCount" runat="server" />
                    <input type="hidden" id="hidPageNumber" runat="server" />
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
