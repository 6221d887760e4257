using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Windows.Forms;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Utilities;

namespace norviNia.EProcess
{
	/// <summary>
	/// A drawing: its entities in drawing order (the last is on top), the selection and the
	/// canvas (size in millimetres, back colour). Mouse input from CsDrawingPanel arrives in
	/// canvas coordinates and moves, sizes or rubber-band selects entities.
	/// </summary>
	[Serializable]
	public class CsDocument : IDocument, ISerializable
	{
		protected EntityCollection entities = new EntityCollection();
		protected EntityCollection selectedEntities = new EntityCollection();
		/// <summary>Copy of the entities taken at the first step of a drag; reset by each mouse press.</summary>
		protected EntityCollection oldEntities;
		protected PointF mouseDownPos = PointF.Empty;
		protected PointF selectionStartPos = PointF.Empty;
		protected RectangleF selectionRect = RectangleF.Empty;
		protected bool moving;
		protected bool sizing;
		protected bool selecting;
		private SizeF canvasSize = new SizeF(297F, 210F);
		private Color backColor = Color.Transparent;

		public CsDocument()
		{
		}

		protected CsDocument(SerializationInfo info, StreamingContext context)
		{
			entities = (EntityCollection)info.GetValue("Entities", typeof(EntityCollection));
			canvasSize = (SizeF)info.GetValue("CanvasSize", typeof(SizeF));
			backColor = (Color)info.GetValue("BackColor", typeof(Color));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Entities", entities);
			info.AddValue("CanvasSize", canvasSize);
			info.AddValue("BackColor", backColor);
		}

		#region Properties
		public SizeF CanvasSize
		{
			get { return canvasSize; }
			set { canvasSize = value; }
		}

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}

		public EntityCollection Entities
		{
			get { return entities; }
		}

		public EntityCollection SelectedEntities
		{
			get { return selectedEntities; }
		}

		/// <summary>The selected entity when exactly one is selected, else null.</summary>
		public IEntity SelectedEntity
		{
			get { return selectedEntities.Count == 1 ? selectedEntities[0] : null; }
		}

		/// <summary>The first selected entity: alignment and sizing follow it.</summary>
		public IEntity ReferredEntity
		{
			get { return selectedEntities.Count > 0 ? selectedEntities[0] : null; }
		}

		public EntityCollection Groups
		{
			get { return GroupsIn(entities); }
		}

		public EntityCollection SelectedGroups
		{
			get { return GroupsIn(selectedEntities); }
		}

		public CsGroupEntity SelectedGroup
		{
			get
			{
				EntityCollection groups = SelectedGroups;
				return groups.Count == 1 ? (CsGroupEntity)groups[0] : null;
			}
		}

		public bool HaveGroupsSelected
		{
			get { return SelectedGroups.Count > 0; }
		}

		/// <summary>
		/// Set by the editor: answers whether the flow is a released one (its activities then stay
		/// as they are). Not serialized.
		/// </summary>
		[NonSerialized]
		private IsHaveRealseActivity isHaveRealseFlowActivity;

		public IsHaveRealseActivity IsHaveRealseFlowActivity
		{
			get { return isHaveRealseFlowActivity; }
			set { isHaveRealseFlowActivity = value; }
		}

		private static EntityCollection GroupsIn(EntityCollection list)
		{
			EntityCollection groups = new EntityCollection();
			foreach (IEntity entity in list)
			{
				if (entity is CsGroupEntity)
					groups.Add(entity);
			}
			return groups;
		}
		#endregion

		#region Command control
		public virtual void Add(IEntity entity)
		{
			entities.Add(entity);
		}

		public virtual void RemoveSelectedEntities()
		{
			foreach (IEntity entity in selectedEntities)
			{
				entities.Remove(entity);
			}
			selectedEntities.Clear();
		}

		public void ClearAll()
		{
			entities.Clear();
			selectedEntities.Clear();
		}

		public void SelectAll()
		{
			selectedEntities.Clear();
			foreach (IEntity entity in entities)
			{
				selectedEntities.Add(entity);
			}
		}

		public void ClearSelection()
		{
			selectedEntities.Clear();
		}

		/// <summary>
		/// Takes the selected entities out of the document and returns them.
		/// </summary>
		public EntityCollection CutEntities()
		{
			EntityCollection cut = new EntityCollection();
			foreach (IEntity entity in selectedEntities)
			{
				cut.Add(entity);
			}
			RemoveSelectedEntities();
			return cut;
		}

