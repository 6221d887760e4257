<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selusers.aspx.cs" Inherits="Common_seluser_selusers" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>无标题页</title>
    <link href="../../css/grid.css" type="text/css" rel="stylesheet" />
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <asp:HiddenField ID="hdSelectedUsers" runat="server" />
    <table>
        <tr>
            <td>
                <div>
                    <div>
                        (<%= selectedUserPostList.Count %>位)
                    </div>
                </div>
            </td>
        </tr>
        <tr>
            <td align="center" valign="top">
                <div style="width: 98%; height: 100%; overflow: auto;">
                    <asp:GridView ID="gvCtrl" runat="server" Width="100%" AutoGenerateColumns="False"
                        Font-Size="9pt" CellSpacing="1" CellPadding="3" BorderWidth="0px" BackColor="#67ABE6"
                        ShowHeader="False" OnRowDataBound="gvCtrl_RowDataBound" OnRowDeleting="gvCtrl_RowDeleting">
                        <AlternatingRowStyle BackColor="#EBF3FF" Wrap="True" />
                        <RowStyle BackColor="White" ForeColor="#003399" HorizontalAlign="Left" />
                        <Columns>
                            <asp:TemplateField HeaderText="已选岗位用户">
                                <HeaderStyle HorizontalAlign="Left" />
                                <ItemTemplate>
                                    <asp:Label ID="lbSelUser" runat="server"></asp:Label>
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:CommandField ShowDeleteButton="True" DeleteText="取消">
                                <HeaderStyle Width="40px" />
                            </asp:CommandField>
                        </Columns>
                    </asp:GridView>
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
