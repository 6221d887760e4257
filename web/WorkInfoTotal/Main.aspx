<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs"
    Inherits="WorkInfoTotal_Main" %>

<html>
<head id="Head1" runat="server">
    <title>工作统计主页面</title>
    <style type="text/css">
    .red { color:red;}
    </style>
    <script language="javascript" type="text/javascript">
        // 按人员对比 and 跨子机构人员对比 show the people's list, 按机构对比 the departments' list.
        function HidNoselect() {
            var dep = document.getElementById("radByDep").checked;
            var lists = [["lkShowUserData", !dep], ["lkShowDepData", dep]];
            for (var i = 0; i < lists.length; i++) {
                var head = document.getElementById(lists[i][0]).closest("table");
                head.style.display = head.nextElementSibling.style.display = lists[i][1] ? "" : "none";
            }
        }
        // 确定 compares in the chosen way over the chosen time.
        function CheckSelected() {
            if (!document.getElementById("radBySelectUser").checked && !document.getElementById("radByDep").checked && !document.getElementById("radMultiply").checked) {
                alert("请选择对比方式。");
                return false;
            }
            return CheckDateContent();
        }
    </script>
</head>
<body scroll="auto" style="background:#F5F5F5;">
    <form id="form1" runat="server">
    <div>
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td height="35px">
                    <strong id="depNameHead">行政部：
                        <%=depName %>
                    </strong>时间范围:<asp:RadioButton runat="server" ID="radByMonth" Text="按月" GroupName="DateType" onclick="showdate()"
                        Checked="True" /><asp:RadioButton runat="server" ID="radByYear" Text="按年" GroupName="DateType" onclick="showdate()" />
                    <asp:RadioButton runat="server" ID="radBYUser" Text="指定时间" GroupName="DateType" onclick="showdate()" /><span
                        id="spYear"><asp:DropDownList runat="server" ID="drpYear" /></span><span id="spMonth"><asp:DropDownList runat="server" ID="drpmonth" /></span><span id="userTime" style="display: none;">
                            <asp:TextBox runat="server" ID="txtStartDate" CssClass="TEXT" onblur="CheckDateByText(this)"
                                onclick="ShowDateControl(this);" Width="80px" onkeydown="return false;"></asp:TextBox>&nbsp;至&nbsp;
                            <asp:TextBox runat="server" ID="txtEndDate" CssClass="TEXT" onblur="CheckDateByText(this)"
                                onclick="ShowDateControl(this);" Width="80px" onkeydown="return false;"></asp:TextBox></span>
                    <asp:Button runat="server" ID="btnSearch" CssClass="ButtonCssTop" Text=" 统 计 " OnClientClick="return CheckDateContent()"
                        OnClick="btnSearch_Click" />
                </td>
            </tr>
            <tr>
                <td height="24px">
                    工作合计<asp:HyperLink ID="hyTotal" Font-Bold="true" runat="server"></asp:HyperLink><asp:HyperLink ID="hyTotalDelay" runat="server" CssClass="red" Font-Bold="true"></asp:HyperLink>份&nbsp; 被督办<asp:HyperLink ID="HylblSupervisored" Font-Bold="true" runat="server"></asp:HyperLink>次
                </td>
                <td>
                    <asp:RadioButton runat="server" ID="radBySelectUser" Text="按人员对比" GroupName="ConTrast"
                        onclick="HidNoselect()" Checked="true" />
                    <asp:RadioButton runat="server" ID="radByDep" Text="按机构对比" GroupName="ConTrast"
                        onclick="HidNoselect()" />&nbsp;<asp:RadioButton runat="server" ID="radMultiply" Text="跨子机构人员对比" GroupName="ConTrast"
                        onclick="HidNoselect()" />&nbsp;<asp:Button runat="server" ID="lkUserContrast" OnClientClick="return CheckSelected();"
                        OnClick="lkUserContrast_Click" CssClass="ButtonCssTop" Text="确 定" Width="60px" />
                </td>
            </tr>
        </table>
        <table width="98%" border="0" cellpadding="0" cellspacing="1" class="GVBody">
            <tr class="GvHeaderFormonitor">
                <td width="5%">
                    选择</td>
                <td width="28%">
                    人员<asp:LinkButton runat="server" ID="lkShowUserData" OnClick="lkShowUserData_Click"></asp:LinkButton></td>
                
                <td width="10%">
                    <asp:LinkButton runat="server" ID="lkTotalUser" OnClick="lkTotalUser_Click">工作小计</asp:LinkButton></td>
                <td width="10%">
                    <asp:LinkButton runat="server" ID="lkSupervisoredUser" OnClick="lkSupervisoredUser_Click">被督办</asp:LinkButton></td>
                
            </tr>
        </table>
        <div style="height: 165px; overflow: auto;">
            <asp:GridView runat="server" ID="CtrlGridUser" Width="98%" AllowSorting="true" CellSpacing="1"
                CellPadding="0" BorderWidth="0px" AutoGenerateColumns="False" 
                DataKeyNames="EmployeeOid" PageSize="20" Font-Bold="false" 
                CssClass="GVBody" ShowHeader="False" onrowdatabound="CtrlGridUser_RowDataBound">
                <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
                <FooterStyle Font-Bold="False" BackColor="#99CCCC" ForeColor="#003399" />
                <RowStyle CssClass="GVRow" VerticalAlign="Middle" HorizontalAlign="Center" Height="20px" />
                <PagerStyle HorizontalAlign="Center" BackColor="#EBF3FF"
                    ForeColor="#003399" BorderColor="White" />
                <HeaderStyle HorizontalAlign="Center" CssClass="GvHeaderFormonitor" />
                <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast" NextPageText="下一页"
                    PreviousPageText="上一页" />
                <EmptyDataRowStyle VerticalAlign="Middle" CssClass="GVEmptyRow" HorizontalAlign="Center" />
                <EmptyDataTemplate>
                    <span class="GVEmptyTemplate">暂无人员</span>
                </EmptyDataTemplate>
                <Columns>
                    <asp:TemplateField HeaderText="选择">
                        <ItemStyle Width="5%" />
                        <ItemTemplate>
                            <asp:CheckBox runat="server" ID="chkUser" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="人员">
                        <ItemStyle Width="28%" />
                        <ItemTemplate>
                            <asp:HyperLink runat="server" ID="hyUser"><%#Eval("UserName")%></asp:HyperLink>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="工作小计" SortExpression="Total">
                        <ItemStyle Width="10%" />
                        <ItemTemplate>
                            <asp:HyperLink runat="server" ID="hyTotalUser"><%#Eval("Total")%></asp:HyperLink><asp:HyperLink runat="server" ID="hyTotalUserDelay" CssClass="red"></asp:HyperLink>份
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="被督办" SortExpression="ByHanstenSum">
                        <ItemStyle Width="10%" />
                        <ItemTemplate>
                            <asp:HyperLink runat="server" ID="HySupervisoredUser"><%#Eval("ByHanstenSum")%></asp:HyperLink>次
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </div>
        <table width="98%" border="0" cellpadding="0" cellspacing="1" class="GVBody">
            <tr class="GvHeaderFormonitor">
                <td width="5%">
                    选择</td>
                <td width="28%">
                    部门<asp:LinkButton runat="server" ID="lkShowDepData" OnClick="lkShowDepData_Click"></asp:LinkButton></td>
                
                <td width="10%">
                    <asp:LinkButton runat="server" ID="lkTotal" OnClick="lkTotal_Click">工作小计</asp:LinkButton></td>
                <td width="10%">
                    <asp:LinkButton runat="server" ID="lkSupervisored" OnClick="lkSupervisored_Click">被督办</asp:LinkButton></td>
                
            </tr>
        </table>
        <div style="height: 165px; overflow: auto;">
            <asp:GridView runat="server" ID="CtrlGrid" Width="98%" AllowSorting="true" CellSpacing="1"
                CellPadding="0" BorderWidth="0px" AutoGenerateColumns="False" PageSize="20" onrowdatabound="CtrlGrid_RowDataBound"
                DataKeyNames="Deptoid" Font-Bold="false" 
                CssClass="GVBody" ShowHeader="False">
                <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
                <FooterStyle Font-Bold="False" BackColor="#99CCCC" ForeColor="#003399" />
                <RowStyle CssClass="GVRow" VerticalAlign="Middle" HorizontalAlign="Center" Height="20px" />
                <PagerStyle HorizontalAlign="Center" BackColor="#EBF3FF"
                    ForeColor="#003399" BorderColor="White" />
                <HeaderStyle HorizontalAlign="Center" CssClass="GvHeaderFormonitor" />
                <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast" NextPageText="下一页"
                    PreviousPageText="上一页" />
                <EmptyDataRowStyle VerticalAlign="Middle" CssClass="GVEmptyRow" HorizontalAlign="Center" />
                <EmptyDataTemplate>
                    <span class="GVEmptyTemplate">暂无子部门</span>
                </EmptyDataTemplate>
                <Columns>
                    <asp:TemplateField HeaderText="选择">
                        <ItemStyle Width="5%" />
                        <ItemTemplate>
                            <asp:CheckBox runat="server" ID="chkDep" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="部门">
                        <ItemStyle Width="28%" />
                        <ItemTemplate>
                            <asp:HyperLink runat="server" ID="hyDep"><%#Eval("DepName")%></asp:HyperLink>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="工作小计" SortExpression="Total">
                        <ItemStyle Width="10%" />
                        <ItemTemplate>
                            <asp:HyperLink runat="server" ID="hyTotal"><%#Eval("Total")%></asp:HyperLink><asp:HyperLink runat="server" ID="hyTotalDelay" CssClass="red" ></asp:HyperLink>份
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="被督办" SortExpression="ByHanstenSum">
                        <ItemStyle Width="10%" />
                        <ItemTemplate>
                            <asp:HyperLink runat="server" ID="HySupervisored"><%#Eval("ByHanstenSum")%></asp:HyperLink>次
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </div>
        <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
            showdate();
            HidNoselect();
        </script>
    </div>
    </form>
</body>
</html>