		/// <summary>
		/// Adds copies of the given entities and selects them.
		/// </summary>
		public void PasteEntities(EntityCollection coll)
		{
			selectedEntities.Clear();
			foreach (IEntity entity in coll)
			{
				IEntity copy = entity.Clone();
				if (copy == null)
					continue;
				Add(copy);
				if (entities.Contains(copy))
					selectedEntities.Add(copy);
			}
		}

		/// <summary>Goes back to the previous memorized state of the entities.</summary>
		public void Undo()
		{
			EntityCollection state = History<EntityCollection>.Undo();
			if (state != null)
			{
				entities = state;
				selectedEntities.Clear();
			}
		}

		public void Redo()
		{
			EntityCollection state = History<EntityCollection>.Redo();
			if (state != null)
			{
				entities = state;
				selectedEntities.Clear();
			}
		}
		#endregion

		#region Layout
		public void AlignLefts()
		{
			foreach (IEntity entity in selectedEntities) entity.Move(ReferredEntity.Left - entity.Left, 0F);
		}

		public void AlignCenters()
		{
			foreach (IEntity entity in selectedEntities) entity.Move(ReferredEntity.Center - entity.Center, 0F);
		}

		public void AlignRights()
		{
			foreach (IEntity entity in selectedEntities) entity.Move(ReferredEntity.Right - entity.Right, 0F);
		}

		public void AlignTops()
		{
			foreach (IEntity entity in selectedEntities) entity.Move(0F, ReferredEntity.Top - entity.Top);
		}

		public void AlignMiddles()
		{
			foreach (IEntity entity in selectedEntities) entity.Move(0F, ReferredEntity.Middle - entity.Middle);
		}

		public void AlignBottoms()
		{
			foreach (IEntity entity in selectedEntities) entity.Move(0F, ReferredEntity.Bottom - entity.Bottom);
		}

		/// <summary>
		/// Moves the top-left corner of each selected entity to the nearest grid point.
		/// </summary>
		public void AlignToGrid(float interval)
		{
			foreach (IEntity entity in selectedEntities)
			{
				entity.Move(Snap(entity.Left, interval) - entity.Left, Snap(entity.Top, interval) - entity.Top);
			}
		}

		/// <summary>
		/// Rounds the width and height of each selected entity to whole grid intervals (at least one).
		/// </summary>
		public void SizeToGrid(float interval)
		{
			foreach (IEntity entity in selectedEntities)
			{
				entity.Width = Math.Max(interval, Snap(entity.Width, interval));
				entity.Height = Math.Max(interval, Snap(entity.Height, interval));
			}
		}

		private static float Snap(float value, float interval)
		{
			return (float)Math.Round(value / interval) * interval;
		}

		public void ToTopLayer()
		{
			foreach (IEntity entity in SelectedInDrawingOrder())
			{
				entities.Remove(entity);
				entities.Add(entity);
			}
		}

		public void ToBottomLayer()
		{
			IEntity[] selected = SelectedInDrawingOrder();
			for (int i = selected.Length - 1; i >= 0; i--)
			{
				entities.Remove(selected[i]);
				entities.Insert(0, selected[i]);
			}
		}

		/// <summary>
		/// Each selected entity changes places with the unselected entity drawn just above it.
		/// </summary>
		public void LayerUp()
		{
			for (int i = entities.Count - 2; i >= 0; i--)
			{
				if (selectedEntities.Contains(entities[i]) && !selectedEntities.Contains(entities[i + 1]))
					Swap(i, i + 1);
			}
		}

		public void LayerDown()
		{
			for (int i = 1; i < entities.Count; i++)
			{
				if (selectedEntities.Contains(entities[i]) && !selectedEntities.Contains(entities[i - 1]))
					Swap(i, i - 1);
			}
		}

		/// <summary>Some selected entity has an unselected one drawn above it.</summary>
		public bool CanToTopLayer()
		{
			for (int i = 0; i < entities.Count - 1; i++)
			{
				if (selectedEntities.Contains(entities[i]) && !selectedEntities.Contains(entities[i + 1]))
					return true;
			}
			return false;
		}

		public bool CanLayerUp()
		{
			return CanToTopLayer();
		}

