<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="SelectOptions_SelectForLeader_SelectLeaderManageUser_Main" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>选择直属领导</title>

    <script language="javascript" type="text/javascript">
        var chked;
        var obj;
        function chk(element) {
            if (element.style.backgroundColor != "#0080FF")
                element.style.backgroundColor = "#0080FF";
            else
                element.style.backgroundColor = "";
            if (element != obj && obj) {
                element.style.backgroundColor = "";
                obj.style.backgroundColor = "";
            }
            obj = element;
        }
    </script>

</head>
<body>
    <form id="form1" runat="server">
        <div>
        <table cellSpacing="0" cellPadding="0" width="100%" border="0">
        
                    <tr>
                      <td width="43%" align="left">    当前选择部门:
                          <asp:Label ID="lblDep" runat="server"></asp:Label></td>
                     <td align="center" width="25%">
                    <asp:TextBox ID="txtUserNameCn" runat="server" Visible="False"></asp:TextBox>
								<asp:ImageButton ID="btnByUser" runat="server" 
                          ImageUrl="../../../Images/ChooseBtn/byname.jpg" Visible="False" 
                          onclick="btnByUser_Click" /></td>
								<td width="32%" align="right">
                                    <asp:Button ID="btnBypost" runat="server" type="submit" CssClass="ButtonLook" 
                                        style="DISPLAY: none" value="提 交" onclick="btnBypost_Click" Text="选取岗位" />&nbsp;&nbsp;</td>
                        </tr>
			</table>	

            <div style="margin:5px;">
<asp:GridView ID="CtrlGrid" runat="server" AutoGenerateColumns="False" 
          CellPadding="3" ForeColor="Black" GridLines="None" CssClass="DataTableTopStyle" 
                    SkinID="GridViewSkinUserAdmin" 
          BorderStyle="Solid" BorderColor="White" onrowdatabound="CtrlGrid_RowDataBound">
            <PagerSettings Visible="false" />
            <Columns><asp:TemplateField HeaderText="选择岗位下的账户"> <ItemTemplate></ItemTemplate></asp:TemplateField></Columns>
    </asp:GridView>
 <asp:GridView ID="CtrlGridUser" runat="server" AutoGenerateColumns="False" 
          CellPadding="3" ForeColor="Black" GridLines="None" CssClass="DataTableTopStyle"    
                    SkinID="GridViewSkinUserAdmin" 
          BorderStyle="Solid" BorderColor="White" onrowdatabound="CtrlGridUser_RowDataBound">
          <PagerSettings Visible="false" />
          <Columns><asp:TemplateField HeaderText="选择用户"> <ItemTemplate></ItemTemplate></asp:TemplateField></Columns>
    </asp:GridView>
            </div>
<table style="margin: auto">
    <tr><td>
        <asp:Button ID="btnOk" runat="server" CssClass="ButtonLook" Text="确定" 
            onclick="btnOk_Click" /> &nbsp;&nbsp;&nbsp;
        <asp:Button ID="btnCancle" runat="server" CssClass="ButtonLook" Text="取消" 
            onclick="btnCancle_Click" />
        </td></tr>
    </table>
</div>
    </form>
</body>
</html>
