/*
 * Builds a department tree that the page fills lazily, one level each time a node is expanded.
 * Page_Load creates only a root node, whose value is either the OID query value or an organisation
 * OID looked up for the company. CtrlTree_TreeNodePopulate then adds children under the expanded
 * node. The query values OID, CheckParent and Type decide which branch runs, and every child node
 * is again marked to populate on demand.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
      

public partial class SelectOptions_DepDownAndUpPath : System.Web.UI.Page
{
  
    /// <summary>
    /// Runs only on the first request, so the root is not added a second time on postbacks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //没有OID，取公司的OID
            if (Request.QueryString["OID"] == null || Request.QueryString["OID"] == "")
            {
                norviNia.BLL.CompanyMgt compMgt = new norviNia.BLL.CompanyMgt();
                // The profile's ParentOrgOID is kept only when GetCompany returns null; otherwise
                // the company model's ShortName replaces it.
                long orgOID = profileCommon.GetProfile(User.Identity.Name).ParentOrgOID;

                BaseModel baseModel = compMgt.GetCompany();
                if (baseModel != null)
                {
                    orgOID = ((norviNia.BLL.Model.DepartmentModel)baseModel).ShortName;
                }


                // The root's value is this OID as text, and the populate handler later parses it
                // with long.Parse.
                TreeNode newNode = new TreeNode(norviNia.Web.Common.WebResource.GetWebResource(Profile.CurrentLanguageCD, norviNia.Web.Common.LanguageCode.gSYSLangPack, "SelectDepDownAndUpPath_Default_TreeRoot_TreeType_ROOT"), orgOID.ToString());
               
                newNode.Target = "right";
                CtrlTree.Nodes.Add(newNode);
                newNode.Selected = true;
            }
            else
            {
                // The OID query value is stored without checking here, so a non-numeric value
                // fails only later, at long.Parse during population.
                TreeNode newNode = new TreeNode(norviNia.Web.Common.WebResource.GetWebResource(Profile.CurrentLanguageCD, norviNia.Web.Common.LanguageCode.gSYSLangPack, "SelectDepDownAndUpPath_Default_TreeRoot_TreeType_ROOT"), Request.QueryString["OID"]);
               
                newNode.Target = "right";
                CtrlTree.Nodes.Add(newNode);
                newNode.Selected = true;
            }
        }
    }


    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        norviNia.BLL.DepartmentMgt depMgt = new norviNia.BLL.DepartmentMgt();
        DataTable newDT =null;
        // Only the root has no parent, so this branch handles the first expansion and returns
        // without reaching the code below.
        if (e.Node.Parent == null)
        {
            //没有OID，取公司的OID
            if (Request.QueryString["OID"] == null || Request.QueryString["OID"] == "")
            {
                norviNia.BLL.CompanyMgt compMgt = new norviNia.BLL.CompanyMgt();
                long parentOID =0;

                string strFilter = "";
                // With CheckParent=1 the filter has no ParentOID condition, so every department is
                // listed in CheckOrder. parentOID is only set in this branch.
                if (Request.QueryString["CheckParent"] != null && Request.QueryString["CheckParent"] == "1")
                {
                    parentOID = profileCommon.GetProfile(User.Identity.Name).ParentOrgOID;

                    BaseModel baseModel = compMgt.GetCompany();
                    if (baseModel != null)
                    {
                        parentOID = ((norviNia.BLL.Model.DepartmentModel)baseModel).ShortName;
                    }
                    strFilter = " Order by CheckOrder";
                }
                else
                {
                    // For example, a root value of "15" gives the filter " ParentOID=15 Order by
                    // CheckOrder".
                    strFilter = " ParentOID=" + long.Parse(e.Node.Value) + " Order by CheckOrder";
                }
    
               
                newDT = depMgt.GetDepFromParentOID(strFilter );

                foreach (DataRow thisRow in newDT.Rows)
                {
                    //过滤掉子部门为SortCode的那些部门
                    if (thisRow["ShortName"].ToString().Contains("SortCode"))
                    {
                        continue;
                    }

                    TreeNode newNode = new TreeNode((String)thisRow["FullName"], thisRow["OID"].ToString());
                    newNode.PopulateOnDemand = true;
                    newNode.Target = "right";
                    e.Node.ChildNodes.Add(newNode);
                }

                // Outside the CheckParent branch parentOID stays 0, so this matches only when that
                // branch found no rows or the root value is "0". It then adds a copy of the root
                // as its only child.
                if (newDT.Rows.Count == 0 && e.Node.Value == parentOID.ToString() )
                {
                    TreeNode newNode = new TreeNode(e.Node.Text, e.Node.Value);
                    newNode.PopulateOnDemand = true;
                    newNode.Target = "right";
                    e.Node.ChildNodes.Add(newNode);
                }

                return;
            }
            else
            {
                norviNia.BLL.StructureTypeMgt sttm = new norviNia.BLL.StructureTypeMgt();
                // With an OID given, the root's children come from one query per "DEP" structure
                // type.
                DataTable dt = sttm.GetStructureTypeByCatalog("DEP");

                TreeNode top = CtrlTree.Nodes[0];
                foreach (DataRow dr in dt.Rows)
                {
                    newDT = depMgt.GetDepByParentOIDOnly(long.Parse(e.Node.Value), dr["Name"].ToString());

                    if (Request.QueryString["Type"] != null && Request.QueryString["Type"] != "")
                    {
                        foreach (DataRow tDr in newDT.Rows)
                        {
                            // Type names a column of the returned rows. Only rows whose value in
                            // that column is "2" are added, and they go directly under the root
                            // with no grouping node.
                            if (tDr[Request.QueryString["Type"]].ToString() != "2")
                            {
                                continue;
                            }

                            TreeNode newNode = new TreeNode((String)tDr["FullName"], tDr["OID"].ToString());
                            newNode.PopulateOnDemand = true;
                            newNode.Target = "right";

                            top.ChildNodes.Add(newNode);
                        }
                    }
                    else
                    {
                        if (newDT.Rows.Count > 0)
                        {
                            // Without Type, each structure type that has departments becomes a
                            // group node. Its text is the type name and its value is the root's
                            // OID, so expanding it runs the query below with that name.
                            TreeNode newNode = new TreeNode((String)dr["Name"], e.Node.Value);
                            newNode.PopulateOnDemand = true;
                            newNode.Target = "right";

                            top.ChildNodes.Add(newNode);
                        }
                    }
                }

                return;
          
            }
         }

        // The node's text is passed as the second argument. For a group node that is the structure
        // type name, and for a department node it is the FullName or ShortName label it was given.
        newDT = depMgt.GetDepByParentOIDOnly(long.Parse(e.Node.Value), e.Node.Text); 

        if (Request.QueryString["Type"] != null && Request.QueryString["Type"]!="")
        {
            foreach (DataRow dr in newDT.Rows)
            {
                if (dr[Request.QueryString["Type"]].ToString()!="2")
                {
                    continue;
                }

                TreeNode newNode = new TreeNode((String)dr["FullName"], dr["OID"].ToString());
                newNode.PopulateOnDemand = true;
                newNode.Target = "right";
                e.Node.ChildNodes.Add(newNode);
            }
        }
        else
        {
            foreach (DataRow dr in newDT.Rows)
            {
                // Here children are labelled with ShortName, while the Type branch above uses
                // FullName.
                TreeNode newNode = new TreeNode((String)dr["ShortName"], dr["OID"].ToString());
                newNode.PopulateOnDemand = true;
                newNode.Target = "right";
                e.Node.ChildNodes.Add(newNode);
            }
        }
    }    
}
