  /*
   * Page base for pages that show a tree. On top of Base's load checks it adds the tree script
   * when a CtrlTree control exists. It selects and expands the node named by the first
   * query-string value, and searches node text, optionally continuing after the current selection.
   * The expand-and-select step walks up through every ancestor so the chosen node is visible.
   */
  using System;
  using System.Data;
  using System.Linq;
  using System.Xml.Linq;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.HtmlControls;
  using System.Web.UI.WebControls;
  using System.Web.UI.WebControls.WebParts;
  using System.Text;
  public class BaseLeft : Base
  {
      protected override void OnLoad(EventArgs e)
      {
          base.OnLoad(e);
          // Runs even when Base.OnLoad returned early, since Base only returns and does not end
          // the response.
          if (FindControl("CtrlTree") != null)
          {
              StringBuilder scriptScr = new StringBuilder("<script Language=\"Javascript\" src=\"" + Request.ApplicationPath.TrimEnd('/') + "/Js/Common/Include_ScriptTree.js\">");
              scriptScr.Append("<").Append("/").Append("script>");
              if (!ClientScript.IsClientScriptBlockRegistered("TreeSizeChange"))
              {
                  ClientScript.RegisterClientScriptBlock(typeof(Page), "TreeSizeChange", scriptScr.ToString());
              }

          }
      }

      protected void SetTreestatus(TreeView aCtrTree)
      {
          if (Request.QueryString.Count != 0)
          {
              // Only the first query-string key is used, whatever its name; for "?id=0102" the
              // lookup value is "0102".
              string guid = Request.QueryString.GetKey(0).ToString();
              TreeNode jd = FromIdToNode(aCtrTree.Nodes, Request[guid].ToString());
              if (jd != null)
              {
                  jd.Expanded = true;
                  jd.Select();
                  while (jd.Parent != null && jd.Parent != null)
                  {
                      jd = jd.Parent;
                      jd.Expanded = true;
                  }

              }
          }
      }
      /// <summary>
      /// Depth-first search for a node whose Value equals aNodeData exactly; empty values never
      /// match.
      /// </summary>
      protected TreeNode FromIdToNode(TreeNodeCollection Nds, string aNodeData)
      {
          for (int i = 0; i < Nds.Count; i++)
          {
              if (Nds[i].Value == aNodeData && Nds[i].Value != "")
              {
                  return Nds[i];
              }
              TreeNode curNd = FromIdToNode(Nds[i].ChildNodes, aNodeData);
              if (curNd != null)
              {
                  return curNd;
              }
          }

          // Only after no exact match anywhere is a shorter value accepted: the key minus its last
          // two characters, e.g. "010203" may select "0102". The recursive call receives the full
          // key, so trimming happens only once and "01" is never tried.
          if (aNodeData.Length > 2)
          {
              for (int i = 0; i < Nds.Count; i++)
              {
                  if (Nds[i].Value == aNodeData.Substring(0, aNodeData.Length - 2))
                  {
                      return Nds[i];
                  }
                  TreeNode curNd = FromIdToNode(Nds[i].ChildNodes, aNodeData);
                  if (curNd != null)
                  {
                      return curNd;
                  }
              }
          }

          return null;
      }

      protected TreeNode FindNodeLike(string aText, TreeView aTV, bool IsFindNextNode)
      {
          bool HaveFind = false;
          // With IsFindNextNode and a selection, the search resumes after the selected node in
          // depth-first order. There is no wrap-around, so null means no later match.
          TreeNode resultNode = FindNodeLike(IsFindNextNode && aTV.SelectedNode != null ? aTV.SelectedNode : null, aTV.Nodes, aText, ref HaveFind);
          if (resultNode != null)
          {
              resultNode.Expanded = true;
              resultNode.Select();
              while (resultNode.Parent != null && resultNode.Parent != null)
              {
                  resultNode = resultNode.Parent;
                  resultNode.Expanded = true;
              }
          }

          return resultNode;
      }

      /// <summary>
      /// HaveFind is passed by ref through all recursion levels. It turns true when the start node
      /// is reached, and from then on the first node whose Text contains aText, other than the
      /// start itself, is returned; its descendants come next in order. The match is
      /// case-sensitive.
      /// </summary>
      protected TreeNode FindNodeLike(TreeNode aStartNode, TreeNodeCollection Nds, string aText, ref bool HaveFind)
      {
          if (aStartNode == null)
          {
              for (int i = 0; i < Nds.Count; i++)
              {
                  if (Nds[i].Text.IndexOf(aText) != -1)
                  {
                      return Nds[i];
                  }
                  TreeNode curNd = FindNodeLike(aStartNode, Nds[i].ChildNodes, aText, ref HaveFind);
                  if (curNd != null)
                  {
                      return curNd;
                  }
              }
          }
          else
          {
              for (int i = 0; i < Nds.Count; i++)
              {
                  if (Nds[i] == aStartNode)
                  {
                      HaveFind = true;
                  }

                  if (HaveFind && Nds[i] != aStartNode && Nds[i].Text.IndexOf(aText) != -1)
                  {
                      return Nds[i];
                  }
                  TreeNode curNd = FindNodeLike(aStartNode, Nds[i].ChildNodes, aText, ref HaveFind);
                  if (curNd != null)
                  {
                      return curNd;
                  }
              }
          }

          return null;
      }

  }
