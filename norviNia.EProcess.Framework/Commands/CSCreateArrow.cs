/*
 * Places arrow entities. Each left-button press adds a new arrow of the configured type to the
 * document at the pointer position, and any other button clears the entity. After every press the
 * step counter is back at zero, so each click is a complete one-step placement.
 */
using norviNia.EProcess.Framework.Entities;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace norviNia.EProcess.Framework.Commands
{
    public class CsCreateArrow : CsCommand
    {

        protected ArrowType metaType;

        public CsCreateArrow() : base() { }

        public CsCreateArrow(IDocument document, ArrowType metatype)
            : base(document)
        {

            commandStep = 0;
            commandType = ECommandType.ctUpArrow;
            metaType = metatype;

        }


        public override void EntityCancel(Graphics g)
        {
            commandStep = 0;
        }

        public override void OnMouseDown(float x, float y, MouseButtons button)
        {
            if (button == MouseButtons.Left)
            {
                commandStep++;
                document.Add(new CsArrow(new PointF(x, y), metaType));
                commandStep = 0;
            }
            else
            {
                entity = null;
                commandStep = 0;
            }
            
        }

        /// <summary>
        /// No preview is drawn while the pointer moves; the arrow appears only on a click.
        /// </summary>
        public override void OnMouseMove(float x, float y)
        {
            
        }

    }
}
