<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="allprocs.aspx.cs" Inherits="flow_allprocs" %>
<%@ Register TagPrefix="ctl" Namespace="Controls" Assembly="norviNia.Web" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%= contentDesc %></title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
    <script type="text/javascript" src="../Js/CurWork/Include_Script0.js"></script>
    <script type="text/javascript">
        // The list's 导出列表 posts its export.
        function onexport() { return true; }
    </script>
    <style type="text/css">#procListCtrl div { height: auto !important; }</style>
</head>
<body>
    <form id="form1" runat="server">
    <table width="100%">
        <tr>
            <td>
                <asp:Label ID="lbMngRootDeptName" runat="server" Font-Size="9pt" Text=""></asp:Label><%= contentDesc %>
            </td>
        </tr>
        <tr>
            <td>
                <table>
                    <tr>
                        <td>
                            <table>
                                <tr>
                                    <td style="padding-left: 5px;">
                                        <asp:TextBox ID="txtSubject" runat="server" CssClass="inputbox" Width="300px" MaxLength="40" autocomplete="off"></asp:TextBox>
                                        <asp:RadioButtonList ID="rdlistStates" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" CssClass="chkorrdbox10">
                                            <asp:ListItem Value="-1" Text="全部"></asp:ListItem>
                                            <asp:ListItem Selected="True" Value="2" Text="运行中"></asp:ListItem>
                                            <asp:ListItem Value="4" Text="已暂停"></asp:ListItem>
                                            <asp:ListItem Value="10" Text="已结束"></asp:ListItem>
                                            <asp:ListItem Value="14" Text="被中止"></asp:ListItem>
                                        </asp:RadioButtonList>
                                    </td>
                                </tr>
                                <tr>
                                    <td style="padding-left: 5px;">
                                        <span>发起日期从：</span><asp:TextBox ID="txtStartDate" runat="server" Width="80px" CssClass="inputbox"></asp:TextBox>
                                        <span>到：</span><asp:TextBox ID="txtEndDate" runat="server" Width="80px" CssClass="inputbox"></asp:TextBox>
                                        <span>工作紧急程度：</span><asp:DropDownList ID="ddlWorkImportance" runat="server">
                                            <asp:ListItem Value="-1" Selected="True" Text="全部"></asp:ListItem>
                                            <asp:ListItem Value="0" Text="一般"></asp:ListItem>
                                            <asp:ListItem Value="1" Text="紧急"></asp:ListItem>
                                            <asp:ListItem Value="2" Text="非常紧急"></asp:ListItem>
                                        </asp:DropDownList>
                                        <asp:CheckBox ID="chkWaitOrAcceptedOnly" runat="server" CssClass="chkorrdbox10" Text="仅列出本部门正在办理的" />
                                        <asp:Button ID="btnSearch" runat="server" Text=" 查 询 " CssClass="imgbtn" OnClick="btnSearch_Click" />
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                </table>
            </td>
        </tr>
        <tr>
            <td>
                <ctl:ProcessListControl ID="procListCtrl" runat="server" UISource="qksearch" ExportLinkClientClickFunction="onexport" ExportLinkText="导出列表" OnPagerClick="procListCtrl_PagerClick" OnExport="procListCtrl_Export" OnChanged="procListCtrl_Changed" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
