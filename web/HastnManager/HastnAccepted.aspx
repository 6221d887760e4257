<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HastnManager_HastnAccepted.aspx.cs" Inherits="HastnManager_HastnAccepted" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>被督办查询页</title>
    <script src="../Js/Common.js" type="text/javascript"></script>
    <script type="text/javascript">
        function OpenHastnModelDialogs(oid) { window.open("HastnAcceptedToBack.aspx?RecordOID=" + oid, "", "width=520,height=420,resizable=yes"); }
    </script>
    <script language="JavaScript" type="text/JavaScript">
        function MM_swapImgRestore() { //v3.0
            var i, x, a = document.MM_sr; for (i = 0; a && i < a.length && (x = a[i]) && x.oSrc; i++) x.src = x.oSrc;
        }
        function MM_preloadImages() { //v3.0
            var d = document; if (d.images) {
                if (!d.MM_p) d.MM_p = new Array();
                var i, j = d.MM_p.length, a = MM_preloadImages.arguments; for (i = 0; i < a.length; i++)
                    if (a[i].indexOf("#") != 0) { d.MM_p[j] = new Image; d.MM_p[j++].src = a[i]; }
            }
        }

        function MM_findObj(n, d) { //v4.01
            var p, i, x; if (!d) d = document; if ((p = n.indexOf("?")) > 0 && parent.frames.length) {
                d = parent.frames[n.substring(p + 1)].document; n = n.substring(0, p);
            }
            if (!(x = d[n]) && d.all) x = d.all[n]; for (i = 0; !x && i < d.forms.length; i++) x = d.forms[i][n];
            for (i = 0; !x && d.layers && i < d.layers.length; i++) x = MM_findObj(n, d.layers[i].document);
            if (!x && document.getElementById) x = document.getElementById(n); return x;
        }

        function MM_swapImage() { //v3.0
            var i, j = 0, x, a = MM_swapImage.arguments; document.MM_sr = new Array; for (i = 0; i < (a.length - 2); i += 3)
                if ((x = MM_findObj(a[i])) != null) { document.MM_sr[j++] = x; if (!x.oSrc) x.oSrc = x.src; x.src = a[i + 2]; }
        }

        function GetDateDiff(startDate, endDate) {
            var startTime = new Date(Date.parse(startDate.replace(/-/g, "/"))).getTime();
            var endTime = new Date(Date.parse(endDate.replace(/-/g, "/"))).getTime();
            var dates = Math.abs((startTime - endTime)) / (1000 * 60 * 60 * 24);
            return dates;
        }
        //查询已回执
        function show() {
            document.getElementById('IsHastnBack').value = '1';
            SetControl("Panel1", "Panel2", "none");
            iwork.AjaxControlToolkit.CollapsiblePanelBehavior.PreInitialize();
            $find('FirstExtender')._doOpen();
            SetControl("Panel3", "Panel4", "block");
        }
        //查询被督办
        function hide() {
            document.getElementById('IsHastnBack').value = '0';
            SetControl("Panel1", "Panel2", "block");
            iwork.AjaxControlToolkit.CollapsiblePanelBehavior.PreInitialize();
            $find('SecondExtender')._doClose();
            SetControl("Panel3", "Panel4", "none");
            document.getElementById('NewSearchLeft').style.display = 'block';
            document.getElementById('NewSearchRight').style.display = 'block';
        }
        //传入两个要操作的id和状态
        function SetControl(id1, id2, state) {
            document.getElementById(id1).style.display = state;
            document.getElementById(id2).style.display = state;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnableScriptGlobalization="true"
            EnableScriptLocalization="true">
        </asp:ScriptManager>
        <div id="NewSearch">
            <div id="NewSearchLeft" class="sleft34" style="float: left; width: 10px; border-width: 0px;">
            </div>
            <div id="NewSearchCenter" class="scenter34" style="display: block; float: left">
                <div id="NewSearch_Center_Left" style="float: left; width: 28px">
                </div>
                <!--start NewSearch_Center_Center-->
                <div id="NewSearch_Center_Center" class="Search_Center_Center" style="width: 300px;
                    height: 22px; background-color: #DEE7F7; float: left; text-align: left">
                    <p class="text" style="float: left; text-align: left; margin-top: 10px; margin-left: 5px;
                        margin-right: 5px">
                        <asp:RadioButtonList ID="RadioList_Flag" runat="server" RepeatDirection="Horizontal"
                            ApplyStyleSheetSkin="true">
                            <asp:ListItem Value="1" Selected="True">被督办日期</asp:ListItem>
                            <asp:ListItem Value="2">督办回执日期</asp:ListItem>
                        </asp:RadioButtonList>
                    </p>
                    <p style="float: left; margin-left: 20px; margin-top: 9px;">
                        从</p>
                    <p style="float: left; margin-top: 3px; margin-left: 5px">
                        <asp:TextBox ID="Txt_StartDate" CssClass="TEXT" runat="server" ApplyStyleSheetSkin="true"
                            onblur="CheckDateByText(this)" onClick="ShowDateControl(this);"     onkeydown="return false;"               autocomplete="off"
                            Width="106px"></asp:TextBox></p>
                    <p style="float: left; margin-left: 5px; margin-top: 9px;">
                        到</p>
                    <p style="float: left; margin-top: 3px; margin-left: 5px">
                        <asp:TextBox ID="Txt_EndDate" CssClass="TEXT" runat="server" ApplyStyleSheetSkin="true"
                            Width="106px" onblur="CheckDateByText(this)" onClick="ShowDateControl(this);"   onkeydown="return false;"               autocomplete="off"></asp:TextBox></p>
                    <p style="float: left; margin-left: 10px; margin-top: 3px;">
                        <asp:Button ID="BtnQuery" CssClass="ButtonCss" runat="server" ApplyStyleSheetSkin="true"
                            Text="查  询" OnClick="BtnQuery_Click" /></p>
                </div>
            </div>
            <div id="NewSearchRight" class="sright34" style="float: right; width: 6px; border-width: 0px;">
            </div>
        </div>
        <asp:Panel ID="Panel1" runat="server" ApplyStyleSheetSkin="True" CssClass="SearchPanel"
            Width="100%" Height="30px" ToolTip="单击显示/隐藏...">
            <div id="Div1" class="SearchDiv" onclick="ExpandTable(this)">
                以下是被督办消息：
            </div>
        </asp:Panel>
        <asp:Panel ID="Panel2" runat="server" ApplyStyleSheetSkin="True" Width="100%" Height="242px">
            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                <ContentTemplate>
                    <asp:GridView Width="100%" ID="HastnAcceptedInfo" runat="server" ApplyStyleSheetSkin="true"
                        CellSpacing="1" CssClass="GVBody"
                        CellPadding="3" AutoGenerateColumns="False" BorderWidth="0px" DataKeyNames="OID"
                        AllowSorting="true" PageSize="8" AllowPaging="True" OnRowDataBound="HastnAcceptedInfo_RowDataBound"
                        OnRowCommand="HastnAcceptedInfo_RowCommand">
                        <EmptyDataTemplate>
                                        <span class="GVEmptyTemplate">当前没有任何被督办信息</span>
                                    </EmptyDataTemplate>
                        <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True"></AlternatingRowStyle>
                        <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
                        <RowStyle CssClass="GVRow" HorizontalAlign="Center" ForeColor="#003399" />
                        <HeaderStyle CssClass="GVHeader1" />
                        <EmptyDataRowStyle CssClass="GVEmptyRow" HorizontalAlign="Center" VerticalAlign="Middle" />
                        <Columns>
                            <asp:BoundField DataField="OID" HeaderText="督办编号" Visible="false"></asp:BoundField>
                            <asp:TemplateField HeaderText="督办人">
                                <ItemTemplate>
                                    <asp:Label ID="Label1" runat="server" ApplyStyleSheetSkin="true" Text='<%#Eval("SenderUserName")%>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="10%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="工作主题">
                                <ItemTemplate>
                                    <asp:Label ID="lbGZZT" runat="server" ApplyStyleSheetSkin="true" Text='<%# CutString(Eval("TITLE").ToString(),sublen+6) %>'
                                        ToolTip='<%# Eval("TITLE") %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="25%" HorizontalAlign="Left" Wrap="false" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="督办内容">
                                <ItemTemplate>
                                    <asp:Label ID="lbDBNR" runat="server" ApplyStyleSheetSkin="true" Text='<%# CutString(Eval("CONTENT").ToString(),36) %>'
                                        ToolTip='<%# Eval("CONTENT") %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="35%" HorizontalAlign="Left" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="督办时间">
                                <ItemTemplate>
                                    <asp:Label ID="Label4" runat="server" ApplyStyleSheetSkin="true" Text='<%#Eval("SENDDATE","{0:yy-MM-dd HH:mm}")%>'
                                        ToolTip='<%#Eval("SENDDATE")%>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="15%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="操 作">
                                <ItemTemplate>
                                    <a href="#" onclick='OpenHastnModelDialogs(<%#Eval("OID") %>)' target="_self">回 执</a>
                                </ItemTemplate>
                                <ItemStyle Width="5%" Wrap="false" />
                                <HeaderStyle Wrap="False" />
                            </asp:TemplateField>
                        </Columns>
                        <PagerStyle BorderStyle="None" />
                    </asp:GridView>
                    <div id="CustomPager" runat="server" align="right" style="float: right; width: 100%;">
                        <asp:Label ID="lblPageNavigate" runat="server" ApplyStyleSheetSkin="true" Text="当前第0页 / 总共0页"
                            Width="240px"></asp:Label>
                        <asp:ImageButton ID="btnFirstPage" runat="server" ApplyStyleSheetSkin="true" Style="margin-left: 0px;"
                            align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />
                        <asp:ImageButton ID="btnPriorPage" runat="server" ApplyStyleSheetSkin="true" Style="margin-left: 0px;"
                            align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />
                        <asp:ImageButton ID="btnNextPage" runat="server" ApplyStyleSheetSkin="true" Style="margin-left: 0px;"
                            align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />
                        <asp:ImageButton ID="btnLastPage" runat="server" ApplyStyleSheetSkin="true" Style="margin-left: 0px;"
                            align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />
                        跳转到第<input id="txtGoToPage" runat="server" class="TEXT" style="width: 40px" type="text" autocomplete="off"
                            onkeypress="onlynumber()" />页&nbsp;
                        <asp:ImageButton ID="btnGotoPage" runat="server" ApplyStyleSheetSkin="true" align="absmiddle"
                            ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
                    </div>
                    <asp:HiddenField ID="IsHastnBack" runat="server" Value="0" />
                </ContentTemplate>
                <Triggers>
                    <asp:AsyncPostBackTrigger ControlID="BtnQuery" EventName="Click" />
                </Triggers>
            </asp:UpdatePanel>
        </asp:Panel>
        <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender1" runat="server" ApplyStyleSheetSkin="true"
            BehaviorID="FirstExtender" TargetControlID="Panel2" ExpandControlID="Panel1"
            CollapseControlID="Panel1">
        </cc1:CollapsiblePanelExtender>
        <asp:Panel ID="Panel3" runat="server" ApplyStyleSheetSkin="True" CssClass="SearchPanel"
            Width="100%" Height="30px" ToolTip="单击显示/隐藏...">
            <div id="Div2" class="SearchDiv" onclick="ExpandTable(this)">
                被督办已回执：
            </div>
        </asp:Panel>
        <asp:Panel ID="Panel4" runat="server" ApplyStyleSheetSkin="True" Width="100%" Height="242px">
            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                <ContentTemplate>
                    <asp:GridView Width="100%" ID="HastnAcceptedBackedInfo" runat="server" ApplyStyleSheetSkin="true"
                        CellSpacing="1" CssClass="GVBody"
                        CellPadding="3" AutoGenerateColumns="False" BorderWidth="0px" DataKeyNames="OID"
                        AllowSorting="true" PageSize="8" AllowPaging="True" OnRowDataBound="HastnAcceptedBackedInfo_RowDataBound">
                        <EmptyDataTemplate>
                                        <span class="GVEmptyTemplate">您当前没有任何被督办已回执信息</span>
                                    </EmptyDataTemplate>
                        <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True"></AlternatingRowStyle>
                        <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
                        <RowStyle CssClass="GVRow" HorizontalAlign="Center" ForeColor="#003399" />
                        <HeaderStyle CssClass="GVHeader1" />
                        <EmptyDataRowStyle CssClass="GVEmptyRow" HorizontalAlign="Center" VerticalAlign="Middle" />
                        <Columns>
                            <asp:BoundField DataField="OID" HeaderText="督办编号" Visible="false"></asp:BoundField>
                            <asp:TemplateField HeaderText="督办人">
                                <ItemTemplate>
                                    <asp:Label ID="Label5" runat="server" ApplyStyleSheetSkin="true" Text='<%#Eval("SenderUserName")%>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="10%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="工作主题">
                                <ItemTemplate>
                                    <asp:Label ID="lbGZZT" runat="server" ApplyStyleSheetSkin="true" Text='<%# CutString(Eval("TITLE").ToString(),sublen) %>'
                                        ToolTip='<%# Eval("TITLE") %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="25%" HorizontalAlign="Left" Wrap="false" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="督办内容">
                                <ItemTemplate>
                                    <asp:Label ID="lbDBNR" runat="server" ApplyStyleSheetSkin="true" Text='<%# CutString(Eval("CONTENT").ToString(),30) %>'
                                        ToolTip='<%# Eval("CONTENT") %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="32%" HorizontalAlign="Left" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="督办时间">
                                <ItemTemplate>
                                    <asp:Label ID="Label8" runat="server" ApplyStyleSheetSkin="true" Text='<%#Eval("SENDDATE","{0:yy-MM-dd HH:mm}")%>'
                                        ToolTip='<%#Eval("SENDDATE")%>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="13%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="回执时间">
                                <ItemTemplate>
                                    <asp:Label ID="Label9" runat="server" ApplyStyleSheetSkin="true" Text='<%#Eval("acceptdate","{0:yy-MM-dd HH:mm}")%>'
                                        ToolTip='<%#Eval("acceptdate")%>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="13%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="操  作">
                                <ItemTemplate>
                                    <a href="#" onclick='OpenHastnModelDialogs(<%#Eval("OID") %>)' target="_self">查 看</a>
                                </ItemTemplate>
                                <ItemStyle Width="7%" />
                            </asp:TemplateField>
                        </Columns>
                        <PagerStyle BorderStyle="None" />
                    </asp:GridView>
                    <div id="Div9" runat="server" align="right" style="float: right; width: 100%;">
                        <asp:Label ID="lblPageNavigate1" runat="server" ApplyStyleSheetSkin="true" Text="当前第0页 / 总共0页"
                            Width="240px"></asp:Label>
                        <asp:ImageButton ID="btnFirstPage1" runat="server" ApplyStyleSheetSkin="true" Style="margin-left: 0px;"
                            align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton1_Click" />
                        <asp:ImageButton ID="btnPriorPage1" runat="server" ApplyStyleSheetSkin="true" Style="margin-left: 0px;"
                            align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton1_Click" />
                        <asp:ImageButton ID="btnNextPage1" runat="server" ApplyStyleSheetSkin="true" Style="margin-left: 0px;"
                            align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton1_Click" />
                        <asp:ImageButton ID="btnLastPage1" runat="server" ApplyStyleSheetSkin="true" Style="margin-left: 0px;"
                            align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton1_Click" />
                        跳转到第<input id="txtGoToPage1" runat="server" class="TEXT" style="width: 40px" type="text" autocomplete="off"
                            onkeypress="onlynumber()" />页&nbsp;
                        <asp:ImageButton ID="btnGotoPage1" runat="server" ApplyStyleSheetSkin="true" align="absmiddle"
                            ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton1_Click" />
                    </div>
                </ContentTemplate>
                <Triggers>
                    <asp:AsyncPostBackTrigger ControlID="BtnQuery" EventName="Click" />
                </Triggers>
            </asp:UpdatePanel>
        </asp:Panel>
        <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender2" runat="server" ApplyStyleSheetSkin="true"
            BehaviorID="SecondExtender" TargetControlID="Panel4" ExpandControlID="Panel3"
            Collapsed="True" CollapseControlID="Panel3">
        </cc1:CollapsiblePanelExtender>
        <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
        </script>
    </form>
</body>
</html>
