/*
 * Keeps a workflow diagram's entities inside a fixed canvas and keeps connectors attached to the
 * activities they join. Adding clamps a shape into the canvas and gives each process entity a
 * fresh ID. Removing deletes the selection and then any connector whose start or end activity was
 * in it. Dragging moves the selection and carries the attached connector end points along.
 * OnMouseMove chooses a branch from the moving, sizing and selecting flags, and each branch stores
 * the current point in the shared mouseDownPos. The process definition and path lists are saved
 * and restored with the document through ISerializable.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Data;
using System.Diagnostics;
using System.Runtime.Serialization;

using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Core.Properties;
using norviNia.EProcess.Core.WfProcessModel;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Utilities;
#endregion

namespace norviNia.EProcess.Core.Base
{
    /// <summary>
    /// Serialization is custom. GetObjectData writes four extra keys, and the protected constructor
    /// reads them back, so a key renamed in one must be renamed in the other.
    /// </summary>
    [Serializable]
    public class CsFlowDocument : CsDocument
    {
        #region Variables

        //Process Definition Info
        public ProcessDefinition ProcessDefinitionInfo = new ProcessDefinition();
        /// <summary>
        /// Restored leniently: if the stream lacks this key, the deserializing constructor swallows
        /// the error and this empty dictionary remains.
        /// </summary>
        public Dictionary<string, List<string>> ParallelPathIDPairs = new Dictionary<string, List<string>>();
        /// <summary>
        /// Both path lists are read in one guarded block. If the first loads but the second read
        /// fails, ForwardPathsWithoutLoops keeps its empty initializer.
        /// </summary>
        public List<List<string>> ForwardPathsWithLoops = new List<List<string>>();
        public List<List<string>> ForwardPathsWithoutLoops = new List<List<string>>();


        #endregion

        #region Constructors and Destructors

        public CsFlowDocument()
        {

        }

        protected CsFlowDocument(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // This key is read without a guard, so a stream that lacks it makes deserialization
            // fail, unlike the three collections below.
            ProcessDefinitionInfo = (ProcessDefinition)info.GetValue("ProcessDefinitionInfo", typeof(ProcessDefinition));
            try
            {
                this.ParallelPathIDPairs = (Dictionary<string, List<string>>)info.GetValue("ParallelPathIDPairs", typeof(Dictionary<string, List<string>>));
            }
            catch { }
            try
            {
                this.ForwardPathsWithLoops = (List<List<string>>)info.GetValue("ForwardPathsWithLoops", typeof(List<List<string>>));
                this.ForwardPathsWithoutLoops = (List<List<string>>)info.GetValue("ForwardPathsWithoutLoops", typeof(List<List<string>>));
            }
            catch { }
        }
        #endregion

        #region Functions

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The four key names added here must match the ones the protected constructor reads.
            base.GetObjectData(info, context);
            info.AddValue("ProcessDefinitionInfo", this.ProcessDefinitionInfo);
            info.AddValue("ParallelPathIDPairs", this.ParallelPathIDPairs);
            info.AddValue("ForwardPathsWithLoops", this.ForwardPathsWithLoops);
            info.AddValue("ForwardPathsWithoutLoops", this.ForwardPathsWithoutLoops);
        }

        #region Modification overrides

        public override void RemoveSelectedEntities()
        {
            // The entities are memorized before any removal, so the snapshot records them as they
            // stood before both the base removal and the connector cleanup below.
            History<EntityCollection>.Memorize(this.Entities);

            // Holds the IDs of selected process entities, including selected connectors, since
            // only non-process entities are skipped.
            IList<string> selectedProcessEntityIDList = new List<string>();
            // Both lists are built before base.RemoveSelectedEntities runs, from the selection and
            // entity list as they stand at that point.
            IList<string> removeNavigationIDList = new List<string>();
            //Step 1: In selectedEntities, find the process entities selected
            foreach (IEntity entityInList in this.selectedEntities)
            {
                if (entityInList.CsEtityType != EntityType.CS_ENTITY_NON_PROCESS)
                {
                    selectedProcessEntityIDList.Add(((CsFlowEntity)entityInList).ActivityItemInfo.ID);
                }
            }

            //Step 2: In entities, find the navigations connecting any of the selected entities and track them down.
            string startid;
            string endid;
            foreach (IEntity entityInList in this.Entities)
            {
                if (entityInList.CsEtityType != EntityType.CS_ENTITY_NON_PROCESS)
                {
                    // The exact-type comparison matches only CsNavigation itself, so an instance
                    // of a subclass would not be collected here.
                    if (entityInList.GetType() == typeof(CsNavigation))
                    {
                        startid = ((CsNavigation)entityInList).StartActivityID;
                        endid = ((CsNavigation)entityInList).EndActivityID;
                        // One matching end is enough. For example, selecting activity A marks both
                        // A→B and C→A for removal.
                        if (selectedProcessEntityIDList.Contains(startid) || selectedProcessEntityIDList.Contains(endid))
                        {
                            removeNavigationIDList.Add(((CsFlowEntity)entityInList).ActivityItemInfo.ID);
                        }
                    }
                }
            }

            //Step 3: Query action
            base.RemoveSelectedEntities();

            //Step 4: Attemp to remove each navigation that is being tracked down
            string entityid;
            // Removal walks this copy so that this.Entities.Remove does not change the collection
            // being enumerated.
            EntityCollection cstempentities = new EntityCollection();
            foreach (IEntity entityinList in this.Entities)
            {
                cstempentities.Add(entityinList);
            }
            foreach (IEntity entityinList in cstempentities)
            {
                if (entityinList.CsEtityType != EntityType.CS_ENTITY_NON_PROCESS)
                {
                    entityid = ((CsFlowEntity)entityinList).ActivityItemInfo.ID;
                    if (removeNavigationIDList.Contains(entityid))
                    {
                        this.Entities.Remove(entityinList);
                    }
                }
            }
        }

        /// <summary>
        /// Because each branch ends by storing (x, y) in mouseDownPos, xmove and ymove measure the
        /// change since the previous event, not since the button went down.
        /// </summary>
        public override void OnMouseMove(float x, float y, MouseButtons button, ScrollableControl container)
        {

            if (moving)
            {
                float xmove = x - mouseDownPos.X;
                float ymove = y - mouseDownPos.Y;
                if (xmove != 0f || ymove != 0f)
                {
                    // oldEntities is filled only while null, so it holds clones of every entity
                    // taken at the first nonzero delta, and later events leave it alone.
                    if (oldEntities == null)
                    {
                        oldEntities = new EntityCollection();
                        foreach (IEntity entityinList in this.Entities)
                        {
                            oldEntities.Add(entityinList.Clone());
                        }
                    }
                }
                // canUndo is false here, so individual drag steps add no History entries.
                Move(xmove, ymove, false);
                mouseDownPos.X = x;
                mouseDownPos.Y = y;
            }
            else if (sizing)
            {

                // The pointer is clamped to the canvas before the delta is computed. Example: x -5
                // with mouseDownPos.X 10 becomes x 0, so xmove is -10 instead of -15.
                if (x < 0f)
                {
                    x = 0f;
                }
                if (y < 0f)
                {
                    y = 0f;
                }
                if (x > this.CanvasSize.Width)
                {
                    x = CanvasSize.Width;
                }
                if (y > this.CanvasSize.Height)
                {
                    y = CanvasSize.Height;
                }

                float xmove = x - mouseDownPos.X;
                float ymove = y - mouseDownPos.Y;

                if (xmove != 0f || ymove != 0f)
                {
                    if (oldEntities == null)
                    {
                        oldEntities = new EntityCollection();
                        foreach (IEntity entityinList in this.Entities)
                        {
                            oldEntities.Add(entityinList.Clone());
                        }
                    }
                }



                // Sizing acts on the first selected entity only, so it relies on the selection
                // being non-empty while sizing is set.
                IEntity entityToSize = this.selectedEntities[0];
                // A connector being resized gets GetNavRectBound as its callback for looking up an
                // activity's bounds by ID.
                if (entityToSize.CsEtityType == EntityType.CS_ENTITY_NAVIGATION)
                {
                    ((CsEntity)entityToSize).GetNavRectangleBound = new NavRectangleBound(this.GetNavRectBound);
                }

                RectangleF rect = entityToSize.Inflate(xmove, ymove);

                if ((entityToSize.Left < 0f) || (entityToSize.Top < 0f) || (entityToSize.Right > CanvasSize.Width) || (entityToSize.Bottom > CanvasSize.Height))
                {
                    entityToSize.BoundRectangle = rect;
                }
                mouseDownPos.X = x;
                mouseDownPos.Y = y;
            }
            else if (selecting)
            {
                // The rectangle spans from selectionStartPos to mouseDownPos, which at this point
                // holds the position stored by the previous event; the current (x, y) is stored
                // afterwards.
                selectionRect = new RectangleF(selectionStartPos, new SizeF(mouseDownPos.X - selectionStartPos.X, mouseDownPos.Y - selectionStartPos.Y));

                // Dragging up or left gives a negative size, which is flipped. Example: start (50,
                // 50) and mouseDownPos (20, 30) give size (-30, -20), which becomes X 20, width 30
                // and Y 30, height 20.
                if (selectionRect.Width < 0f)
                {
                    selectionRect.X = mouseDownPos.X;
                    selectionRect.Width = -selectionRect.Width;
                }
                if (selectionRect.Height < 0f)
                {
                    selectionRect.Y = mouseDownPos.Y;
                    selectionRect.Height = -selectionRect.Height;
                }

                if (selectionRect.X < 0f)
                {
                    selectionRect.X = 0f;
                }
                if (selectionRect.Y < 0f)
                {
                    selectionRect.Y = 0f;
                }
                // The right and bottom edges are clamped to half a unit inside the canvas.
                // Example: canvas width 800, X 700, width 150 gives a width of 800 - 700 - 0.5 =
                // 99.5.
                if (selectionRect.Right > CanvasSize.Width)
                {
                    selectionRect.Width = CanvasSize.Width - selectionRect.X - 0.5f;
                }
                if (selectionRect.Bottom > CanvasSize.Height)
                {
                    selectionRect.Height = CanvasSize.Height - selectionRect.Y - 0.5f;
                }
                mouseDownPos.X = x;
                mouseDownPos.Y = y;
            }
            else
            {
                // When the pointer is idle and exactly one entity is selected, the cursor comes
                // from that entity's TrySizing hit test at (x, y).
                if (selectedEntities.Count == 1)
                {
                    IEntity entityToSize = selectedEntities[0];
                    container.Cursor = entityToSize.TrySizing(new PointF(x, y));
                }
            }

        }

        /// <summary>
        /// Moves the selection by (x, y) and drags attached connector ends with it. An axis whose
        /// move would push the selection's surrounding rectangle off the canvas is set to zero
        /// rather than clamped.
        /// </summary>
        private void Move(float x, float y, bool canUndo)
        {
            if (selectedEntities.Count == 0)
            {
                return;
            }
            // A selection that holds a connector moves only when IsNavContainerEntity approves;
            // otherwise nothing moves.
            if (!this.IsNavContainerEntity())
            {
                return;
            }
            // Example: a surrounding rectangle with X 10 and width 100 moved by x -15 gets X -5,
            // so x is set to 0 while y may still apply.
            RectangleF boundrect = selectedEntities.GetMinSurroundingRectangle();
            boundrect.X += x;
            boundrect.Y += y;

            if ((boundrect.X < 0f) || (boundrect.Right > CanvasSize.Width))
            {
                x = 0f;
            }
            if ((boundrect.Y < 0f) || (boundrect.Bottom > CanvasSize.Height))
            {
                y = 0f;
            }
            if ((x == 0f) && (y == 0f))
            {
                return;
            }


            // Selected connectors are in this list too, which keeps them out of navList, because
            // they move whole.
            IList<string> selectedEntityIDList = new List<string>();
            // navList maps each unselected connector that has a selected end to the end it must
            // move. bothEndsNavList holds the connectors whose two ends are both selected.
            IDictionary<string, bool> navList = new Dictionary<string, bool>();
            IList<string> bothEndsNavList = new List<string>();
            foreach (IEntity entityInList in this.selectedEntities)
            {
                if (entityInList.CsEtityType != EntityType.CS_ENTITY_NON_PROCESS)
                {
                    selectedEntityIDList.Add(((CsFlowEntity)entityInList).ActivityItemInfo.ID);
                }
            }



            //Step 2: In entities, find the navigations connecting any of the selected entities and track them down.
            string entityID;
            string startid;
            string endid;
            foreach (IEntity entityInList in this.Entities)
            {
                if (entityInList.CsEtityType != EntityType.CS_ENTITY_NON_PROCESS)
                {
                    entityID = ((CsFlowEntity)entityInList).ActivityItemInfo.ID;
                    if (entityInList.GetType() == typeof(CsNavigation))
                    {
                        startid = ((CsNavigation)entityInList).StartActivityID;
                        endid = ((CsNavigation)entityInList).EndActivityID;
                        // The value true marks the start point and false the end point. A
                        // connector whose two ends are both selected keeps its first entry, the
                        // start, and is also listed so that its end point moves too.
                        if (selectedEntityIDList.Contains(startid) && !selectedEntityIDList.Contains(entityID) && !navList.Keys.Contains(entityID))
                        {
                            if (selectedEntityIDList.Contains(endid))
                            {
                                bothEndsNavList.Add(entityID);
                            }
                            navList.Add(entityID, true);
                        }

                        if (selectedEntityIDList.Contains(endid) && !selectedEntityIDList.Contains(entityID) && !navList.Keys.Contains(entityID))
                        {
                            navList.Add(entityID, false);
                        }
                    }
                }
            }

            // The entities are memorized after the bounds checks and before anything moves, and
            // only when the caller asks for undo.
            if (canUndo)
            {
                History<EntityCollection>.Memorize(entities);
            }

            // Selected entities, including selected connectors, move whole; unselected connectors
            // only have their attached end points shifted in the loop below.
            foreach (IEntity entityinList in this.selectedEntities)
            {
                entityinList.Move(x, y);
            }

            bool isFirst;

            foreach (IEntity entityinList in this.Entities)
            {
                if (entityinList.CsEtityType != EntityType.CS_ENTITY_NON_PROCESS)
                {
                    entityID = ((CsFlowEntity)entityinList).ActivityItemInfo.ID;
                    if (navList.Count > 0)
                    {
                        if (navList.Keys.Contains(entityID))
                        {
                            isFirst = navList[entityID];
                            if (isFirst)
                            {
                                ((CsNavigation)entityinList).MoveFirstPoint(x, y);
                                if (bothEndsNavList.Contains(entityID))
                                {
                                    ((CsNavigation)entityinList).MoveEndPoint(x, y);
                                }
                            }
                            else
                            {
                                ((CsNavigation)entityinList).MoveEndPoint(x, y);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An entity larger than the canvas in either dimension is dropped without being added; any
        /// other entity is shifted inside the canvas before it is stored.
        /// </summary>
        public override void Add(IEntity entity)
        {
            if ((entity.Width > CanvasSize.Width) || (entity.Height > CanvasSize.Height))
            {
                return;
            }
            // Not move negative position, instead put in the edge
            if (entity.X < 0f)
            {
                // Example: X -12 gives Move(12, 0); a Right of 830 on an 800-wide canvas then
                // gives Move(-30, 0).
                entity.Move(-entity.X, 0f);
            }
            if (entity.Y < 0f)
            {
                entity.Move(0f, -entity.Y);
            }
            if (entity.Right > CanvasSize.Width)
            {
                entity.Move(CanvasSize.Width - entity.Right, 0f);
            }
            if (entity.Bottom > CanvasSize.Height)
            {
                entity.Move(0f, CanvasSize.Height - entity.Bottom);
            }

            // Each process entity gets a fresh ID from Helper.CreateId, which replaces any ID it
            // carried. If no ID comes back, the entity is not added and no history is recorded.
            if (entity.CsEtityType != EntityType.CS_ENTITY_NON_PROCESS)
            {
                //Create element ID for those entity that has not element ID info.
                string id = Helper.CreateId();
                if (id != null && id != "")
                {
                    ((CsFlowEntity)entity).ActivityItemInfo.ID = id;
                }
                else
                {
                    return;
                }
            }

            this.entities.Add(entity);
            // History is memorized after the add, whereas RemoveSelectedEntities memorizes before
            // it changes the list.
            History<EntityCollection>.Memorize(this.entities);
        }

        /// <summary>
        /// Replaces the current selection with every process entity, connectors included.
        /// </summary>
        public void SelAllProcEntities()
        {
            selectedEntities.Clear();
            foreach (IEntity entity in this.entities)
            {
                if (entity.CsEtityType != EntityType.CS_ENTITY_NON_PROCESS)
                {
                    selectedEntities.Add(entity);
                }
            }
        }

        /// <summary>
        /// Replaces the current selection with every non-process entity.
        /// </summary>
        public void SelAllNonProcEntities()
        {
            selectedEntities.Clear();
            foreach (IEntity entity in this.entities)
            {
                if (entity.CsEtityType == EntityType.CS_ENTITY_NON_PROCESS)
                {
                    selectedEntities.Add(entity);
                }
            }
        }
        /// <summary>
        /// Returns the bounds of the process entity whose activity ID equals ID, or
        /// RectangleF.Empty when none matches. The loop does not stop at a match, so with duplicate
        /// IDs the last match in entity order wins.
        /// </summary>
        private System.Drawing.RectangleF GetNavRectBound(string ID)
        {
            RectangleF retVal = RectangleF.Empty;
            ActivityItem activityItemInfo;
            // The typed foreach casts every entry to CsEntity, so an entity that does not derive
            // from it throws InvalidCastException.
            foreach (CsEntity entity in this.entities)
            {
                if (entity.CsEtityType != EntityType.CS_ENTITY_NON_PROCESS)
                {
                    //Test if the two activity instances have same activity info. 
                    //If so, make the second validation action on the activity instance's ID.
                    activityItemInfo = ((CsFlowEntity)entity).ActivityItemInfo;
                    if (activityItemInfo.ID == ID)
                    {
                        retVal = entity.BoundRectangle;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns true when no connector is selected. Otherwise startAct and endAct accumulate
        /// over all selected connectors, so the result is true when some connector's start activity
        /// and some connector's end activity are selected, not necessarily on the same connector.
        /// Example: A, B and A→B gives true; A and A→B alone gives false.
        /// </summary>
        private bool IsNavContainerEntity()
        {
            bool startAct = false;
            bool endAct = false;
            bool isFound = false;
            foreach (CsEntity entity in selectedEntities)
            {
                if (entity.CsEtityType == EntityType.CS_ENTITY_NAVIGATION)
                {
                    isFound = true;
                    break;
                }
            }
            if (isFound)
            {
                string nStartID;
                string nEndID;
                foreach (CsEntity entity in selectedEntities)
                {
                    if (entity.CsEtityType == EntityType.CS_ENTITY_NAVIGATION)
                    {
                        nStartID = ((CsNavigation)entity).StartActivityID;
                        nEndID = ((CsNavigation)entity).EndActivityID;

                        foreach (CsEntity ientity in selectedEntities)
                        {
                            if (ientity.CsEtityType != EntityType.CS_ENTITY_NAVIGATION && ientity.CsEtityType != EntityType.CS_ENTITY_NON_PROCESS)
                            {
                                if (((CsFlowEntity)ientity).ActivityItemInfo.ID == nStartID)
                                {
                                    startAct = true;
                                }
                                if (((CsFlowEntity)ientity).ActivityItemInfo.ID == nEndID)
                                {
                                    endAct = true;
                                }
                            }
                        }
                    }
                }

                if (startAct)
                {
                    if (endAct)
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        #endregion
        #endregion

    }
}
