<%@ Page Language="C#" AutoEventWireup="true"  CodeFile="Main.aspx.cs" Inherits="SelectOptions_SelectHistroyDepPostUser_Main" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>岗位选择页</title>
    <link rel="Stylesheet" href="../../AppThemes/Default/css/style.css" type="text/css" />
</head>
<body class="mainbg">
    <form id="form1" runat="server">
        <div class="LocationBar">
            当前部门：<strong><asp:Label runat="server" ID="lblDep"> 无</asp:Label></strong>
        </div>
        <div class="Contents">
            <div style="float:left;width:70%" align="left">
                <asp:GridView ID="CtrlGrid" runat="server" Width="100%" OnRowDataBound="CtrlGrid_RowDataBound">
                    <Columns>
                        <asp:BoundField HeaderText="上级机构" DataField="ParentName" />
                        <asp:BoundField HeaderText="岗位名称" DataField="Name" />
                        <asp:TemplateField HeaderText="人员选择" ItemStyle-Width="300px">
                            <ItemTemplate>
                                <div style="overflow-y:auto; max-height:200px;">
                                <asp:CheckBoxList ID="chkUser" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkUser_SelectedIndexChanged">
                                </asp:CheckBoxList>
                                </div>
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                    <HeaderStyle CssClass="ListTableHeader" />
                    <RowStyle CssClass="ListTableRow" />
                    
                </asp:GridView>
            </div>
            <div style="float:right;width:45%" align="right">
                <asp:GridView ID="CtrlGrid2" runat="server" 
                    Width="100%" DataKeyNames="SelectOptionsValue"  
                    onrowdeleting="CtrlGrid2_RowDeleting">
                    <Columns>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:LinkButton ID="lbl" CommandArgument='<%#Eval("SelectOptionsValue")%>' CommandName="Delete" runat="server">移除</asp:LinkButton>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField HeaderText="已选择人员" DataField="SelectOptionsShow" />
                    </Columns>
                    <HeaderStyle CssClass="ListTableHeader" />
                    <RowStyle CssClass="ListTableRow" />
                </asp:GridView>
            </div>
            <div style="text-align:right">
                <asp:Button ID="btnOk" runat="server" CssClass="button" Text="提交" OnClick="btnOk_Click" />
                <asp:Button ID="btnCancle" runat="server" CssClass="button" Text="关闭" OnClick="btnCancle_Click" />
            </div>
        </div>
    </form>
</body>
</html>
