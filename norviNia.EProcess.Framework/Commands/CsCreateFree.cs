using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Framework.Entities;

namespace norviNia.EProcess.Framework.Commands
{
    /// <summary>
    /// 画任意线：按下左键后移动鼠标的轨迹；再按左键加点，按右键结束。
    /// </summary>
    public class CsCreateFree : CsCommand
    {
        protected ArrayList alPoint = new ArrayList();

        public CsCreateFree(IDocument document) : base(document)
        {
            commandStep = 0;
            commandType = ECommandType.ctFree;
        }

        public override void EntityCancel(Graphics g)
        {
            alPoint.Clear();
            commandStep = 0;
        }

        public override void OnMouseDown(float x, float y, MouseButtons button)
        {
            // A left click adds a point and advances the step. The first left click also starts
            // the recording of mouse moves.
            if (button == MouseButtons.Left)
            {
                commandStep++;
                alPoint.Add(new PointF(x, y));
                return;
            }
            // Any other button ends the line. A single point makes no line and is dropped. The
            // list is copied because it is cleared right after.
            if (alPoint.Count > 1)
            {
                document.Add(new CsFree(new ArrayList(alPoint)));
            }
            alPoint.Clear();
            entity = null;
            commandStep = 0;
        }

        public override void OnMouseMove(float x, float y)
        {
            // Before the first left click, moves are ignored. After it, every move adds a point,
            // and the preview is rebuilt from a copy.
            if (commandStep > 0)
            {
                alPoint.Add(new PointF(x, y));
                entity = new CsFree(new ArrayList(alPoint));
            }
        }
    }
}
