<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonalMemo_ShowMemo.aspx.cs" Inherits="PersonalMemo_ShowMemo" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>查看备忘信息</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true">
        </asp:ScriptManager>
        <div>
            <div>
                <p>
                    <%= HttpUtility.HtmlEncode(showDate) %></p>
            </div>
        </div>
        <div style="text-align: right; height: 24px; padding-top: 2px; width: 90%;">
            <asp:Button ID="btnClose" runat="server" Width="79px" Text=" 返　回 " CssClass="ButtonCss"
                OnClick="btnClose_Click" /></div>
        <div style="height: 140px; overflow: auto;">        
             <asp:GridView ID="CtrlGrid" runat="server" AlternatingRowStyle-CssClass="GVAlertRow" AlternatingRowStyle-Wrap="True"
                FooterStyle-BackColor="#99CCCC" FooterStyle-Font-Bold="False" FooterStyle-ForeColor="#003399"
                RowStyle-CssClass="GVRow" RowStyle-ForeColor="#003399" RowStyle-HorizontalAlign="Center"
                HeaderStyle-CssClass="GVHeader" CssClass="GVBody"
                Width="98%" AllowSorting="true" CellSpacing="1" CellPadding="3" BorderWidth="0px"
                AutoGenerateColumns="false" AllowPaging="true" DataKeyNames="OID" OnRowDataBound="CtrlGrid_RowDataBound"
                OnRowDeleting="CtrlGrid_RowDeleting" OnRowCreated="CtrlGrid_RowCreated" OnSelectedIndexChanging="CtrlGrid_SelectedIndexChanging">
                <Columns>
                    <asp:TemplateField HeaderText="标题">
                        <ItemTemplate>
                                        <asp:Label ID="Label1" runat="server" Text='<%#Convert.ToString(CutString(Eval("title").ToString(), 20), System.Globalization.CultureInfo.CurrentCulture)%>'></asp:Label>
                                    </ItemTemplate>
                        <ItemStyle Width="30%" />
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="内容">
                        <ItemTemplate>
                                        <asp:Label ID="Label2" runat="server" Text='<%#Convert.ToString(CutString(Eval("Content").ToString(), 20), System.Globalization.CultureInfo.CurrentCulture)%>'></asp:Label>
                                    </ItemTemplate>
                        <ItemStyle Width="30%" />
                    </asp:TemplateField>
                    <asp:CommandField HeaderText="编辑查看" ShowSelectButton="True" SelectText="编辑查看">
                        <ItemStyle Width="20%" />
                    </asp:CommandField>
                    <asp:CommandField AccessibleHeaderText="删除" HeaderText="删除" DeleteText="删除" ShowDeleteButton="True">
                        <ItemStyle Width="20%" />
                    </asp:CommandField>
                </Columns>
                <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast"
                    NextPageText="下一页" PreviousPageText="上一页" />
                <EmptyDataTemplate>
                    <span style="color: #ff3333">当日暂无备忘信息 </span>
                </EmptyDataTemplate>
                <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" />
            </asp:GridView>
        </div>
        <table id="EditTable" style="text-align: left; margin-top: 1px" cellspacing="0" cellpadding="1" bordercolordark="#ffffff"
            width="98%" border="1" bgcolor="#CEE9FF" runat="server" bordercolor="#60A1C8" visible="false">
            <tr class="TableRow">
                <td align="right" height="25" style="width: 367px">
                    日期：
                </td>
                <td height="25">
                    &nbsp;<asp:Label ID="lblCurdate" runat="server"></asp:Label></td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right" style="height: 25px; width: 367px;">
                    时间：</td>
                <td style="height: 25px; width: 9%; text-align: left;">
                    起始时间：<asp:DropDownList ID="drpStartTime" runat="server" CssClass="SelectCss">
                        <asp:ListItem>00:00</asp:ListItem>
                        <asp:ListItem>01:00</asp:ListItem>
                        <asp:ListItem>02:00</asp:ListItem>
                        <asp:ListItem>03:00</asp:ListItem>
                        <asp:ListItem>04:00</asp:ListItem>
                        <asp:ListItem>05:00</asp:ListItem>
                        <asp:ListItem>06:00</asp:ListItem>
                        <asp:ListItem>07:00</asp:ListItem>
                        <asp:ListItem>08:00</asp:ListItem>
                        <asp:ListItem>09:00</asp:ListItem>
                        <asp:ListItem>10:00</asp:ListItem>
                        <asp:ListItem>11:00</asp:ListItem>
                        <asp:ListItem>12:00</asp:ListItem>
                        <asp:ListItem>13:00</asp:ListItem>
                        <asp:ListItem>14:00</asp:ListItem>
                        <asp:ListItem>15:00</asp:ListItem>
                        <asp:ListItem>16:00</asp:ListItem>
                        <asp:ListItem>17:00</asp:ListItem>
                        <asp:ListItem>18:00</asp:ListItem>
                        <asp:ListItem>19:00</asp:ListItem>
                        <asp:ListItem>20:00</asp:ListItem>
                        <asp:ListItem>21:00</asp:ListItem>
                        <asp:ListItem>22:00</asp:ListItem>
                        <asp:ListItem>23:00</asp:ListItem>
                    </asp:DropDownList>
                    截止时间：<asp:DropDownList ID="drpEndTime" runat="server" CssClass="SelectCss">
                        <asp:ListItem>00:00</asp:ListItem>
                        <asp:ListItem>01:00</asp:ListItem>
                        <asp:ListItem>02:00</asp:ListItem>
                        <asp:ListItem>03:00</asp:ListItem>
                        <asp:ListItem>04:00</asp:ListItem>
                        <asp:ListItem>05:00</asp:ListItem>
                        <asp:ListItem>06:00</asp:ListItem>
                        <asp:ListItem>07:00</asp:ListItem>
                        <asp:ListItem>08:00</asp:ListItem>
                        <asp:ListItem>09:00</asp:ListItem>
                        <asp:ListItem>10:00</asp:ListItem>
                        <asp:ListItem>11:00</asp:ListItem>
                        <asp:ListItem>12:00</asp:ListItem>
                        <asp:ListItem>13:00</asp:ListItem>
                        <asp:ListItem>14:00</asp:ListItem>
                        <asp:ListItem>15:00</asp:ListItem>
                        <asp:ListItem>16:00</asp:ListItem>
                        <asp:ListItem>17:00</asp:ListItem>
                        <asp:ListItem>18:00</asp:ListItem>
                        <asp:ListItem>19:00</asp:ListItem>
                        <asp:ListItem>20:00</asp:ListItem>
                        <asp:ListItem>21:00</asp:ListItem>
                        <asp:ListItem>22:00</asp:ListItem>
                        <asp:ListItem>23:00</asp:ListItem>
                    </asp:DropDownList></td>
            </tr>
            <tr class="TableRow">
                <td align="right" height="25" style="width: 367px">
                    标 题：
                </td>
                <td height="25">
                    <asp:TextBox ID="txtMEMONAME" runat="server" MaxLength="64" CssClass="InputCss" Width="200px"></asp:TextBox>
                </td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right" height="25" style="width: 367px">
                    内 容：
                </td>
                <td height="25" width="*">
                    <asp:TextBox ID="txtMEMOTASK" runat="server" TextMode="MultiLine" CssClass="InputCss" Width="351px" Height="95px" MaxLength="200"></asp:TextBox>
                </td>
            </tr>
        </table>
        <table id="EditRemindTable" cellspacing="0" cellpadding="1" bordercolordark="#ffffff"
            width="98%" border="1" bgcolor="#87CEFA" runat="server" bordercolor="#60A1C8" align="center" visible="false">
            <tr class="TableRow">
                <td align="right" style="width: 85px; height: 20px; text-align: right;">
                    Web登录提醒：</td>
                <td style="width: 53px; height: 20px;">
                    <asp:DropDownList ID="drpWebwake" runat="server" CssClass="SelectCss" Width="140px"
                        OnSelectedIndexChanged="drpWebwake_SelectedIndexChanged" AutoPostBack="True">
                        <asp:ListItem Selected="True" Value="0">不提醒</asp:ListItem>
                        <asp:ListItem Value="1">提前一天提醒</asp:ListItem>
                        <asp:ListItem Value="2">提前二天提醒</asp:ListItem>
                        <asp:ListItem Value="3">提前三天提醒</asp:ListItem>
                        <asp:ListItem Value="4">提前四天提醒</asp:ListItem>
                        <asp:ListItem Value="5">提前五天提醒</asp:ListItem>
                        <asp:ListItem Value="7">提前一周提醒</asp:ListItem>
                    </asp:DropDownList></td>
                <td colspan="2" style="height: 20px; width: 197px;">
                    <asp:CheckBox ID="chkRemindType" runat="server" Text="每天只提醒一次" /></td>
            </tr>
        </table>
        <table id="EditBtnTable" cellpadding="0" cellspacing="0" runat="server" visible="false" style="width: 100%; height: 30px;">
            <tr class="TableRowAlert">
                <td style="text-align: center; height: 30px;">
                    &nbsp;<asp:Button ID="btnUpdate" runat="server" CssClass="ButtonCss" OnClientClick="return check();" Text=" 更新 " Width="79px" OnClick="btnUpdate_Click" />
                    &nbsp;&nbsp;
                </td>
            </tr>
        </table>
     <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
            // a memo has a title
            function check() {
                if (document.getElementById("txtMEMONAME").value.replace(/^\s+|\s+$/g, "") == "") {
                    alert("标题不能为空！");
                    return false;
                }
                return true;
            }
     </script>
    </form>
</body>
</html>
