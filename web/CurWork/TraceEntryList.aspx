<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TraceEntryList.aspx.cs" Inherits="CurWork_TraceEntryList" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>流转历史</title>
    <link href="../CSS/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <table align="center"  border="0" style="margin:<%= tbmargin %>px;" cellpadding="4" cellspacing="1" width="<%= tbwidth %>">
        <tr style="display: <%= subjectDisplay %>">
            <td align="left">
                <div style="float: left; overflow: hidden;">
                    <asp:HyperLink ID="hlSubject" runat="server" Font-Bold="True"></asp:HyperLink>
                </div>
                <div style="float: right; overflow: hidden;">
                    <asp:Label ID="lbProcLmt" runat="server"></asp:Label>
                </div>
            </td>
        </tr>  
        <tr >
            <td align="left">
                <asp:GridView ID="gvWorkList" runat="server" Width="100%" AutoGenerateColumns="False"
                    CssClass="GVBody" BorderWidth="0px" CellPadding="3" CellSpacing="1" AllowSorting="True"
                    DataKeyNames="AssignOID,WaitingForReturn,DelayReason,Consigner" BorderStyle="None"
                    OnRowDataBound="gvWorkList_RowDataBound">
                    <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
                    <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
                    <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
                    <PagerStyle BackColor="#EBF3FF" BorderColor="White" ForeColor="#003399" />
                    <HeaderStyle CssClass="GVHeader" HorizontalAlign="Center" Font-Size="9pt" />
                    <Columns>
                        <asp:TemplateField HeaderText="序号">
                            <ItemTemplate>
                                <asp:Label ID="lbXH" runat="server" onmouseup="tryCopyTooltipToClipboard(true)"
                                    ToolTip='<%# JudgeShowAssign(Eval("AssignOID"), Eval("ActivityOID")) %>'
                                    Text='<%# Eval("ID") %>'></asp:Label>
                            </ItemTemplate>
                            <HeaderStyle Wrap="False" />
                            <ItemStyle Width="3%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="所处环节">
                            <ItemTemplate>
                                <asp:Label ID="lbActivityName" runat="server"></asp:Label>
                            </ItemTemplate>
                            <ItemStyle Width="13%" HorizontalAlign="Left" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="处理人">
                            <ItemTemplate>
                                <asp:HyperLink ID="hlPerformer" runat="server"></asp:HyperLink>
                            </ItemTemplate>
                            <ItemStyle Width="6%" Wrap="False" />
                        </asp:TemplateField>
                        <asp:BoundField DataField="PerformerPost" HeaderText="岗位">
                            <ItemStyle Width="9%" />
                        </asp:BoundField>
                        <asp:TemplateField HeaderText="部门">
                            <ItemTemplate>
                                <asp:Label ID="Label2" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("PerformerDept"))) %>'></asp:Label>
                            </ItemTemplate>
                            <ItemStyle Width="15%" />
                        </asp:TemplateField>
                        <asp:BoundField DataField="EnterTime" HeaderText="到达时间">
                            <ItemStyle Width="7%" />
                        </asp:BoundField>
                        <asp:BoundField DataField="LeaveTime" HeaderText="离开时间">
                            <ItemStyle Width="7%" />
                        </asp:BoundField>
                        <asp:TemplateField HeaderText="办理时限">
                            <ItemTemplate>
                                <asp:Label ID="lbActLmt" runat="server"></asp:Label>
                            </ItemTemplate>
                            <ItemStyle Width="8%" />
                        </asp:TemplateField>
                        <asp:BoundField DataField="DelayedMinutesText" HeaderText="延时时间">
                            <ItemStyle Width="7%" CssClass="redlabel" />
                        </asp:BoundField>
                        <asp:TemplateField HeaderText="状态">
                            <ItemTemplate>
                                <asp:HyperLink ID="hlState" runat="server" Text='<%# Bind("State") %>'
                                    ToolTip='<%# Bind("StateMemo") %>'></asp:HyperLink>
                            </ItemTemplate>
                            <ItemStyle Width="7%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="延时原因">
                            <ItemTemplate>
                                <asp:Label ID="lbDelayReason" runat="server"></asp:Label>
                            </ItemTemplate>
                            <ItemStyle Width="7%" HorizontalAlign="Left" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="处理意见">
                            <ItemTemplate>
                                <asp:Label ID="lbOpinion" runat="server"></asp:Label>
                            </ItemTemplate>
                            <ItemStyle Width="24%" HorizontalAlign="Left" />
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
