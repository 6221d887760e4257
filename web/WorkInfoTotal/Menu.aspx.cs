/*
 * Builds a statistics navigation menu in a TreeView on demand rather than when the page loads. The
 * populate handler passes the node being expanded to a dispatcher, which stores it in the nodetmp
 * field. Only when that node's Value is "root" does the dispatcher call CreateTreemenuxml, which
 * replaces the node's children with a fixed list of statistics pages that open in the MainFrame
 * frame. Each child is itself marked for on-demand population, so expanding one raises the event
 * again, but its value matches no case and it gets no children.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core.Utilities;
using norviNia.Core;
using norviNia.Web.Business.Common;

public partial class WorkInfoTotal_Menu : BasePage 
{
    /// <summary>
    /// Builds nothing, so menu items appear only through the populate handler below.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
    /// <summary>
    /// ASP.NET raises TreeNodePopulate when a node with PopulateOnDemand set is expanded, and
    /// e.Node is that node, so children are added to the node the user opened.
    /// </summary>
    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        function_PopulateChildNodestatusofwork(e.Node);
    }

    #region 统计菜单

   
    /// <summary>
    /// 功能：队伍统计菜单
    /// </summary>
    TreeNode nodetmp;
    private void CreateTreemenuxml()
    {
        // Clearing first keeps a repeated population of the root from adding a second copy of
        // every item.
        nodetmp.ChildNodes.Clear();

        TreeNode node1 = new TreeNode();
        node1.Text = "机构人数";
        node1.Target = "MainFrame";
        node1.Value = "Personnel";
        node1.SelectAction = TreeNodeSelectAction.SelectExpand;
        node1.NavigateUrl = "StatusOfWork.aspx?StatisticType=Personnel";
        // Every item is also marked populate-on-demand, so expanding it raises the populate event
        // again with a value such as "Personnel", which the switch ignores.
        node1.PopulateOnDemand = true;
        nodetmp.ChildNodes.Add(node1);


        TreeNode node1dfd = new TreeNode();
        node1dfd.Text = "机构一览";
        node1dfd.Target = "MainFrame";
        node1dfd.Value = "overview";
        node1dfd.SelectAction = TreeNodeSelectAction.SelectExpand;
        node1dfd.NavigateUrl = "OrganizationOverview.aspx?StatisticType=overview";
        node1dfd.PopulateOnDemand = true;
        nodetmp.ChildNodes.Add(node1dfd);

        TreeNode node1dfda = new TreeNode();
        node1dfda.Text = "人数信息";
        node1dfda.Target = "MainFrame";
        node1dfda.Value = "nummessage";
        node1dfda.SelectAction = TreeNodeSelectAction.SelectExpand;
        node1dfda.NavigateUrl = "AmountInformation.aspx?StatisticType=nummessage";
        node1dfda.PopulateOnDemand = true;
        nodetmp.ChildNodes.Add(node1dfda);

        TreeNode node2 = new TreeNode();
        node2.Text = "专任教师";
        node2.Target = "MainFrame";
        node2.Value = "StatusOfWork";
        node2.SelectAction = TreeNodeSelectAction.SelectExpand;
        node2.NavigateUrl = "StatusOfWork.aspx?StatisticType=StatusOfWork";
        node2.PopulateOnDemand = true;
        nodetmp.ChildNodes.Add(node2);

        TreeNode node3 = new TreeNode();
        node3.Text = "兼职教师";
        node3.Target = "MainFrame";
        // The Value is not unique across items, so it cannot tell them apart; only the NavigateUrl
        // decides what opens in MainFrame.
        node3.Value = "StatusOfWork";
        node3.SelectAction = TreeNodeSelectAction.SelectExpand;
        node3.NavigateUrl = "StatusOfWork.aspx?StatisticType=StatusOfWork";
        node3.PopulateOnDemand = true;
        nodetmp.ChildNodes.Add(node3);

        TreeNode node4 = new TreeNode();
        node4.Text = "行政教辅";
        node4.Target = "MainFrame";
        node4.Value = "StatusOfWork";
        node4.SelectAction = TreeNodeSelectAction.SelectExpand;
        node4.NavigateUrl = "StatusOfWork.aspx?StatisticType=StatusOfWork";
        node4.PopulateOnDemand = true;
        nodetmp.ChildNodes.Add(node4);

        TreeNode node5 = new TreeNode();
        node5.Text = "学生";
        node5.Target = "MainFrame";
        node5.Value = "StatusOfWork";
        node5.SelectAction = TreeNodeSelectAction.SelectExpand;
        node5.NavigateUrl = "StatusOfWork.aspx?StatisticType=StatusOfWork";
        node5.PopulateOnDemand = true;
        nodetmp.ChildNodes.Add(node5);

        TreeNode node41 = new TreeNode();
        node41.Text = "其他";
        node41.Target = "MainFrame";
        node41.Value = "StatusOfWork";
        node41.SelectAction = TreeNodeSelectAction.SelectExpand;
        node41.NavigateUrl = "TeacherClasses.aspx?StatisticType=TeacherClasses";
        node41.PopulateOnDemand = true;
        nodetmp.ChildNodes.Add(node41);

        TreeNode node42 = new TreeNode();
        node42.Text = " 学历";
        node42.Target = "MainFrame";
        node42.Value = "StatusOfWork";
        node42.SelectAction = TreeNodeSelectAction.SelectExpand;
        node42.NavigateUrl = "EducationAdd.aspx?StatisticType=EducationAdd";
        node42.PopulateOnDemand = true;
        nodetmp.ChildNodes.Add(node42);

        TreeNode node43 = new TreeNode();
        node43.Text = "职称";
        node43.Target = "MainFrame";
        node43.Value = "TeacherQualification";
        node43.SelectAction = TreeNodeSelectAction.SelectExpand;
        node43.NavigateUrl = "TeacherQualification.aspx?StatisticType=TeacherQualification";
        node43.PopulateOnDemand = true;
        nodetmp.ChildNodes.Add(node43);

        TreeNode node44 = new TreeNode();
        node44.Text = "年龄";
        node44.Target = "MainFrame";
        node44.Value = "TeacherSupply";
        node44.SelectAction = TreeNodeSelectAction.SelectExpand;
        node44.NavigateUrl = "TeacherAge.aspx?StatisticType=TeacherAge";
        node44.PopulateOnDemand = true;
        nodetmp.ChildNodes.Add(node44);

        TreeNode node45 = new TreeNode();
        node45.Text = "学科";
        node45.Target = "MainFrame";
        node45.Value = "TeacherShare";
        node45.SelectAction = TreeNodeSelectAction.SelectExpand;
        node45.NavigateUrl = "DisciplineStatusOfWork.aspx?StatisticType=DisciplineStatusOfWork";
        node45.PopulateOnDemand = true;
        nodetmp.ChildNodes.Add(node45);
       
        

        // Expanding the root makes the items just added visible at once without a second click.
        nodetmp.Expand();//展开根节点
    }
    //编辑选中节点子节点
    private void function_PopulateChildNodestatusofwork(TreeNode tmpnode)
    {
        // Stored in the field so CreateTreemenuxml can work on the node without taking a
        // parameter.
        nodetmp = tmpnode;
        // Only a node whose Value is exactly "root" is rebuilt. Any other value, including the
        // menu items' own values, leaves the node unchanged with no children.
        switch (nodetmp.Value)
        {
            case "root":
                CreateTreemenuxml();
                break;
        }

    }

    #endregion

   

    

    
}
