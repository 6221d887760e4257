/*
 * Builds the editor's thumbnail of the current flow and runs the compile checks whose results fill
 * the build grid. WorkFlowPreView draws every entity into an off-screen bitmap scaled to fit
 * preViewPanel and outlines the visible area. It runs from both panels' Paint handlers and after a
 * preview click, which scrolls drawingPanel to the matching spot. BuildFlow clears _buildTable,
 * runs checks that append rows typed 错误, 警告 or 提示, and runs the path analysis only when no error
 * row exists. It ends with BuildDataBind(true), which adds a summary row when there are no errors
 * and binds the table to buildGrid, whose columns rely on the four columns made by
 * ConstructBuildDataTable.
 */
namespace norviNia.EProcess.Editor
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Runtime.Remoting;
	using System.Runtime.Serialization.Formatters;
	using System.Windows.Forms;
	using System.Drawing.Imaging;
	using System.Drawing.Drawing2D;
	using System.Management;
	using System.Security.Cryptography;
	using static norviNia.EProcess.Core.ProcessItemInfo;
	using Framework;
	using Framework;
	using Framework.Controls;
	using Framework.Entities;
	using Framework.Utilities;
	using Core;
	using Core.Entities;
	using Core.WfActivityModel;
	using Core.Base;
	using Common;
	using Properties;
    using core = Core;
	
	#region FlowEditor窗体
	
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region 程序代码
		#region 流程预览区
		/// <summary>
		/// 流程快捷 预览图
		/// </summary>
		private void WorkFlowPreView()
		{
			// Nothing is drawn when no document is open, since every later step reads
			// CurrentDocument.
			if (this.drawingPanel.CurrentDocument == null)
			{
				return;
			}
			
			// Millimetre units are set first so PageUnitConvert can turn the canvas size, given in
			// page units, into panel pixels.
			Graphics g = Graphics.FromHwnd(preViewPanel.Handle);
			g.PageUnit = GraphicsUnit.Millimeter;
			
			int PageUnitWidth = PageUnitConvert.PageToPixelX(drawingPanel.CurrentDocument.CanvasSize.Width, g);
			int PageUnitHeight = PageUnitConvert.PageToPixelY(drawingPanel.CurrentDocument.CanvasSize.Height, g);
			float i = float.Parse(preViewPanel.Width.ToString()) / float.Parse(PageUnitWidth.ToString());
			float j = float.Parse(preViewPanel.Height.ToString()) / float.Parse(PageUnitHeight.ToString());
			// z is the smaller of the two panel-to-canvas ratios, so the whole canvas fits both
			// ways; e.g. a 200x150 panel over a 2000x1000 pixel canvas gives i=0.1, j=0.15 and
			// z=0.1.
			float z = i > j ? j : i;
			g.PageUnit = GraphicsUnit.Pixel;
			ImageFormat format = ImageFormat.Jpeg;
			// Drawing goes to an off-screen bitmap the size of the panel, which is copied to the
			// panel in one step at the end.
			Bitmap oldbmp = new Bitmap(this.preViewPanel.Width, this.preViewPanel.Height);
			Graphics oldbg = Graphics.FromImage(oldbmp);
			// The scale is applied before switching to millimetres, so entities drawn in page
			// units land at z times their canvas size.
			oldbg.ScaleTransform(z, z);
			oldbg.PageUnit = GraphicsUnit.Millimeter;
			// A transparent document background is shown as white; any other colour fills only the
			// canvas rectangle.
			if (drawingPanel.CurrentDocument.BackColor == Color.Transparent)
			{
				oldbg.Clear(Color.White);
			}
			
			if (drawingPanel.CurrentDocument.BackColor != Color.Transparent)
			{
				oldbg.FillRectangle(new SolidBrush(drawingPanel.CurrentDocument.BackColor), 0, 0f, drawingPanel.CurrentDocument.CanvasSize.Width, drawingPanel.CurrentDocument.CanvasSize.Height);
			}
			
			RectangleF dgRec = RectangleF.Empty;
			// AutoScrollPosition reads back as negative offsets, so negating them gives the
			// top-left of the visible area in page units.
			Point scrollPos = this.drawingPanel.AutoScrollPosition;
			float pointY = PageUnitConvert.PixelToPageY(scrollPos.Y, oldbg);
			float pointX = PageUnitConvert.PixelToPageX(this.drawingPanel.AutoScrollPosition.X, oldbg);
			dgRec.X = -pointX;
			dgRec.Y = -pointY;
			dgRec.Width = PageUnitConvert.PixelToPageX(PageUnitWidth, oldbg); //预览窗口在X方向上最大数值
			dgRec.Height = PageUnitConvert.PixelToPageY(this.drawingPanel.Bottom, oldbg);//预览窗口在Y方向上最大数值
			
			// When the scaled bounding box of all entities is narrower than the panel, the drawing
			// is shifted horizontally by half the difference between the two widths.
			if (this.preViewPanel.Width > this.drawingPanel.CurrentDocument.Entities.GetMinSurroundingRectangle().Width * z)
			{
				// 居中处理
				oldbg.TranslateTransform((this.preViewPanel.Width - this.drawingPanel.CurrentDocument.Entities.GetMinSurroundingRectangle().Width * z) / 2, 0f);
			}
			
			foreach (IEntity item in drawingPanel.CurrentDocument.Entities)
			{
				// Subflow entities are cloned and flagged IsPreview before drawing, so the preview
				// flag is never set on the entity the editor itself draws.
				if (item.CsEtityType == EntityType.SubFlowEntity)
				{
					IEntity cloneItem = item.Clone();
					((Core.Entities.CsNavigation)cloneItem).IsPreview = true;
					cloneItem.Draw(oldbg);
				}
				else
				{
					item.Draw(oldbg);
				}
			}
			
			// The green frame marks dgRec, the part of the canvas currently scrolled into view.
			oldbg.DrawRectangle(new Pen(Color.SeaGreen), dgRec.X, dgRec.Y, dgRec.Width, dgRec.Height);
			g.DrawImage(oldbmp, new Point(0, 0)); // 在窗口左上角显示 
			// 释放资源
			g.Dispose();
			g = null;
			oldbg.Dispose();
			oldbg = null;
			oldbmp.Dispose();
			oldbmp = null;
		}
		
		/// <summary>
		/// Repaints the thumbnail whenever the preview panel itself is painted.
		/// </summary>
		private void preViewPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			WorkFlowPreView();
		}
		
		/// <summary>
		/// Scrolls the main canvas so that the point clicked in the thumbnail becomes its top-left
		/// corner, then redraws the thumbnail.
		/// </summary>
		private void preViewPanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.drawingPanel.CurrentDocument == null)
			{
				return;
			}
			
			int cX = e.X;
			int cY = e.Y;
			
			Graphics g = Graphics.FromHwnd(preViewPanel.Handle);
			g.PageUnit = GraphicsUnit.Millimeter;
			
			int PageUnitWidth = PageUnitConvert.PageToPixelX(drawingPanel.CurrentDocument.CanvasSize.Width, g);
			int PageUnitHeight = PageUnitConvert.PageToPixelY(drawingPanel.CurrentDocument.CanvasSize.Height, g);
			// These ratios are canvas over panel, the reverse of the ones used for drawing, and
			// the larger one scales the click position up to canvas pixels.
			float i = float.Parse(PageUnitWidth.ToString()) / float.Parse(preViewPanel.Width.ToString());
			float j = float.Parse(PageUnitHeight.ToString()) / float.Parse(preViewPanel.Height.ToString());
			float z = i > j ? i : j;
			
			// E.g. a 2000x1000 pixel canvas in a 200x200 panel gives i=10, j=5 and z=10, so a
			// click at (50,30) scrolls to (500,300).
			float drawCX = cX * z;
			float drawCY = cY * z;
			
			Point point;
			point = new Point();
			
			point.X = Convert.ToInt32(drawCX);
			point.Y = Convert.ToInt32(drawCY);
			
			// The AutoScrollPosition setter takes positive offsets, the reverse of what its getter
			// returns; the same point is also kept in the three scroll fields.
			this.drawingPanel.AutoScrollPosition = point;
			this._manuScroll = true;
			this._manuScrollPoint = point;
			this._minFormScrollPos = point;
			
			// Redrawn straight away so the green frame follows the new scroll position.
			WorkFlowPreView();
			
			g.Dispose();
		}
		
		private void drawPanelParent_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{}
		
		private void drawPanelParent_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
		}
		
		#endregion
		
		/// <summary>
		/// Each repaint of the main canvas also redraws the thumbnail, keeping the two in step.
		/// </summary>
		private void drawingPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			this.WorkFlowPreView();
		}
		#region 编译其它操作代码
		/// <summary>
		/// The four string columns are the ones the grid binds to by DataPropertyName; build rows
		/// hold ExType 错误, 警告, 提示, or an empty string for the summary row.
		/// </summary>
		private void ConstructBuildDataTable()
		{
			this._buildTable = new DataTable();
			DataColumn exType = new DataColumn("ExType", typeof (string));
			this._buildTable.Columns.Add(exType);
			DataColumn idCell = new DataColumn("ID", typeof (string));
			this._buildTable.Columns.Add(idCell);
			DataColumn nameCell = new DataColumn("Name", typeof (string));
			this._buildTable.Columns.Add(nameCell);
			DataColumn infoCell = new DataColumn("Info", typeof (string));
			this._buildTable.Columns.Add(infoCell);
		}
		
		/// <summary>
		/// Sets up the grid by hand with AutoGenerateColumns off: an unbound icon column at index
		/// 0, then four read-only text columns bound to the table, with Info filling the remaining
		/// width.
		/// </summary>
		private void ConstructDGParams()
		{
			this.buildGrid.ColumnHeadersVisible = false;
			this.buildGrid.Columns.Clear();
			this.buildGrid.AutoGenerateColumns = false;
			this.buildGrid.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.buildGrid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			
			DataGridViewImageColumn imgCell = new DataGridViewImageColumn();
			imgCell.DisplayIndex = 0;
			imgCell.ReadOnly = true;
			imgCell.Width = 30;
			imgCell.SortMode = DataGridViewColumnSortMode.Automatic;
			this.buildGrid.Columns.Insert(0, imgCell);
			DataGridViewTextBoxColumn ExType = new DataGridViewTextBoxColumn();
			ExType.HeaderText = "类型";
			ExType.Name = "ExType";
			ExType.DisplayIndex = 1;
			ExType.DataPropertyName = "ExType";
			ExType.ReadOnly = true;
			ExType.Width = 40;
			ExType.SortMode = DataGridViewColumnSortMode.Automatic;
			this.buildGrid.Columns.Insert(1, ExType);
			DataGridViewTextBoxColumn IDCell = new DataGridViewTextBoxColumn();
			IDCell.HeaderText = "环节ID";
			IDCell.Name = "ID";
			IDCell.DisplayIndex = 2;
			IDCell.DataPropertyName = "ID";
			IDCell.ReadOnly = true;
			IDCell.Width = 150;
			IDCell.SortMode = DataGridViewColumnSortMode.Automatic;
			this.buildGrid.Columns.Insert(2, IDCell);
			DataGridViewTextBoxColumn NameCell = new DataGridViewTextBoxColumn();
			NameCell.HeaderText = "名称";
			NameCell.Name = "Name";
			NameCell.DisplayIndex = 3;
			NameCell.DataPropertyName = "Name";
			NameCell.ReadOnly = true;
			NameCell.Width = 250;
			NameCell.SortMode = DataGridViewColumnSortMode.Automatic;
			this.buildGrid.Columns.Insert(3, NameCell);
			DataGridViewTextBoxColumn InfoCell = new DataGridViewTextBoxColumn();
			InfoCell.HeaderText = "说明";
			InfoCell.Name = "Info";
			InfoCell.DisplayIndex = 4;
			InfoCell.DataPropertyName = "Info";
			InfoCell.ReadOnly = true;
			InfoCell.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.buildGrid.Columns.Insert(4, InfoCell);
			// The icon column has no data source, so icons are set per row in buildGrid_RowsAdded.
			this.buildGrid.RowsAdded += new DataGridViewRowsAddedEventHandler(buildGrid_RowsAdded);
			// Binding with IsBuild false clears the table, so the grid starts empty; nothing is
			// bound if _buildTable has not been created yet.
			this.BuildDataBind(false);
		}
		
		/// <summary>
		/// Picks the icon for a newly added row from the type text in cell 1.
		/// </summary>
		private void buildGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			if (e.RowIndex > -1)
			{
				
				string exType = this.buildGrid.Rows[e.RowIndex].Cells[1].Value.ToString();
				
				if (exType == "错误")
				{
					this.buildGrid.Rows[e.RowIndex].Cells[0].Value = Resources.error;
				}
				else if (exType == "警告")
				{
					this.buildGrid.Rows[e.RowIndex].Cells[0].Value = Resources.warning;
				}
				else if (exType == "提示")
				{
					this.buildGrid.Rows[e.RowIndex].Cells[0].Value = Resources.flowtip;
				}
				else
				{
					// Any other type, such as the empty-typed summary row from BuildDataBind, gets
					// the accept icon and an empty type cell.
					this.buildGrid.Rows[e.RowIndex].Cells[1].Value = "";
					this.buildGrid.Rows[e.RowIndex].Cells[0].Value = Resources.accept;
				}
			}
		}
		
		private void buildGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Acts only on a click in column 0 of a data row when that column is a button column;
			// the row is removed and BuildDataBind(true) runs again.
			if (this.buildGrid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex != -1 && e.ColumnIndex == 0)
			{
				int selrow = e.RowIndex;
				string id = this.buildGrid.Rows[selrow].Cells[3].Value.ToString();
				if (id == null)
				{
					id = "";
				} 
				this.buildGrid.Rows.RemoveAt(selrow);
				this.BuildDataBind(true);
			}
		}
		
		#endregion
		/// <summary>
		/// Adds the summary row and binds _buildTable to the grid; does nothing while the table is
		/// null.
		/// </summary>
		private void BuildDataBind(bool IsBuild)
		{
			if (this._buildTable != null)
			{
				// Sorting the default view by type puts the empty-typed summary row ahead of the
				// typed rows, since an empty string sorts first.
				this._buildTable.DefaultView.Sort = "extype";
				string queryString = "extype = '错误'";
				string queryString2 = "extype = '警告'";
				string queryString3 = "extype = '提示'";
				DataRow[] errorRows = this._buildTable.Select(queryString);
				DataRow[] warningRows = this._buildTable.Select(queryString2);
				DataRow[] tipRows = this._buildTable.Select(queryString3);
				
				// With no error rows, a summary row with an empty type is inserted at index 0, its
				// text depending only on whether warnings exist; e.g. zero errors and two warnings
				// give '编译成功，但有警告信息。'.
				if (errorRows == null || errorRows.Length == 0)
				{
					DataRow bRow = this._buildTable.NewRow();
					
					bRow["ExType"] = "";
					bRow["id"] = DBNull.Value;
					bRow["Name"] = DBNull.Value;
					
					if (warningRows == null || warningRows.Length == 0)
					{
						bRow["info"] = "编译成功。";
					}
					else if (warningRows != null && warningRows.Length > 0)
					{
						bRow["info"] = "编译成功，但有警告信息。";
					}
					
					this._buildTable.Rows.InsertAt(bRow, 0);
				}
				
				if (!IsBuild)
				{
					// With IsBuild false every row, including the summary just added, is cleared,
					// so the grid is bound to an empty table.
					this._buildTable.Rows.Clear();
				}
				
				this.buildGrid.DataSource = this._buildTable;
			}
		}
		/// <summary>
		/// 编译环节和流程
		/// </summary>
		/// <param name="ctrlKeyPressed">是否按下Ctrl字符串</param>
		/// <param name="shiftKeyPressed">是否按下Shift按钮</param>
		private void BuildFlow(bool ctrlKeyPressed, bool shiftKeyPressed)
		{
			// The user-click flag is read and reset before the null check, so it applies to this
			// one build only and is cleared even when no document is open.
			bool IsUserClickBuildTool = this._userClickToBuild;
			this._userClickToBuild = false;
			if (drawingPanel.CurrentDocument == null)
			{
				return;
			}
			this.buildPanel.Visible = true;
			
			try
			{
				// Rows from the previous build are cleared before any check runs, since the checks
				// below append to _buildTable.
				this._buildTable.Rows.Clear();
				//检查环节是否均已创建
				this.CheckActivityIsExist();
				//检查环节流出步骤ID是否重复（在一个流程环节后不能重复）
				this.CheckActivityID();
				//检查环节名称是否重复（在一个流程环节后不能重复）， 如显示到环节则只检查不弹出窗体
				this.CheckActivityName();
				
				//检查环节是否启动会签环节的条件步
				this.BulidJoinRuler();
				this.BuildAuditActivity();
				//检查并环节步骤的路径是否为1（首环节步骤路径少于2）
				this.BulidParallelActivity();
				this.BuildBackActivity();
				//检查首环节(无步骤的起始环节)是否仅有一个
				this.BuildFirstActivity();
				//检查环节参与对象(非首环节)是否是从起始环节包括管理的分视图中的管理员
				this.BuildParticipantType();
				//检查环节工作包操作类型（只检查自动路由和自动交易）
				this.BuildAutoRouteAndAutoTransaction();
				
				//检查环节是否为结束环节
				this.CheckEndActivity();
				//检查环节是否有步骤缺失（前步骤与后步骤）
				this.BuildNavgation();
				//检查退回环节是否有步骤缺失
				this.BuildBackNavgation();
				//检查流程是否有死循环
				this.BuildLimitBound();
				//检查环节是否有步骤缺失（前步骤与后步骤）
				this.BuildBreakActivityItems();
				//检查环节与循环步骤是否匹配
				this.BuildLoopID();
				//检查环节是否有步骤是自身流转步骤
				this.BuildNavIn();
				//检查 消息 环节是否有消息设置
				this.CheckMsgSet();
				
				//检查事件信息是否设置类名等
				this.CheckCustomerEventSet();
				
				// 检查是否设置了下游业务
				this.CheckSubFlow();
				
				// 检查参与者类型为环节处理人的环节参与对象之前的环节是否都有参与人
				BuildParticipantDeliverer();
				
				//检查并行环节的路径个数设置
				this.CheckParallelPathSet();
				
				CsFlowDocument doc = (CsFlowDocument)drawingPanel.CurrentDocument;

                // formOid and formName stay DBNull when the form is set on the process itself;
                // only an activity-level form puts that activity's ID and Name into the warning
                // row.
                object formOid = DBNull.Value;
				object formName = DBNull.Value;
				bool hasForm = doc.ProcessDefinitionInfo.FormList.Count > 0 
					|| doc.ProcessDefinitionInfo.ProcessXForms.Count > 0;
				// Activities are scanned only when the process has no form, and the first activity
				// with an activity form ends the scan.
				if (!hasForm)
				{
					foreach (IEntity item in doc.Entities)
					{
						if (item.CsEtityType == EntityType.ProcessActivityEntity)
						{
							ActivityItem ai = ((CsFlowEntity)item).ActivityItemInfo;
							if (ai.ActivityXForms.Count > 0)
							{
								formOid = ai.ID;
								formName = ai.Name;
								hasForm = true;
								break;
							}
						}
					}
				}
				// A form without any input table yields a warning, not an error, so the path
				// analysis below still runs.
				if (hasForm && doc.ProcessDefinitionInfo.InputTables.Count == 0)
				{
					DataRow tableRow = this._buildTable.NewRow();
					tableRow["ExType"] = "警告";
					tableRow["ID"] = formOid;
					tableRow["Name"] = formName;
					tableRow["Info"] = "流程或环节添加了表单，但未设置相关业务数据表，请确认。";
					this._buildTable.Rows.Add(tableRow);				
				}
				
				// The server running-state check is made only for builds the user started and only
				// when a flow node is selected; a non-empty reply becomes a tip row.
				if (IsUserClickBuildTool)
				{
					if (this._selFlowNode != null)
					{
						// 检查当前激活状态的工作包是否处于异常状态
						string checkRst = IServer.checkActRunningStateFlag(((TreeNodeInfo)_selFlowNode.Tag).Oid);
						if (!string.IsNullOrEmpty(checkRst))
						{
							DataRow tipsRow = this._buildTable.NewRow();
							tipsRow["ExType"] = "提示";
							tipsRow["ID"] = DBNull.Value;
							tipsRow["Name"] = DBNull.Value;
							tipsRow["Info"] = checkRst;
							this._buildTable.Rows.Add(tipsRow);
						}
					}
				}
				// Path analysis runs only when no row so far is typed 错误, so earlier errors hide
				// path problems until they are resolved.
				if (this._buildTable.Select("extype = '错误'").Length == 0)
				{
					this.FlowAllPathBuild(ctrlKeyPressed, shiftKeyPressed);
				}
			}
			catch (Exception ex)
			{
				// Any exception from the checks is shown in a message box instead of propagating,
				// and the rows collected so far are still bound below.
				MessageBox.Show(ex.Message, "流程编辑器提示");
			}
			this.BuildDataBind(true);
		}
		
		/// <summary>
		/// Runs FlowInspector over all entities, stores its path results on the document, and turns
		/// its warnings and tips, or a FlowException, into build rows.
		/// </summary>
		private void FlowAllPathBuild(bool ctrlKeyPressed, bool shiftKeyPressed)
		{
			try
			{
				//二、检查流程所有分支路径
				FlowInspector inspector = new FlowInspector(this.drawingPanel.CurrentDocument.Entities,
					shiftKeyPressed ? this._recursionSizeLarge : this._recursionSize);
				((CsFlowDocument)this.drawingPanel.CurrentDocument).ParallelPathIDPairs = inspector.ParallelPathIDPairs;
				((CsFlowDocument)this.drawingPanel.CurrentDocument).ForwardPathsWithLoops = inspector.GetAllForwardIDPathsWithLoops();
				((CsFlowDocument)this.drawingPanel.CurrentDocument).ForwardPathsWithoutLoops = inspector.GetAllForwardIDPathsWithoutLoops();
				
				if (inspector.Warnings.Count > 0)
				{
					// Each warning becomes one row listing its activities' IDs and names,
					// comma-separated; null entities are skipped.
					foreach (FlowWarning item in inspector.Warnings)
					{
						string activityIDS = "";
						string activityNames = "";
						foreach (CsFlowEntity activityEntity in item.FlowEntitites)
						{
							if (activityEntity != null)
							{
								activityIDS = activityIDS + activityEntity.ActivityItemInfo.ID + ",";
								// Names longer than 8 characters are cut to their first 8 and
								// wrapped, e.g. 'ABCDEFGHIJ' becomes '[ABCDEFGH...]'; empty names
								// add nothing, so the name list can be shorter than the ID list.
								if (!string.IsNullOrEmpty(activityEntity.ActivityItemInfo.Name))
								{
									if (activityEntity.ActivityItemInfo.Name.Length > 8)
									{
										activityNames = activityNames + "[" + activityEntity.ActivityItemInfo.Name.Substring(0, 8) + "...]" + ",";
									}
									else
									{
										activityNames = activityNames + activityEntity.ActivityItemInfo.Name + ",";
									}
								}
							}
						}
						// Each append ends with a comma, so the trailing one is trimmed.
						if (activityIDS.Length > 0 && activityIDS.IndexOf(",") >= 0)
						{
							activityIDS = activityIDS.TrimEnd(',');
						}
						if (activityNames.Length > 0 && activityNames.IndexOf(",") >= 0)
						{
							activityNames = activityNames.TrimEnd(',');
						}
						DataRow fwRow = this._buildTable.NewRow();
						
						fwRow["ExType"] = "警告";
						fwRow["id"] = activityIDS;
						fwRow["Name"] = activityNames;
						fwRow["info"] = item.Message;
						this._buildTable.Rows.Add(fwRow);
					}
				}
				if (inspector.Tips.Count > 0)
				{
					// Tips are listed the same way as warnings but typed 提示.
					foreach (FlowTip item in inspector.Tips)
					{
						string activityIDS = "";
						string activityNames = "";
						foreach (CsFlowEntity activityEntity in item.FlowEntitites)
						{
							if (activityEntity != null)
							{
								activityIDS = activityIDS + activityEntity.ActivityItemInfo.ID + ",";
								if (!string.IsNullOrEmpty(activityEntity.ActivityItemInfo.Name))
								{
									if (activityEntity.ActivityItemInfo.Name.Length > 8)
									{
										activityNames = activityNames + "[" + activityEntity.ActivityItemInfo.Name.Substring(0, 8) + "...]" + ",";
									}
									else
									{
										activityNames = activityNames + activityEntity.ActivityItemInfo.Name + ",";
									}
								}
							}
						}
						if (activityIDS.Length > 0 && activityIDS.IndexOf(",") >= 0)
						{
							activityIDS = activityIDS.TrimEnd(',');
						}
						if (activityNames.Length > 0 && activityNames.IndexOf(",") >= 0)
						{
							activityNames = activityNames.TrimEnd(',');
						}
						DataRow fwRow = this._buildTable.NewRow();
						
						fwRow["ExType"] = "提示";
						fwRow["id"] = activityIDS;
						fwRow["Name"] = activityNames;
						fwRow["info"] = item.Message;
						this._buildTable.Rows.Add(fwRow);
					}
				}
			}
			catch (FlowException fwEx)
			{
				// A FlowException that carries no entities adds no row.
				if (fwEx.FlowEntitites.Length > 0)
				{
					string activityIDS = "";
					string activityNames = "";
					foreach (CsFlowEntity activityEntity in fwEx.FlowEntitites)
					{
						if (activityEntity != null)
						{
							activityIDS = activityIDS + activityEntity.ActivityItemInfo.ID + ",";
							if (!string.IsNullOrEmpty(activityEntity.ActivityItemInfo.Name))
							{
								if (activityEntity.ActivityItemInfo.Name.Length > 8)
								{
									activityNames = activityNames + "[" + activityEntity.ActivityItemInfo.Name.Substring(0, 8) + "...]" + ",";
								}
								else
								{
									activityNames = activityNames + activityEntity.ActivityItemInfo.Name + ",";
								}
							}
						}
					}
					if (activityIDS.Length > 0 && activityIDS.IndexOf(",") >= 0)
					{
						activityIDS = activityIDS.TrimEnd(',');
					}
					if (activityNames.Length > 0 && activityNames.IndexOf(",") >= 0)
					{
						activityNames = activityNames.TrimEnd(',');
					}
					DataRow fwRow = this._buildTable.NewRow();
					
					// Holding Ctrl records the failure as a warning instead of an error, so
					// BuildDataBind still adds a success summary when no other row is an error.
					if (ctrlKeyPressed)
					{
						fwRow["ExType"] = "警告";
					}
					else
					{
						fwRow["ExType"] = "错误";
					}
					fwRow["id"] = activityIDS;
					fwRow["Name"] = activityNames;
					fwRow["info"] = fwEx.Message;
					this._buildTable.Rows.Add(fwRow);
				}
			}
		}
		/// <summary>
		/// Reports event flags that are enabled while the custom handler name or its type is empty;
		/// when both are set, nothing is checked.
		/// </summary>
		private void CheckCustomerEventSet()
		{
			if (string.IsNullOrEmpty(((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.CustomHandler) ||
				string.IsNullOrEmpty(((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.CustomHandlerType)
				)
			{
				if (((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.EnableEventAfterDraft
					|| ((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.EnableEventAfterFinish
					|| ((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.EnableEventBeforeDraft
					|| ((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.EnableEventBeforeFinish
					)
				{
					// One process-level error row, with no ID or Name, covers all four process
					// event flags.
					DataRow wfRow = this._buildTable.NewRow();
					
					wfRow["ExType"] = "错误";
					wfRow["Info"] = "启用事件但没选择自定义程序事件文件名称或类名称。";
					this._buildTable.Rows.Add(wfRow);
				}
				// Each activity with any of its six event flags on gets its own error row.
				foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
				{
					if (entity.CsEtityType == EntityType.ProcessActivityEntity)
					{
						ActivityItem activityInfo = ((CsFlowEntity)entity).ActivityItemInfo;
						if (activityInfo.EnableEventAfterBack || activityInfo.EnableEventAfterSubmit || activityInfo.EnableEventBeforeBack
							|| activityInfo.EnableEventBeforeSubmit || activityInfo.EnableEventPrepareBack || activityInfo.EnableEventPrepareSubmit
							)
						{
							DataRow actRow = this._buildTable.NewRow();
							
							actRow["ExType"] = "错误";
							actRow["ID"] = activityInfo.ID;
							actRow["Name"] = activityInfo.Name;
							actRow["Info"] = "启用事件但没选择自定义程序事件文件名称或类名称。";
							this._buildTable.Rows.Add(actRow);
						}
					}
				}
			}
		}
		/// <summary>
		/// Adds a tip giving the number of SubBizOids entries, e.g. 3 entries give '设置了3个下游业务。'.
		/// </summary>
		private void CheckSubFlow()
		{
			if (((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.SubBizOids.Count > 0)
			{
				DataRow wfRow = this._buildTable.NewRow();

				wfRow["ExType"] = "提示";
				wfRow["Info"] = string.Format("设置了{0}个下游业务。", ((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.SubBizOids.Count);
				this._buildTable.Rows.Add(wfRow);
			}
		}

		/// <summary>
		/// Adds a process-level tip when either message list is non-empty, then one combined tip
		/// listing every activity whose MsgUserList has entries.
		/// </summary>
		private void CheckMsgSet()
		{
			if (((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.MsgUserList.Count > 0
				|| ((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.MsgFlowUserList.Count > 0
				)
			{
				DataRow wfRow = this._buildTable.NewRow();

				wfRow["ExType"] = "提示";
				wfRow["Info"] = "流程有业务消息设置。";
				this._buildTable.Rows.Add(wfRow);
			}
			string activityIDS = "";
			string activityNames = "";
			foreach (IEntity item in this.drawingPanel.CurrentDocument.Entities)
			{
				if (item.CsEtityType == EntityType.ProcessActivityEntity)
				{
					ActivityItem ai = ((CsFlowEntity)item).ActivityItemInfo;
					if (ai.MsgUserList.Count > 0)
					{
						activityIDS = activityIDS + ai.ID + ",";
						// Names are joined in full here, without the 8-character cut used for path
						// warnings.
						activityNames = activityNames + ai.Name + ",";
					}
				}
			}
			if (activityIDS.Length > 0)
			{
				activityIDS = activityIDS.TrimEnd(',');
			}
			if (activityNames.Length > 0)
			{
				activityNames = activityNames.TrimEnd(',');
			}
			// The combined activity row is added only when at least one activity matched.
			if (activityIDS.Length > 0 || activityNames.Length > 0)
			{
				DataRow actRow = this._buildTable.NewRow();
				actRow["ExType"] = "提示";
				actRow["ID"] = activityIDS;
				actRow["Name"] = activityNames;
				actRow["Info"] = "环节有业务消息设置。";
				this._buildTable.Rows.Add(actRow);
			}
		}
		/// <summary>
		/// Checks the path-count limits on ParallelJoin and WorkflowJoin activities against the
		/// number of activities GetActivityStartPreNavList returns for that activity's ID.
		/// </summary>
		private void CheckParallelPathSet()
		{
			foreach (IEntity entity in this.drawingPanel.CurrentDocument.Entities)
			{
				if (entity.CsEtityType == EntityType.ProcessActivityEntity)
				{
					if (((CsFlowEntity)entity).ActivityItemInfo.ActivityPattern == FlowPattern.ParallelJoin 
						|| ((CsFlowEntity)entity).ActivityItemInfo.ActivityPattern == FlowPattern.WorkflowJoin
						)
					{
						ActivityCollection nextParallelWorkflows = this.GetActivityStartPreNavList(((CsFlowEntity)entity).ActivityItemInfo.ID);
						// Each rule that fails adds its own error row, so one activity can get up
						// to three; e.g. 1 branch with minimum 3 and maximum 2 fails all three.
						if (((CsFlowEntity)entity).ActivityItemInfo.MinParallelPaths > nextParallelWorkflows.Count)
						{
							DataRow maxRow = this._buildTable.NewRow();
							maxRow["ExType"] = "错误";
							maxRow["id"] = ((CsFlowEntity)entity).ActivityItemInfo.ID;
							maxRow["Name"] = ((CsFlowEntity)entity).ActivityItemInfo.Name;
							maxRow["info"] = "路径个数设置错误：最少路径数大于并行环节的分支数。";
							this._buildTable.Rows.Add(maxRow);
						}
						if (((CsFlowEntity)entity).ActivityItemInfo.MaxParallelPaths > nextParallelWorkflows.Count)
						{
							DataRow maxRow = this._buildTable.NewRow();
							maxRow["ExType"] = "错误";
							maxRow["id"] = ((CsFlowEntity)entity).ActivityItemInfo.ID;
							maxRow["Name"] = ((CsFlowEntity)entity).ActivityItemInfo.Name;
							maxRow["info"] = "路径个数设置错误：最多路径数大于并行环节的分支数。";
							this._buildTable.Rows.Add(maxRow);
						}
						// The minimum-over-maximum rule is skipped when MaxParallelPaths is 0.
						if (((CsFlowEntity)entity).ActivityItemInfo.MaxParallelPaths > 0 
							&& ((CsFlowEntity)entity).ActivityItemInfo.MinParallelPaths > ((CsFlowEntity)entity).ActivityItemInfo.MaxParallelPaths
							)
						{
							DataRow maxRow = this._buildTable.NewRow();
							maxRow["ExType"] = "错误";
							maxRow["id"] = ((CsFlowEntity)entity).ActivityItemInfo.ID;
							maxRow["Name"] = ((CsFlowEntity)entity).ActivityItemInfo.Name;
							maxRow["info"] = "路径个数设置错误：最多路径数不能小于最少路径数。";
							this._buildTable.Rows.Add(maxRow);						
						}
					}
				}
			}			
		}
		
		#endregion
	}
	
	#endregion
}
