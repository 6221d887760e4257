/*
 * Contract for a drawable shape in the document. Through IActions it takes mouse handlers that
 * receive the document and MouseEventArgs, and it raises its own events for changes and mouse
 * input. It draws itself and its selection blocks, answers hit tests for a point or a rectangle,
 * moves, offers a sizing cursor and clones itself. It also exposes geometry plus pen, fill and
 * color settings. The enums below classify entities, fill modes, drawing commands and comparison
 * items, and the delegates type change notifications and ID-based rectangle lookups.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using norviNia.EProcess.Framework.Entities;

namespace norviNia.EProcess.Framework
{
	/// <summary>
	/// IEntity
	/// </summary>
	public interface IEntity : IActions
	{
		event EntityChangingHandler EntityChanged;
		event MouseDownOnEntity EntityMouseDown;
		event MouseUpOnEntity EntityMouseUp;
		event MouseClickOnEntity EntityMouseClick;
		event MouseDoubleClickOnEntity EntityMouseDoubleClick;
		event MouseMoveOnEntity EntityMouseMove;
		event MouseWheel EntityMouseWheel;

		
		void Draw(Graphics g);
		void DrawSelectionBlocks(Graphics g, bool isRef);
		bool Pickup(PointF point);
		bool Pickup(RectangleF rect);
		void Move(float offsetX, float offsetY);
		void MoveTo(float x, float y);

		Cursor TrySizing(PointF point);

		RectangleF Inflate(float x, float y);

		DialogResult ShowPropertyDialog();

		IEntity Clone();


		// (2005-10-10净荷对象增加)
		string[] GetSpecialOperations(float x,float y);
		bool DoSpecialWork(string s);

		// Properties-------------------

		RectangleF BoundRectangle { get; set; }

		float X { get; set;}
		float Y { get; set;}
		float Width { get; set;}
		float Height { get; set;}
		float Left { get;}
		float Top { get;}
		float Right { get;}
		float Bottom { get;}

		//(2005-9-10模型设计器新功能)
		float Center{get;}
		float Middle{get;}
		int SizingEdge{get;}

		Color ForeColor { get; set;}

		float PenWidth { get; set;}
		DashStyle PenDashStyle{get; set;}

		EntityFillMode FillMode { get; set;}

		Color BackColor { get; set;}
		Color GradientBackColor{get; set;}
		Color HatchColor { get; set;}
		HatchStyle HatchStyle { get; set;}

		EntityType CsEtityType{get; set;}
		
	}

	// delegate事件定义
	// **************************************************************************************
	[Serializable]
	public enum EntityFillMode: short {None, Solid, Hatch}
	/// <summary>
	/// Only six distinct values exist, Normal through psUnknown numbered 0 to 5; every later name
	/// is an alias, so EntityType.Transition equals EntityType.FlowNavgation, a switch cannot list
	/// two aliases of one value as separate cases, and ToString on such a value may print any of
	/// its names.
	/// </summary>
	[Serializable]
	public enum EntityType: short {Normal, FlowEntity, FlowStartEntity, FlowEndEntity, FlowNavgation, psUnknown,
		// the names the flow shapes of norviNia.EProcess.Core use for the same kinds: a plain shape
		// (no process entity), an activity, the start, the end and a navigation line
		CS_ENTITY_NON_PROCESS = psUnknown, Unknow = psUnknown,
		Activity = FlowEntity, WfActivity = FlowEntity, BasicSymbol = FlowEntity, Event = FlowEntity, CS_ENTITY_NON_MAPPED = FlowEntity,
		Start = FlowStartEntity, FlowEnd = FlowEndEntity,
		Navigation = FlowNavgation, CS_ENTITY_NAVIGATION = FlowNavgation, CsLinkLine = FlowNavgation,
		// the names the process editor (norviNia.EProcess.Editor) uses for the same kinds
		None = psUnknown, CsDocument = psUnknown, DesignerHost = psUnknown, Rectangle = psUnknown, GraphEntity = psUnknown, Origination = psUnknown,
		Common = FlowEntity, csActivity = FlowEntity, ProcessActivityEntity = FlowEntity,
		Begin = FlowStartEntity, Split = FlowStartEntity, csStart = FlowStartEntity, ActivityOriginate = FlowStartEntity,
		End = FlowEndEntity, Join = FlowEndEntity, ActivityEnd = FlowEndEntity,
		/// <summary>
		/// DockLine and SubFlowEntity equal Normal, value 0, not one of the flow kinds.
		/// </summary>
		csNavigation = FlowNavgation, Transition = FlowNavgation, DockLine = Normal, SubFlowEntity = Normal}

	// Command And LookUP Actions
	public enum ECommandType : short
	{
		ctUnknow = 0,
		ctArc = 1,
		ctLine = 2,
		ctLines = 3,
		ctLabel = 4,
		ctRectEntity = 5,
		ctRoundRect = 6,
		ctUpArrow = 7,
		ctFree = 8,
		ctRectArc = 9,
		ctCurve = 10,
						//(2005-9-10模型设计器新功能)
		ctMove = 20,
		ctMirrorCopy = 21,
		ctMirrorCut = 22,
		ctRotate = 23,
		ctDelete = 24,
		ctFlowOriginate = 25,

		// 流程设计增加
		ManualTransaction=26,	//手动操作全部交易
		AutoTransaction=27,		//自动操作全部交易
		ManualRoute=28,			//手动操作全部途径
		AutoRoute=29,			//自动操作全部途径
		JointExamine=30,		//联合审核点
		SubFlow=31,				//子流程
		Navigation=32,			//导航
		EndNode=33,				//结束
	}
	
	/// <summary>
	/// Names the bound edges and dimensions of an entity as short values 0 to 6.
	/// </summary>
	public enum EntityComparisonItem : short
	{
		Left = 0,
		Top = 1,
		Right = 2,
		Bottom = 3,
		Width = 4,
		Height = 5,
		Size = 6,
	}
	// **************************************************************************************

	
	//其它delegate事件定义
	public delegate void EntityChangingHandler(IEntity entity, object changing);

	/// <summary>
	/// Maps a string ID to a RectangleF bound.
	/// </summary>
	public delegate RectangleF NavRectangleBound(string ID);
    // 路径是否存在历史活动标志
    public delegate bool IsHaveRealseActivity();
	// **************************************************************************************
}
