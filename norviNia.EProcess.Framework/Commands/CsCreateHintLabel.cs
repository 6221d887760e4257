/*
 * Places a hint label at the clicked point. Each left click moves commandStep from 0 to 1, adds a
 * new CsHintLabel at that point to the document, and resets the step to 0. The command therefore
 * never holds an entity between clicks, and any other button just clears the state.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using norviNia.EProcess.Framework.Entities;

namespace norviNia.EProcess.Framework.Commands
{
    /// <summary>
    /// CsCreateHintLabel 的摘要说明。
    /// </summary>
    public class CsCreateHintLabel : CsCommand
    {
        #region 成员

        private PointF pointText;
        #endregion

        #region 构造函数
        public CsCreateHintLabel(IDocument document)
            : base(document)
        {
            // The step starts at 0 so that the first left click takes the case 1 branch in
            // OnMouseDown.
            commandStep = 0;
            commandType = ECommandType.ctLabel;
        }
        #endregion
        #region 方法

        public override void EntityCancel(Graphics g)
        {
            entity = null;
            commandStep = 0;
        }

        public override void OnMouseDown(float x, float y, MouseButtons button)
        {
            if (button == MouseButtons.Left)
            {
                commandStep++;
                switch (this.commandStep)
                {
                    case 1:
                        pointText = new PointF(x, y);
                        document.Add(new CsHintLabel(pointText));
                        // The step goes back to 0 at once, so each left click creates its own
                        // label and a later click never reaches case 2.
                        commandStep = 0;
                        entity = null;
                        break;
                    case 2:
                        break;
                }

            }
            else
            {
                // Any other mouse button drops the in-progress entity and restarts the step count,
                // the same as EntityCancel.
                entity = null;
                commandStep = 0;
            }
        }
        public override void OnMouseMove(float x, float y)
        {

            // commandStep is 0 whenever this runs, so mouse movement has no effect here.
            switch (commandStep)
            {
                case 1:
                    break;
                case 2:
                    break;
            }
        }
        #endregion
    }
}
