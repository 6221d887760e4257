<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DifferentDepUser.aspx.cs" Inherits="WorkInfoTotal_DifferentDepUser" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>人员统计页面</title>

    <script type="text/javascript" language="javascript">
      
        var   needFrame=null;   
        //判断当面页是否被嵌入框架
        var url;
        if(top.OpenFunctionPage!=null)
        {
            url=top.OpenFunctionPage;
        }
        else
        {
            url="WorkInfoTotal/Index.aspx"
        }
        
        if((self.frameElement== null)   ||   (self.frameElement.src.indexOf(url) <= 0))   
          { needFrame='1';parent.location.href="<%=HttpUtility.JavaScriptStringEncode(returl) %>";} 

        function ReturnMain()
        {
            parent.location.href="<%=HttpUtility.JavaScriptStringEncode(returl) %>";
            return false;
        }
                   
    </script>
    <style>
        .auto_off{ width:156px;float:left;height:auto;border:solid #ffffff 1px;text-align:left; }
        .auto_on{ width:156px;float:left;height:auto;border:solid #000000 1px;text-align:left; } 
    </style>
</head>
<body id="TmBody" onload="ShowParentTitle('个人部门统计',999);initPage();">
<div id=pageHead>
<table border="0" cellpadding="0" cellspacing="0">
 <tr valign="top">
  <td height=60 width="1%" nowrap><div class="pop_topLeft" ></div></td>
  <td align="center" nowrap=""><div class="pop_topText" ><span id="ParentTitle" >个人工作量统计</span></div></td>
  <td width="63%">&nbsp;</td>
  <td width="2%"><div class="pop_topRight" ></div></td>
 </tr>
</table>
</div>
    <form id="form1" runat="server">
    <div>
        <asp:Button ID="btnHid" CssClass="buttonface" runat="server" Text="刷新" onclick="btnHid_Click" 
            style="display:none" /><asp:HiddenField ID="hidSelectUser" runat="server" />
        <asp:Button ID="btnSelectUser" runat="server" Text="人员选择" 
            OnClientClick="return OpenSelectUserWindow(false)" />
        <asp:Button ID="lkUserContrast" CssClass="buttonface" Text="对比图形" 
            runat="server" onclick="lkUserContrast_Click" />
        <asp:Button ID="btnReturn" CssClass="buttonface" runat="server" Text="  返回  " 
                    OnClientClick="return ReturnMain();" />
        </div>
        <br />
                    <table width="95%" cellpadding="0" cellspacing="0" class="table_style" id="tbTitle" runat="server"
                        visible="false">
                        <tr>
                            <td class="Title_line" style="width: 5%;">
                                <div align="center">
                                    序号</div>
                            </td> 
                             <td class="Title_line" style="width: 14%;">
                                <div align="center">
                                    工作姓名(帐号)</div>
                            </td>                     
                            <td class="Title_line" style="width: 25%;">
                                <div align="center">
                                    领取业务
                                </div>
                            </td>
                            <td class="Title_line" style="width: 10%;">
                                <div align="center" >
                                    <asp:LinkButton id="lkTotalUser" runat="server" ForeColor="Black" Text="工作小计" 
                                        onclick="lkTotalUser_Click"></asp:LinkButton>
                                </div>
                            </td>
                            <td class="Title_line" style="width: 16%;">
                                <div align="center" >
                                    上报业务
                                </div>
                            </td>
                            <td class="Title_line" style="width: 16%;">
                                <div align="center" >
                                    协作业务
                                </div>
                            </td>
                            <td class="Title_line" style="width: 14%;">
                                <div align="center"  >
                                    自助业务
                                </div>
                            </td>
                        </tr>
                    </table>
        <asp:GridView ID="CtrlGridUser" runat="server" AutoGenerateColumns="False" 
            AllowSorting="True" BorderStyle="None" BorderWidth="1px" CellPadding="3" 
            GridLines="Vertical" ShowHeader="False" Width="95%" DataKeyNames="ID" 
            onrowdatabound="CtrlGridUser_RowDataBound">
            <RowStyle CssClass="list_line" />
            <Columns>
                <asp:BoundField DataField="ID" HeaderText="ID" ReadOnly="True" SortExpression="ID" />
                <asp:TemplateField HeaderText="工作姓名(账号)">
                    <EditItemTemplate>
                        <asp:TextBox ID="TextBox2" runat="server" Text='<%# Bind("UserName") %>'></asp:TextBox>
                    </EditItemTemplate>
                    <ItemTemplate>
                        <asp:HyperLink ID="HyperLink2" ForeColor="Blue" ToolTip='<%#Bind("UserName") %>' runat="server" NavigateUrl='<%#Eval("ID","~/WorkInfoTotal/Main.aspx?UserOid={0}&Tag=2&oid="+depOid+"&StartDate="+StartDate+"&EndDate="+EndDate+"&DateType="+DateType)%>' Text='<%#Eval("UserNameAndAccount") %>'></asp:HyperLink>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="领取业务">
                    <EditItemTemplate>
                        <asp:TextBox ID="TextBox3" runat="server" Text='<%# Bind("HostCount") %>'></asp:TextBox>
                    </EditItemTemplate>
                    <ItemTemplate>
                       <div align="center"> 
                        <asp:HyperLink ID="hyFormSuperior" ToolTip="显示详细业务列表" target="_parent" NavigateUrl='<%#Eval("ID","Main.aspx?oid={0}&Tag=3&ArrangeType=fromsuperior&StartDate="+StartDate+"&EndDate="+EndDate+"&DateType="+DateType) %>' Text='<%#Bind("HostCount") %>' runat="server">HyperLink</asp:HyperLink></div>
                        <asp:Label ID="lbFormSuperior" visible="false" runat="server" Text='<%#Bind("HostCount") %>'></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="工作小计">
                    <EditItemTemplate>
                        <asp:TextBox ID="TextBox4" runat="server" Text='<%# Bind("TotalCount") %>'></asp:TextBox>
                    </EditItemTemplate>
                    <ItemTemplate>
                        <div align="center">
                        <asp:HyperLink ID="hyTotalUser" ToolTip="显示详细业务列表" target="_parent" NavigateUrl='<%#Eval("ID","Main.aspx?oid={0}&Tag=3&ArrangeType=Total&StartDate="+StartDate+"&EndDate="+EndDate+"&DateType="+DateType) %>' Text='<%#Bind("TotalCount") %>' runat="server">HyperLink</asp:HyperLink>
                        <asp:HyperLink runat="server" ForeColor="red" target="_parent" NavigateUrl='<%#Eval("ID","Main.aspx?oid={0}&Tag=3&ArrangeType=Total&StateDelay=1&StartDate="+StartDate+"&EndDate="+EndDate+"&DateType="+DateType) %>' ID="hyTotalUserDelay"></asp:HyperLink>
                        </div>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="上报业务">
                    <EditItemTemplate>
                        <asp:TextBox ID="TextBox5" runat="server" Text='<%# Bind("ForwardCount") %>'></asp:TextBox>
                    </EditItemTemplate>
                    <ItemTemplate>
                       <div align="center"> 
                        <asp:HyperLink ID="hyToUpLevelUser" ToolTip="显示详细业务列表" target="_parent" NavigateUrl='<%#Eval("ID","Main.aspx?oid={0}&Tag=3&ArrangeType=toUpLevel&StartDate="+StartDate+"&EndDate="+EndDate+"&DateType="+DateType) %>' Text='<%#Bind("ForwardCount") %>' runat="server">HyperLink</asp:HyperLink></div>
                        <asp:Label ID="lbToUpLevelUser" visible="false" runat="server" Text='<%#Bind("ForwardCount") %>'></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="协作业务">
                    <EditItemTemplate>
                        <asp:TextBox ID="TextBox6" runat="server" Text='<%# Bind("CooperationCount") %>'></asp:TextBox>
                    </EditItemTemplate>
                    <ItemTemplate>
                       <div align="center"> 
                        <asp:HyperLink ID="hyWithinDeptUser" ToolTip="显示详细业务列表" target="_parent" NavigateUrl='<%#Eval("ID","Main.aspx?oid={0}&Tag=3&ArrangeType=WithinDept&StartDate="+StartDate+"&EndDate="+EndDate+"&DateType="+DateType) %>' Text='<%#Bind("CooperationCount") %>' runat="server">HyperLink</asp:HyperLink></div>
                        <asp:Label ID="lbWithinDeptUser" visible="false" runat="server" Text='<%#Bind("CooperationCount") %>'></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="自助业务">
                    <EditItemTemplate>
                        <asp:TextBox ID="TextBox7" runat="server" Text='<%# Bind("BetweenDeptCount") %>'></asp:TextBox>
                    </EditItemTemplate>
                    <ItemTemplate>
                       <div align="center"> 
                        <asp:HyperLink ID="hyBoardDeptUser" ToolTip="显示详细业务列表" target="_parent" NavigateUrl='<%#Eval("ID","Main.aspx?oid={0}&Tag=3&ArrangeType=BoardDept&StartDate="+StartDate+"&EndDate="+EndDate+"&DateType="+DateType+"&UserOrder="+UserOrder+"&DepOrder="+DepOrder) %>' Text='<%#Bind("BetweenDeptCount") %>' runat="server">HyperLink</asp:HyperLink></div>
                        <asp:Label ID="lbBoardDeptUser" visible="false" runat="server" Text='<%#Bind("BetweenDeptCount") %>'></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <FooterStyle BackColor="#CCCCCC" />
            <PagerStyle BackColor="#999999" ForeColor="Black" HorizontalAlign="Center" />
            <SelectedRowStyle BackColor="#000099" Font-Bold="True" ForeColor="White" />
            <HeaderStyle CssClass="Title_line" Font-Underline="False" />
            <AlternatingRowStyle BackColor="#e9e9e9" CssClass="list_line2" />
        </asp:GridView>
    </form>
    <iframe id="back" style="display: none;"></iframe>
</body>
</html>
