/*
 * Fills the activity grid with the ID and name of each activity entity in the current drawing
 * document. A double-click on a grid row selects the matching entity and scrolls the drawing to
 * it. isUILocked asks the host callback whether the editor is locked. Two helpers read the maximum
 * request length from configuration and build the label of the selected definition node.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Security.Principal;
using System.ComponentModel;
using norviNia.EProcess.Framework.Utilities;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Controls;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.Base;
using WfActivityModel = norviNia.EProcess.Core.WfActivityModel;
using System.Management;

namespace norviNia.EProcess.Editor
{
    /// <summary>
    /// 工作流编辑器主窗体
    /// </summary>
    public partial class MainForm : Form
    {
        #region Others Codes Pane

        /// <summary>
        /// 活动项的数据绑定
        /// </summary>
        private void ActivityItemDataBind()
        {
            try
            {
                // The column names match the grid columns bound below, so each DataPropertyName
                // resolves by name.
                DataTable dt = new DataTable();

                DataColumn colID = new DataColumn("ID", typeof(String));
                dt.Columns.Add(colID);

                DataColumn colItemName = new DataColumn("Name", typeof(String));
                dt.Columns.Add(colItemName);

                // With no open document an empty table is still bound, which clears any rows left
                // from earlier.
                if (drawingPanel.CurrentDocument != null)
                {
                    foreach (IEntity entity in drawingPanel.CurrentDocument.Entities)
                    {
                        // Every entity other than the designer host and dock lines is cast to
                        // CsFlowEntity; a failed cast jumps to the catch before binding, so the
                        // grid keeps its previous source.
                        if (entity.CsEtityType != EntityType.DesignerHost && entity.CsEtityType != EntityType.DockLine)
                        {
                            WfActivityModel.ActivityItem item = ((CsFlowEntity)entity).ActivityItemInfo;
                            DataRow dr = dt.NewRow();
                            dr["ID"] = item.ID;
                            dr["Name"] = item.Name;
                            dt.Rows.Add(dr);
                        }
                    }
                }

                dgActivityItem.DataSource = dt;
                // The grid must already define columns named ID and Name; if either is missing,
                // the null result throws and the error is shown in the message box.
                dgActivityItem.Columns["ID"].DataPropertyName = "ID";
                dgActivityItem.Columns["Name"].DataPropertyName = "Name";
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "流程编辑器提示");
            }
        }

        private void dgActivityItem_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens unless exactly one row is selected.
                if (dgActivityItem.SelectedRows.Count == 1)
                {
                    DataGridViewRow row = dgActivityItem.SelectedRows[0];
                    // Cell 0 is read as the activity ID; an empty cell has a null Value, so
                    // ToString throws and the catch reports it.
                    String value = row.Cells[0].Value.ToString();
                    if (value != null && value != "")
                    {
                        Point locationPoint = Point.Empty;
                        // The selection is cleared before the search, so if no ID matches, nothing
                        // stays selected and the repaint below shows that.
                        drawingPanel.CurrentDocument.SelectedEntities.Clear();
                        foreach (IEntity entity in (drawingPanel.CurrentDocument.Entities))
                        {
                            // DesignerHost and DockLine are excluded here, as in the list build, so any
                            // other entity that is not a CsFlowEntity throws on the cast and ends the
                            // search through the catch.
                            if (entity.CsEtityType != EntityType.DesignerHost && entity.CsEtityType != EntityType.DockLine && ((CsFlowEntity)entity).ActivityItemInfo.ID == value)
                            {
                                // The page unit is set to millimetres so that PageToPixel reads
                                // the entity's X and Y as millimetres when it converts them to
                                // pixels.
                                Graphics g = Graphics.FromHwnd(drawingPanel.Handle);
                                g.PageUnit = GraphicsUnit.Millimeter;
                                drawingPanel.CurrentDocument.SelectedEntities.Add(entity);
                                locationPoint = PageUnitConvert.PageToPixel(new PointF(entity.X, entity.Y), g);
                                break;
                            }
                        }
                        // Point.Empty is (0,0), so a match that converts to the pixel origin does
                        // not scroll.
                        if (locationPoint != Point.Empty)
                        {
                            // The same point is also stored in the form's manual-scroll fields,
                            // which the rest of the form reads.
                            drawPanelParent.AutoScrollPosition = locationPoint;
                            _manuScroll = true;
                            _manuScrollPoint = locationPoint;
                            _minFormScrollPos = locationPoint;
                        }
                    }
                    drawingPanel.Invalidate();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
        }

        public void SetMinFormScrollPoint()
        {
        }

        public void SetMaxFormScrollPoint()
        {
        }

        #endregion

        #region manudo
        internal bool isUILocked()
        {
            try
            {
                if (moduleCallBack != null)
                {
                    // Only a boxed true locks the UI. A null callback, a null result or false
                    // gives false. A non-bool result throws on the cast, the exception is
                    // swallowed, and the method also returns false.
                    object locked = moduleCallBack(this, null, "checklocked");
                    if (locked != null && ((bool)locked))
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        #endregion

        #region 基本配置信息
        private int getMaxAttachFileLenKB()
        {
            // Appending "" turns a null setting into an empty string; TryParse then yields 0. For
            // example "2048" gives 2048, while "abc" or "-5" give 0.
            String maxattach = GetECOSConfig("maxrequestlen") + "";
            int maxvalue;
            int.TryParse(maxattach,out maxvalue);
            if (maxvalue > 0)
            {
                return maxvalue;
            }
            return 0;
        }

        private string getCurrentDefNameAndVer()
        {
            try
            {
                // A top-level node yields only its own text; a child yields its parent's text,
                // then its own text in brackets, for example "Leave【V2】".
                if (_selFlowNode == null)
                {
                    return "";
                }
                if (_selFlowNode.Parent == null)
                {
                    return _selFlowNode.Text;
                }
                return string.Format("{0}【{1}】", _selFlowNode.Parent.Text, _selFlowNode.Text);
            }
            catch{}
            return "";
        }
        #endregion


        /// <summary>
        /// Each helper subtracts its constant and keeps the low byte; for example, ShiftDown46(300)
        /// returns 254.
        /// </summary>
        private static byte ShiftDown46(int value) { return (byte)(value - 46); }
        private static byte ShiftDown62(int value) { return (byte)(value - 62); }
        private static byte ShiftDown89(int value) { return (byte)(value - 89); }

    }
}
