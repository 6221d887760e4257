/*
 * Routes clicks from the editor's three toolbars, and the form's closing event, to the drawing
 * panel, the current flow document and the form's save, build and release routines. Each toolbar
 * handler reads the clicked item's Tag string and switches on it. Most branches first clear the
 * panel's active drawing command, then act, then call RefreshButtonsState so toolbar items match
 * the new state. The handlers share form state: _isFlowModified, which decides whether closing
 * prompts to save, and _copyingEntities with _isCopyEntities, which carry entities from Cut or
 * Copy to Paste.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Windows.Forms;
using norviNia.EProcess.Editor.Common;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Commands;
using norviNia.EProcess.Framework.Controls;
using norviNia.EProcess.Framework.Entities;
using norviNia.Utility;
using System.Management;

namespace norviNia.EProcess.Editor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Handles file, view and help commands. Holding Ctrl and/or Shift while clicking adds
        /// extra options for New and Save.
        /// </summary>
        private void publicToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // ModifierKeys == Keys.Control is true only when Ctrl is the sole modifier, and the
            // next line works the same way for Shift. So Ctrl alone gives isPost only, Shift alone
            // gives isRelease only, and Ctrl+Alt gives neither.
            bool isPost = ModifierKeys == Keys.Control;
            bool isRelease = ModifierKeys == Keys.Shift;
            // Ctrl and Shift together fail both equality tests above, so this bitwise check sets
            // both flags for that case. Ctrl+Shift+Alt also lands here, because the test only asks
            // that both bits are set.
            if ((Control.ModifierKeys & Keys.Control) != 0 && (Control.ModifierKeys & Keys.Shift) != 0)
            {
                isPost = true;
                isRelease = true;
            }
            // Items with no Tag are ignored. This return comes before the cursor and command
            // reset, so clicking such an item leaves any active drawing command in place.
            if (e.ClickedItem.Tag == null)
            {
                return;
            }
            // Drops any pending drawing tool and its pen cursor. Without this, the next click on
            // the canvas could still start a shape after a file or view command.
            drawingPanel.Cursor = Cursors.Default;
            drawingPanel.SetCommand(null);
            switch (e.ClickedItem.Tag.ToString())
            {
                case "New":
                    NewFlow(isPost, isRelease);
                    RefreshButtonsState();
                    break;
                case "AddGroup":
                    AddGroupEntityFile();
                    RefreshButtonsState();
                    break;
                case "SaveFile":
                    SaveFile();
                    RefreshButtonsState();
                    break;
                case "Save":
                    // While isUILocked reports a lock, Save is refused with a notice and nothing
                    // is written. The button states are still refreshed before the break.
                    if (isUILocked())
                    {
                        System.Windows.Forms.MessageBox.Show("系统已锁定，请解锁系统后再操作。", "流程编辑器", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        RefreshButtonsState();
                        break;
                    }
                    // The same modifier flags passed to NewFlow are passed here, so Ctrl or Shift
                    // changes what this save does in the same way.
                    Save(true, isPost, isRelease);
                    RefreshButtonsState();
                    break;
                case "SaveAs":
                    SaveAs();
                    RefreshButtonsState();
                    break;
                case "SaveAsDB":
                    SaveAsDB();
                    RefreshButtonsState();
                    break;
                case "Print":
                    Print();
                    RefreshButtonsState();
                    break;
                case "PrintView":
                    PrintView();
                    RefreshButtonsState();
                    break;
                case "PrintSetup":
                    PrintSetup();
                    RefreshButtonsState();
                    break;
                case "Open":
                    OpenFile();
                    RefreshButtonsState();
                    break;
                // Toggles the panel's visibility. RefreshButtonsState then runs so the matching
                // toolbar item can reflect the new state.
                case "NavPanel":
                    navPanel.Visible = !navPanel.Visible;
                    RefreshButtonsState();
                    break;
                case "BuildGrid":
                    buildPanel.Visible = !buildPanel.Visible;
                    RefreshButtonsState();
                    break;
                case "About":
                    // The About dialog is built from the license serial, the user name and the
                    // trial flag held by the form. It is modal, and the button states are not
                    // refreshed afterwards.
                    Forms.DlgAbout dlgAbout = new Forms.DlgAbout(_licSN, _licUserName, _isTrial);
                    dlgAbout.ShowDialog();
                    break;
                case "Help":
                    // Builds the help file path from the running assembly's full path. It cuts the
                    // text at the last backslash and appends help.chm, so C:\App\Editor.exe
                    // becomes C:\App\help.chm.
                    string dir = this.GetType().Assembly.Location;
                    int pos = dir.LastIndexOf("\\");
                    dir = dir.Substring(0, pos);
                    dir = dir + "\\help.chm";
                    // When help.chm is absent, nothing happens and no message is shown.
                    if (File.Exists(dir))
                    {
                        Help.ShowHelp(this, dir);
                    }
                    break;
                case "Exit":
                    // Close raises MainForm_FormClosing, which may offer to save a modified flow
                    // before the window goes away.
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Handles editing, zoom, grid, alignment, layering and grouping for the current document.
        /// Changes to the document set _isFlowModified and repaint the panel. Zoom and grid changes
        /// only repaint or refresh the buttons.
        /// </summary>
        private void drawToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null)
            {
                return;
            }
            drawingPanel.Cursor = Cursors.Default;
            drawingPanel.SetCommand(null);
            switch (e.ClickedItem.Tag.ToString())
            {
                // Cut empties the list, then replaces the field with the entities returned by
                // CutEntities. _isCopyEntities is set false, so a later Paste skips
                // SetPasteEntityActivityID. Unlike Copy, nothing is placed on the system
                // clipboard.
                case "Cut":
                    _copyingEntities.Clear();
                    _copyingEntities = drawingPanel.CurrentDocument.CutEntities();
                    drawingPanel.Invalidate();
                    _isFlowModified = true;
                    _isCopyEntities = false;
                    RefreshButtonsState();
                    break;
                case "Copy":
                    _copyingEntities.Clear();
                    // Each selected entity is stored as a Clone. Later edits to the originals
                    // therefore don't change what gets pasted, and an empty selection leaves an
                    // empty list.
                    foreach (CsEntity entity in drawingPanel.CurrentDocument.SelectedEntities)
                    {
                        _copyingEntities.Add(entity.Clone());
                    }
                    _isCopyEntities = true;
                    // The cloned list is also put on the Windows clipboard under the custom format
                    // name "cancelFormat". Paste below still reads from the _copyingEntities
                    // field, not from the clipboard.
                    Clipboard.SetData("cancelFormat", _copyingEntities);
                    RefreshButtonsState();
                    break;
                case "Paste":
                    // When CheckPasteEntity returns true, paste is refused with a message that
                    // navigation lines can't be pasted. The document and the modified flag stay
                    // untouched.
                    if (CheckPasteEntity())
                    {
                        MessageBox.Show("导航线不允许粘贴。");
                        break;
                    }
                    // Runs only for entities that came from Copy, and runs before PasteEntities.
                    // Any change it makes to their activity IDs is therefore in place when they
                    // enter the document.
                    if (_isCopyEntities)
                        SetPasteEntityActivityID();

                    drawingPanel.CurrentDocument.PasteEntities(_copyingEntities);
                    drawingPanel.Invalidate();
                    _isFlowModified = true;
                    RefreshButtonsState();
                    break;
                // The flow is marked modified after every Undo or Redo click, whether or not there
                // was a step to undo.
                case "Undo":
                    Undo();
                    _isFlowModified = true;
                    RefreshButtonsState();
                    break;
                case "Redo":
                    Redo();
                    _isFlowModified = true;
                    RefreshButtonsState();
                    break;
                case "ZoomIn":
                    drawingPanel.ZoomIn();
                    RefreshButtonsState();
                    break;
                case "ZoomOut":
                    drawingPanel.ZoomOut();
                    RefreshButtonsState();
                    break;
                case "ZoomToSize":
                    Forms.DlgZoomSize dlg = new Forms.DlgZoomSize();
                    // Preloads the dialog with the canvas size as it is currently shown, which is
                    // the canvas size times the current scale on each axis. An 800x600 canvas at
                    // scale 1.5 by 1.0 starts the dialog at 1200x600.
                    dlg.ZoomSize = new System.Drawing.SizeF(this.drawingPanel.CurrentDocument.CanvasSize.Width * this.drawingPanel.CurrentScaleX, this.drawingPanel.CurrentDocument.CanvasSize.Height * this.drawingPanel.CurrentScaleY);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The zoom changes only when the dialog returns OK. On cancel the scale
                        // and the button states stay as they were.
                        drawingPanel.ZoomToSize(dlg.ZoomSize);
                        RefreshButtonsState();
                    }
                    break;
                case "Restore":
                    drawingPanel.Restore();
                    RefreshButtonsState();
                    break;
                case "ShowGrid":
                    drawingPanel.ShowGrid = !this.drawingPanel.ShowGrid;
                    RefreshButtonsState();
                    break;
                case "GridSetup":
                    // GridSetup, documentSetup and DefaultProp don't mark the flow modified and
                    // don't refresh buttons. documentSetup does nothing at all.
                    drawingPanel.ShowGridSetupDialog();
                    break;
                case "documentSetup":
                    break;
                case "DefaultProp":
                    ChangeDefaultProp();
                    break;
                // Each alignment branch follows the same pattern: change the selected entities
                // through the document, mark the flow modified, and repaint. These branches skip
                // RefreshButtonsState.
                case "AlignLefts":
                    drawingPanel.CurrentDocument.AlignLefts();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    break;
                case "AlignCenters":
                    drawingPanel.CurrentDocument.AlignCenters();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    break;
                case "AlignRights":
                    drawingPanel.CurrentDocument.AlignRights();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    break;
                case "AlignTops":
                    drawingPanel.CurrentDocument.AlignTops();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    break;
                case "AlignMiddles":
                    drawingPanel.CurrentDocument.AlignMiddles();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    break;
                case "AlignBottoms":
                    drawingPanel.CurrentDocument.AlignBottoms();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    break;
                case "AlignToGrid":
                    // Grid snapping runs only while the grid is visible. With the grid hidden the
                    // click is ignored, and no message is shown.
                    if (!drawingPanel.ShowGrid)
                    {
                        break;
                    }
                    drawingPanel.CurrentDocument.AlignToGrid(drawingPanel.GridInterval);
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    break;
                // Layer-order changes also refresh the buttons, so items such as LayerUp or
                // LayerDown can reflect the selection's new position in the stack.
                case "ToTopLayer":
                    drawingPanel.CurrentDocument.ToTopLayer();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    RefreshButtonsState();
                    break;
                case "LayerUp":
                    drawingPanel.CurrentDocument.LayerUp();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    RefreshButtonsState();
                    break;
                case "LayerDown":
                    drawingPanel.CurrentDocument.LayerDown();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    RefreshButtonsState();
                    break;
                case "ToBottomLayer":
                    drawingPanel.CurrentDocument.ToBottomLayer();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    RefreshButtonsState();
                    break;
                case "CenterH":
                    drawingPanel.CurrentDocument.CenterH();
                    drawingPanel.Invalidate();
                    _isFlowModified = true;
                    break;
                case "CenterV":
                    drawingPanel.CurrentDocument.CenterV();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    break;
                case "MakeSpacingEqualH":
                    drawingPanel.CurrentDocument.MakeSpacingEqualH();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    break;
                case "MakeSpacingEqualV":
                    drawingPanel.CurrentDocument.MakeSpacingEqualV();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    break;
                case "MakeSameWidth":
                    drawingPanel.CurrentDocument.MakeSameWidth();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    break;
                case "MakeSameHeight":
                    drawingPanel.CurrentDocument.MakeSameHeight();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    break;
                case "MakeSameSize":
                    drawingPanel.CurrentDocument.MakeSameSize();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    break;
                case "SizeToGrid":
                    if (!drawingPanel.ShowGrid)
                    {
                        break;
                    }
                    drawingPanel.CurrentDocument.SizeToGrid(drawingPanel.GridInterval);
                    drawingPanel.Invalidate();
                    break;
                case "Group":
                    // Grouping is allowed only when every selected entity reports
                    // EntityType.Rectangle. Any other type among them shows a message that flow
                    // elements can't be combined, and aborts the group. With an empty selection
                    // the flag stays false and Group is still called.
                    bool part = false;
                    foreach (IEntity entity in drawingPanel.CurrentDocument.SelectedEntities)
                    {
                        if (entity.CsEtityType != EntityType.Rectangle)
                        {
                            part = true;
                        }
                    }
                    if (part)
                    {
                        MessageBox.Show("流程图元不能组合。");
                        break;
                    }
                    drawingPanel.CurrentDocument.Group();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    RefreshButtonsState();
                    break;
                case "UnGroup":
                    drawingPanel.CurrentDocument.Ungroup();
                    _isFlowModified = true;
                    drawingPanel.Invalidate();
                    RefreshButtonsState();
                    break;
            }
        }

        /// <summary>
        /// Chooses a drawing or flow-node creation tool, or runs a flow-level action. Unlike the
        /// other two handlers, it doesn't clear the active command before the switch. Each case
        /// sets its own command, and unknown tags clear it in the default branch.
        /// </summary>
        private void flowToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Same modifier rules as publicToolStrip_ItemClicked: Ctrl alone gives isPost, Shift
            // alone gives isRelease, and Ctrl plus Shift gives both. They are passed to BuildFlow,
            // ReleaseFlow and ShowBiznessProp.
            bool isPost = ModifierKeys == Keys.Control;
            bool isRelease = ModifierKeys == Keys.Shift;
            if ((Control.ModifierKeys & Keys.Control) != 0 && (Control.ModifierKeys & Keys.Shift) != 0)
            {
                isPost = true;
                isRelease = true;
            }

            // Tagless items are ignored before the cursor is reset. The current tool and cursor
            // stay as they are.
            if (e.ClickedItem.Tag == null)
            {
                return;
            }
            drawingPanel.Cursor = Cursors.Default;
            switch (e.ClickedItem.Tag.ToString())
            {
                case "DrawLine":
                    // Drawing tools follow one pattern. The panel gets a creation command bound to
                    // the current document, the selection is cleared, and the cursor is loaded
                    // from the embedded resource "pen.cur" located through this form's type. The
                    // modified flag is set when the tool is chosen, before anything is drawn.
                    drawingPanel.SetCommand(new CsCreateLine(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;
                case "DrawLines":
                    drawingPanel.SetCommand(new CsCreatePolyLines(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;
                case "DrawRect":
                    drawingPanel.SetCommand(new CsCreateRectEntity(drawingPanel.CurrentDocument, RectEntityType.Rectangle));
                    // Records which kind of rectangle entity was last chosen: true after DrawRect
                    // and false after DrawEllipse. The command itself gets its kind from the
                    // RectEntityType argument.
                    _isRectangleNoEllipse = true;
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;
                case "DrawRoundRect":
                    drawingPanel.SetCommand(new CsCreateRoundRect(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;
                case "DrawEllipse":
                    drawingPanel.SetCommand(new CsCreateRectEntity(drawingPanel.CurrentDocument, RectEntityType.Ellipse));
                    _isRectangleNoEllipse = false;
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;
                case "DrawArc":
                    drawingPanel.SetCommand(new CsCreateRectArc(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    break;
                case "DrawUpArrow":
                    drawingPanel.SetCommand(new CsCreateArrow(drawingPanel.CurrentDocument, ArrowType.UpArrow));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;
                case "DrawDownArrow":
                    drawingPanel.SetCommand(new CsCreateArrow(drawingPanel.CurrentDocument, ArrowType.DownArrow));
                    break;
                case "DrawLeftArrow":
                    drawingPanel.SetCommand(new CsCreateArrow(drawingPanel.CurrentDocument, ArrowType.LeftArrow));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    break;
                case "DrawRightArrow":
                    drawingPanel.SetCommand(new CsCreateArrow(drawingPanel.CurrentDocument, ArrowType.RightArrow));
                    break;
                case "DrawLabel":
                    drawingPanel.SetCommand(new CsCreateLabel(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;
                case "DrawFree":
                    drawingPanel.SetCommand(new CsCreateFree(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    break;
                case "DrawCurve":
                    drawingPanel.SetCommand(new CsCreateCurve(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;
                case "FlowOriginate":
                    // The flow-node tools (origination, end, manual transition, manual and
                    // automatic routes, joint audit, navigation) take their creation commands from
                    // the Core commands namespace. They are installed the same way as the plain
                    // shape tools.
                    drawingPanel.SetCommand(new norviNia.EProcess.Core.Commands.CsCreateOrigination(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    break;
                case "DrawEnd":
                    drawingPanel.SetCommand(new norviNia.EProcess.Core.Commands.CsCreateEnd(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;
                case "DrawManualTrans":
                    drawingPanel.SetCommand(new norviNia.EProcess.Core.Commands.CsCreateManualTrans(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;
                case "DrawManualRoute":
                    drawingPanel.SetCommand(new norviNia.EProcess.Core.Commands.CsCreateManualRoute(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;

                case "DrawJoinAuditing": //会签节点
                    drawingPanel.SetCommand(new norviNia.EProcess.Core.Commands.CsCreateJoinAuditing(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;
                case "DrawAutoRoute":
                    drawingPanel.SetCommand(new norviNia.EProcess.Core.Commands.CsCreateAutoRoute(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;
                case "DrawNavigation":
                    drawingPanel.SetCommand(new norviNia.EProcess.Core.Commands.CsCreateNavigation(drawingPanel.CurrentDocument));
                    drawingPanel.CurrentDocument.ClearSelection();
                    drawingPanel.Cursor = new Cursor(this.GetType(), "pen.cur");
                    _isFlowModified = true;
                    break;
                case "FlowProp":
                    // Flow-level actions clear the drawing command first. A property dialog or
                    // build then doesn't leave a half-chosen tool waiting on the canvas.
                    drawingPanel.SetCommand(null);
                    ShowFlowProp();
                    break;
                case "ActivityListSet":
                    drawingPanel.SetCommand(null);
                    SetActivityProps();
                    _isFlowModified = true;
                    break;
                case "Select":
                    drawingPanel.SetCommand(null);
                    _isFlowModified = true;
                    break;
                case "Build":
                    drawingPanel.SetCommand(null);
                    // The flag is set before BuildFlow runs, so it is already true for the whole
                    // build.
                    _userClickToBuild = true;
                    BuildFlow(isPost, isRelease);
                    RefreshButtonsState();
                    break;
                case "Release":
                    drawingPanel.SetCommand(null);
                    ReleaseFlow(isPost, isRelease);
                    RefreshButtonsState();
                    break;
                case "DelFlow":
                    drawingPanel.SetCommand(null);
                    DeleteFlow();
                    RefreshButtonsState();
                    break;
                case "ProcessDefine":
                    drawingPanel.SetCommand(null);
                    // Opening the business process definition marks the flow modified no matter
                    // how the dialog is closed. So a later close will prompt to save if a flow
                    // node is selected.
                    ShowBiznessProp(isPost, isRelease);
                    RefreshButtonsState();
                    _isFlowModified = true;
                    break;
                case "AllActionFromProp":
                    drawingPanel.SetCommand(null);
                    SetAllActionBizFormProp();
                    RefreshButtonsState();
                    _isFlowModified = true;
                    break;
                default:
                    // Any unrecognised tag returns the panel to plain selection, with no command
                    // active.
                    drawingPanel.SetCommand(null);
                    break;
            }
            // Every tagged click in this toolbar ends with a button refresh and a repaint. Cases
            // that already refreshed therefore refresh twice.
            RefreshButtonsState();
            drawingPanel.Invalidate();
        }

        /// <summary>
        /// Offers to save a modified flow when the window closes. e.Cancel is never set, so the
        /// form closes whether the user answers Yes or No, and after Save returns.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When HasForceQuit is set, the prompt is skipped and any unsaved changes are lost.
            if (HasForceQuit)
                return;
            // The modifier keys are read at closing time, so holding Ctrl and/or Shift while
            // closing changes the save the same way as the toolbar Save.
            bool isPost = ModifierKeys == Keys.Control;
            bool isRelease = ModifierKeys == Keys.Shift;
            if ((Control.ModifierKeys & Keys.Control) != 0 && (Control.ModifierKeys & Keys.Shift) != 0)
            {
                isPost = true;
                isRelease = true;
            }
            // The prompt needs both a modified flag and a selected flow node. The node's Tag is
            // cast to TreeNodeInfo, and flows whose IsRelease is true are never prompted for.
            if (_isFlowModified && _selFlowNode != null)
            {
                TreeNodeInfo tag = (TreeNodeInfo)_selFlowNode.Tag;
                if (!tag.IsRelease)
                {
                    // The flow's name and version come from getCurrentDefNameAndVer and appear in
                    // quotes in the Yes/No question.
                    string defNameAndVer = getCurrentDefNameAndVer();
                    if (MessageBox.Show("流程\"" + defNameAndVer + "\"已经被修改，是否保存？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Save(true, isPost, isRelease);
                    }
                }
            }
        }
    }

}
