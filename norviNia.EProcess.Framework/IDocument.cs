/*
 * Contract for the drawing document. It holds the entity and group collections with their
 * selection state, and offers layout operations such as alignment, layer order, equal spacing,
 * sizing and grouping. It takes mouse and key input and draws, prints and exports to a bitmap file
 * or as a bitmap copy. It also cuts entities out as a collection and pastes one back. Commands
 * hand finished shapes to it through Add, as CsCreatePolyLines does with a CsPolyLines.
 */
using System.Drawing;
using System.Windows.Forms;
namespace norviNia.EProcess.Framework
{
	/// <summary>
	/// IDocument(2005-9-24模型设计器增加功能)
	/// </summary>
	public interface IDocument
	{
		EntityCollection Entities{get;}
		EntityCollection SelectedEntities{get;}
		IEntity SelectedEntity{get;}
		IEntity ReferredEntity{get;}

		EntityCollection Groups{get;}
		EntityCollection SelectedGroups{get;}
		CsGroupEntity SelectedGroup{get;}
		bool HaveGroupsSelected{get;}

		//Command Control
		void Add(IEntity entity);
		void RemoveSelectedEntities();
		void ClearAll();
		void SelectAll();
		void ClearSelection();

		//(2005-9-10模型设计器增加)
		void AlignLefts();
		void AlignCenters();
		void AlignRights();
		void AlignTops();
		void AlignMiddles();
		void AlignBottoms();
		void AlignToGrid(float interval);
		void ToTopLayer();
		void LayerUp();
		void LayerDown();
		void ToBottomLayer();
		void CenterH();
		void CenterV();
		void MakeSpacingEqualH(); 
		void MakeSpacingEqualV();
		void MakeSameWidth();
		void MakeSameHeight();
		void MakeSameSize();
		void SizeToGrid(float interval);
		void Group();
		void Ungroup();

		/// <summary>
		/// Mouse input arrives with float coordinates, the button and the hosting
		/// ScrollableControl; OnMouseUp carries only the container.
		/// </summary>
		void OnMouseDown(float x, float y, MouseButtons button,ScrollableControl container);
		void OnMouseMove(float x, float y, MouseButtons button,ScrollableControl container);
		void OnMouseUp(ScrollableControl container);
		void OnDoubleClick();
		void OnKeyDown(KeyEventArgs e,Graphics g);
		void OnKeyUp(KeyEventArgs e,Graphics g);


		void Draw(Graphics g);
		void Draw(Graphics g,RectangleF rect);
		void Print(Graphics g);

		// (2005-12-30 增加功能)
		bool SaveToBitmapFile(string pathName,out string err,Graphics g);
		void CopyAsBitmap(Graphics g); 

        // 移动到剪贴板
        EntityCollection CutEntities();

        // 剪贴图元
        void PasteEntities(EntityCollection coll);
	}
}