		/// <summary>Some selected entity has an unselected one drawn below it.</summary>
		public bool CanToBottomLayer()
		{
			for (int i = 1; i < entities.Count; i++)
			{
				if (selectedEntities.Contains(entities[i]) && !selectedEntities.Contains(entities[i - 1]))
					return true;
			}
			return false;
		}

		public bool CanLayerDown()
		{
			return CanToBottomLayer();
		}

		private void Swap(int i, int j)
		{
			IEntity entity = entities[i];
			entities[i] = entities[j];
			entities[j] = entity;
		}

		private IEntity[] SelectedInDrawingOrder()
		{
			EntityCollection selected = new EntityCollection();
			foreach (IEntity entity in entities)
			{
				if (selectedEntities.Contains(entity))
					selected.Add(entity);
			}
			return selected.ToArray();
		}

		/// <summary>Centres the selection horizontally on the canvas.</summary>
		public void CenterH()
		{
			RectangleF rect = selectedEntities.GetMinSurroundingRectangle();
			float offset = canvasSize.Width / 2 - (rect.X + rect.Width / 2);
			foreach (IEntity entity in selectedEntities) entity.Move(offset, 0F);
		}

		/// <summary>Centres the selection vertically on the canvas.</summary>
		public void CenterV()
		{
			RectangleF rect = selectedEntities.GetMinSurroundingRectangle();
			float offset = canvasSize.Height / 2 - (rect.Y + rect.Height / 2);
			foreach (IEntity entity in selectedEntities) entity.Move(0F, offset);
		}

		/// <summary>
		/// Keeps the leftmost and rightmost of three or more selected entities in place and spaces
		/// the others so that the gaps between neighbours are equal.
		/// </summary>
		public void MakeSpacingEqualH()
		{
			if (selectedEntities.Count < 3)
				return;
			IEntity[] sorted = selectedEntities.ToArray();
			Array.Sort(sorted, new EntityComparer(EntityComparisonItem.Left));
			float widths = 0F;
			foreach (IEntity entity in sorted) widths += entity.Width;
			float gap = (sorted[sorted.Length - 1].Right - sorted[0].Left - widths) / (sorted.Length - 1);
			float left = sorted[0].Right + gap;
			for (int i = 1; i < sorted.Length - 1; i++)
			{
				sorted[i].Move(left - sorted[i].Left, 0F);
				left = sorted[i].Right + gap;
			}
		}

		public void MakeSpacingEqualV()
		{
			if (selectedEntities.Count < 3)
				return;
			IEntity[] sorted = selectedEntities.ToArray();
			Array.Sort(sorted, new EntityComparer(EntityComparisonItem.Top));
			float heights = 0F;
			foreach (IEntity entity in sorted) heights += entity.Height;
			float gap = (sorted[sorted.Length - 1].Bottom - sorted[0].Top - heights) / (sorted.Length - 1);
			float top = sorted[0].Bottom + gap;
			for (int i = 1; i < sorted.Length - 1; i++)
			{
				sorted[i].Move(0F, top - sorted[i].Top);
				top = sorted[i].Bottom + gap;
			}
		}

		public void MakeSameWidth()
		{
			foreach (IEntity entity in selectedEntities) entity.Width = ReferredEntity.Width;
		}

		public void MakeSameHeight()
		{
			foreach (IEntity entity in selectedEntities) entity.Height = ReferredEntity.Height;
		}

		public void MakeSameSize()
		{
			MakeSameWidth();
			MakeSameHeight();
		}

		/// <summary>
		/// Replaces two or more selected entities by one group, drawn where the topmost of them was.
		/// </summary>
		public void Group()
		{
			if (selectedEntities.Count < 2)
				return;
			IEntity[] selected = SelectedInDrawingOrder();
			int index = entities.IndexOf(selected[selected.Length - 1]) - (selected.Length - 1);
			CsGroupEntity group = new CsGroupEntity();
			foreach (IEntity entity in selected)
			{
				group.Add(entity);
				entities.Remove(entity);
			}
			entities.Insert(index, group);
			selectedEntities.Clear();
			selectedEntities.Add(group);
		}

