<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="SelectOptions_SelectHistroyDepPostUser_Main" %>

<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Collections.Generic" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head  runat="server">
    <title>根据岗位选择人</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <br />
            <asp:Label ID="lblDep" runat="server" 
                Text="Label" Font-Bold="true"></asp:Label>
        <br />
            <div style="height:300px;overflow:auto; text-align:center;">
                <asp:GridView CssClass="margin-5" Width="92%" ID="CtrlGrid"  runat="server" AllowSorting="true"
                  CellSpacing="1" CellPadding="3" BorderWidth="0" BackColor="#67abe6" AutoGenerateColumns="false"
                  PageSize="13"  DataKeyNames="OID" onrowdatabound="CtrlGrid_RowDataBound">
                    <AlternatingRowStyle BackColor="#ebf3ff" Wrap="True" />
                    <FooterStyle BackColor="#99cccc" Font-Bold="False" ForeColor="#003399"  />
                    <RowStyle BackColor="White" ForeColor="#003399" HorizontalAlign="Center" />
                    <PagerStyle BackColor="#EBF3FF" ForeColor="#003399" BorderColor="White" />
                    <HeaderStyle BackColor="#5491da" Font-Bold="True" ForeColor="White" 
                        HorizontalAlign="Center" Font-Size="9pt" />
                    <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" />
                    <EmptyDataTemplate>
                    <span style="color: #ff3333">暂无岗位 </span>
                </EmptyDataTemplate>
                    <Columns>
                        <asp:TemplateField HeaderText="根据部门下岗位选择用户">
                            <ItemTemplate>
                        <div align="left">
                            <strong>岗位名称：【<%#Eval("Name") %>】</strong><br />
                                <asp:CheckBoxList ID="chkUser" runat="server" RepeatDirection="Horizontal" AutoPostBack="True"
                                            OnSelectedIndexChanged="chkUser_SelectedIndexChanged">
                                           <asp:ListItem Enabled="False" Text="暂无用户" ></asp:ListItem>
                                       </asp:CheckBoxList></div>
                        </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                &nbsp;
            </div>
  
            <div style="height:200px; padding-top:6px;">
            <strong>
            已选择的岗位用户：
             </strong>
                <br />
            <asp:GridView CssClass="margin-5" Width="92%" ID="CtrlGrid2"  runat="server" AllowSorting="true"
                  CellSpacing="1" CellPadding="3" BorderWidth="0" BackColor="#67abe6" AutoGenerateColumns="false"
                  DataKeyNames="SelectOptionsValue"  onrowdeleting="CtrlGrid2_RowDeleting">
                    <AlternatingRowStyle BackColor="#ebf3ff" Wrap="True" />
                    <FooterStyle BackColor="#99cccc" Font-Bold="False" ForeColor="#003399" />
                    <RowStyle BackColor="White" ForeColor="#003399" HorizontalAlign="Center" />
                    <PagerStyle BackColor="#EBF3FF" ForeColor="#003399" BorderColor="White" />
                    <HeaderStyle BackColor="#5491da" Font-Bold="True" ForeColor="White" 
                        HorizontalAlign="Center" Font-Size="9pt" />
                    <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" />
                    <EmptyDataTemplate>
                    <span style="color: #ff3333">尚未选择</span>
                </EmptyDataTemplate>
                    <Columns>
                        <asp:BoundField HeaderText="已选岗位用户信息" DataField="SelectOptionsShow"/>
                        <asp:CommandField ShowDeleteButton="True" DeleteText="取消" />
                    </Columns>
                </asp:GridView>
                <br />
            <asp:Button ID="btnOk" runat="server" Text="确　定" CssClass="ButtonCss" 
                  onclick="btnOk_Click" TabIndex="3" />&nbsp;
            <asp:Button ID="btnCancle" runat="server" Text="取　消" CssClass="ButtonCss" 
                  onclick="btnCancle_Click" TabIndex="4" /> 
            </div>
    </form>
</body>
</html>
