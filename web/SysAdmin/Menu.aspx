<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Menu.aspx.cs" Inherits="SysAdmin_Menu" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title>系统管理员操作目录</title><link href="../CSS/Tree.css" type="text/css" rel="stylesheet" /></head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True">
                <Nodes>
                    <asp:TreeNode Text="组织机构管理" Value="组织机构管理" Target="MiddleFrame" NavigateUrl="~/Common/DepManage/Index.aspx"></asp:TreeNode>
                    <asp:TreeNode Text="基础岗位管理" Value="基础岗位管理" NavigateUrl="#" Target="_self">
                        <asp:TreeNode Text="基础岗位" Value="基础岗位" NavigateUrl="~/Common/BasicPost/BasicPostMain.aspx" Target="MainFrame"></asp:TreeNode>
                        <asp:TreeNode Text="互斥岗位" Value="互斥岗位" NavigateUrl="~/Common/BasicPost/ExcPostMain.aspx" Target="MainFrame"></asp:TreeNode>
                    </asp:TreeNode>
                    <asp:TreeNode Text="根机构管理员设置" Value="根机构管理员设置" NavigateUrl="~/SysAdmin/AddDepAdmin/Main.aspx" Target="MainFrame"></asp:TreeNode>
                    <asp:TreeNode Text="查看各部门管理员" Value="查看各部门管理员" NavigateUrl="~/Common/SubAdmin/Main.aspx" Target="MainFrame"></asp:TreeNode>
                    <asp:TreeNode Text="查看各部门固定流程" Value="查看各部门业务设置" NavigateUrl="~/Common/ShowDepBusinessCatalog/Main.aspx" Target="MainFrame"></asp:TreeNode>
                    <asp:TreeNode Text="消息管理" Value="消息管理" NavigateUrl="#" Target="_self">
                        <asp:TreeNode Text="桌面消息" Value="桌面消息" NavigateUrl="~/Common/MessageManage/DeskMessage.aspx" Target="MainFrame"></asp:TreeNode>
                        <asp:TreeNode Text="手机短信" Value="手机短信" NavigateUrl="~/Common/MessageManage/MobileMessage.aspx" Target="MainFrame"></asp:TreeNode>
                    </asp:TreeNode>
                    <asp:TreeNode Text="日志管理" Value="日志管理" NavigateUrl="#" Target="_self">
                        <asp:TreeNode Text="登录日志" Value="日志管理" NavigateUrl="~/Common/LogManage/LoginLog.aspx" Target="MainFrame"></asp:TreeNode>
                        <asp:TreeNode Text="操作日志" Value="日志管理" NavigateUrl="~/Common/LogManage/OpeLog.aspx" Target="MainFrame"></asp:TreeNode>
                    </asp:TreeNode>
                    <asp:TreeNode Text="在线用户" Value="在线用户" NavigateUrl="~/Common/GetOnLineUser/Frame.aspx" Target="MiddleFrame"></asp:TreeNode>
                    <asp:TreeNode Text="工作日/工作时间设置" Value="工作日/工作时间设置" NavigateUrl="~/Common/WorkDateSet/settings.aspx" Target="MainFrame"></asp:TreeNode>
                    <asp:TreeNode Text="系统码表维护" Value="系统码表维护" NavigateUrl="#" Target="_self"></asp:TreeNode>
                    <asp:TreeNode Text="工作内容解锁" Value="工作内容解锁" NavigateUrl="~/Common/UnLock.aspx" Target="MainFrame"></asp:TreeNode>
                    <asp:TreeNode Text="登录限制" Value="登录限制" NavigateUrl="~/Common/exclusiveset.aspx" Target="MainFrame"></asp:TreeNode>
                </Nodes>
                <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
                <ParentNodeStyle ImageUrl="~/Images/Tree/hot.gif" />
                <NodeStyle ImageUrl="~/Images/Tree/hot.gif" />
            </asp:TreeView>
        </div>
    </form>
</body>
</html>