		/// <summary>
		/// Puts the members of each selected group back in its place and selects them.
		/// </summary>
		public void Ungroup()
		{
			foreach (CsGroupEntity group in SelectedGroups)
			{
				int index = entities.IndexOf(group);
				entities.Remove(group);
				selectedEntities.Remove(group);
				foreach (IEntity entity in group.GroupedEntities)
				{
					entities.Insert(index++, entity);
					selectedEntities.Add(entity);
				}
			}
		}
		#endregion

		#region Input
		/// <summary>
		/// A press on a sizing handle of the single selected entity starts sizing; a press on an
		/// entity selects it (Ctrl adds it to or takes it from the selection) and starts moving;
		/// a press on the empty canvas starts a rubber-band selection.
		/// </summary>
		public virtual void OnMouseDown(float x, float y, MouseButtons button, ScrollableControl container)
		{
			PointF point = new PointF(x, y);
			mouseDownPos = point;
			oldEntities = null;
			moving = sizing = selecting = false;

			if (selectedEntities.Count == 1 && button == MouseButtons.Left)
			{
				selectedEntities[0].TrySizing(point);
				if (selectedEntities[0].SizingEdge >= 0)
				{
					sizing = true;
					return;
				}
			}

			IEntity hit = null;
			for (int i = entities.Count - 1; i >= 0 && hit == null; i--)
			{
				if (entities[i].Pickup(point))
					hit = entities[i];
			}

			bool adding = (Control.ModifierKeys & Keys.Control) == Keys.Control;
			if (hit != null)
			{
				if (adding && selectedEntities.Contains(hit))
				{
					selectedEntities.Remove(hit);
				}
				else if (!selectedEntities.Contains(hit))
				{
					if (!adding)
						selectedEntities.Clear();
					selectedEntities.Add(hit);
				}
				moving = (button == MouseButtons.Left);
				hit.MouseDown(this, new MouseEventArgs(button, 1, (int)x, (int)y, 0));
			}
			else
			{
				if (!adding)
					selectedEntities.Clear();
				selecting = (button == MouseButtons.Left);
				selectionStartPos = point;
				selectionRect = RectangleF.Empty;
			}
		}

		public virtual void OnMouseMove(float x, float y, MouseButtons button, ScrollableControl container)
		{
			if (moving)
			{
				if (oldEntities == null && (x != mouseDownPos.X || y != mouseDownPos.Y))
					oldEntities = (EntityCollection)entities.Clone();
				foreach (IEntity entity in selectedEntities)
				{
					entity.Move(x - mouseDownPos.X, y - mouseDownPos.Y);
				}
			}
			else if (sizing)
			{
				if (oldEntities == null && (x != mouseDownPos.X || y != mouseDownPos.Y))
					oldEntities = (EntityCollection)entities.Clone();
				selectedEntities[0].Inflate(x - mouseDownPos.X, y - mouseDownPos.Y);
			}
			else if (selecting)
			{
				selectionRect = RectangleF.FromLTRB(Math.Min(selectionStartPos.X, x), Math.Min(selectionStartPos.Y, y),
					Math.Max(selectionStartPos.X, x), Math.Max(selectionStartPos.Y, y));
			}
			else
			{
				if (selectedEntities.Count == 1)
					container.Cursor = selectedEntities[0].TrySizing(new PointF(x, y));
				return;
			}
			mouseDownPos.X = x;
			mouseDownPos.Y = y;
		}

		/// <summary>
		/// Ends the drag; a rubber band selects every entity lying wholly inside it.
		/// </summary>
		public virtual void OnMouseUp(ScrollableControl container)
		{
			if (selecting && !selectionRect.IsEmpty)
			{
				foreach (IEntity entity in entities)
				{
					if (entity.Pickup(selectionRect) && !selectedEntities.Contains(entity))
						selectedEntities.Add(entity);
				}
			}
			moving = sizing = selecting = false;
			selectionRect = RectangleF.Empty;
			container.Cursor = Cursors.Default;
		}

		/// <summary>Opens the property dialog of the single selected entity.</summary>
		public virtual void OnDoubleClick()
		{
			if (SelectedEntity != null)
				SelectedEntity.ShowPropertyDialog();
		}

		/// <summary>
		/// Delete removes the selection, Escape clears it, Ctrl+A selects all, and the arrow keys
		/// move the selection by one screen pixel (g gives the page unit).
		/// </summary>
		public virtual void OnKeyDown(KeyEventArgs e, Graphics g)
		{
			float dx = PageUnitConvert.PixelToPageX(1, g);
			float dy = PageUnitConvert.PixelToPageY(1, g);
			switch (e.KeyCode)
			{
				case Keys.Delete: RemoveSelectedEntities(); break;
				case Keys.Escape: ClearSelection(); break;
				case Keys.A: if (e.Control) SelectAll(); break;
				case Keys.Left: MoveSelection(-dx, 0F); break;
				case Keys.Right: MoveSelection(dx, 0F); break;
				case Keys.Up: MoveSelection(0F, -dy); break;
				case Keys.Down: MoveSelection(0F, dy); break;
			}
		}

		/// <summary>Releasing a key changes nothing in the document; every key acts on key down.</summary>
		public virtual void OnKeyUp(KeyEventArgs e, Graphics g)
		{
		}

		private void MoveSelection(float x, float y)
		{
			foreach (IEntity entity in selectedEntities) entity.Move(x, y);
		}
		#endregion

		#region Output
		/// <summary>Draws the entities, the handles of the selection and the rubber band.</summary>
		public void Draw(Graphics g)
		{
			Print(g);
			foreach (IEntity entity in selectedEntities)
			{
				entity.DrawSelectionBlocks(g, entity == ReferredEntity && selectedEntities.Count > 1);
			}
			if (selecting && !selectionRect.IsEmpty)
			{
				Pen pen = new Pen(SystemColors.Highlight, 1 / g.DpiX);
				pen.DashStyle = DashStyle.Dash;
				g.DrawRectangle(pen, selectionRect.X, selectionRect.Y, selectionRect.Width, selectionRect.Height);
			}
		}

		/// <summary>Draws only the entities whose bounds meet rect.</summary>
		public void Draw(Graphics g, RectangleF rect)
		{
			foreach (IEntity entity in entities)
			{
				if (entity.BoundRectangle.IntersectsWith(rect))
					entity.Draw(g);
			}
		}

		/// <summary>Draws the entities only, without selection marks.</summary>
		public void Print(Graphics g)
		{
			foreach (IEntity entity in entities)
			{
				entity.Draw(g);
			}
		}

		/// <summary>
		/// Saves the canvas as an image; the format follows the file extension (bmp, jpg, gif, png).
		/// </summary>
		public bool SaveToBitmapFile(string pathName, out string err, Graphics g)
		{
			err = "";
			try
			{
				using (Bitmap bitmap = RenderBitmap(g))
				{
					ImageFormat format = ImageFormat.Bmp;
					string ext = System.IO.Path.GetExtension(pathName).ToLower();
					if (ext == ".jpg" || ext == ".jpeg") format = ImageFormat.Jpeg;
					else if (ext == ".gif") format = ImageFormat.Gif;
					else if (ext == ".png") format = ImageFormat.Png;
					bitmap.Save(pathName, format);
				}
				return true;
			}
			catch (Exception ex)
			{
				err = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// The document in the binary form it is saved and sent in; false with the reason in msg
		/// when it can't be serialized.
		/// </summary>
		public bool Serialize(out byte[] buffer, out string msg)
		{
			buffer = null;
			msg = null;
			try
			{
				using (MemoryStream ms = new MemoryStream())
				{
					new BinaryFormatter().Serialize(ms, this);
					buffer = ms.ToArray();
				}
				return true;
			}
			catch (Exception ex)
			{
				msg = ex.Message;
				return false;
			}
		}

		public void CopyAsBitmap(Graphics g)
		{
			System.Windows.Forms.Clipboard.SetImage(RenderBitmap(g));
		}

		/// <summary>The canvas at the resolution of g, on the document's back colour.</summary>
		private Bitmap RenderBitmap(Graphics g)
		{
			Bitmap bitmap = new Bitmap(Math.Max(1, (int)(canvasSize.Width / 25.4F * g.DpiX)), Math.Max(1, (int)(canvasSize.Height / 25.4F * g.DpiY)));
			bitmap.SetResolution(g.DpiX, g.DpiY);
			using (Graphics bg = Graphics.FromImage(bitmap))
			{
				bg.Clear(backColor == Color.Transparent ? Color.White : backColor);
				bg.PageUnit = GraphicsUnit.Millimeter;
				Print(bg);
			}
			return bitmap;
		}
		#endregion
	}
}
