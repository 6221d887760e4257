/*
 * Declares two serializable short-backed enums: ArrowType, whose four direction names share values
 * with their aliases, and RectEntityType for rectangle-like shape kinds, with unknow as zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Entities;

namespace norviNia.EProcess.Framework.Entities
{
    [Serializable]
    public enum ArrowType : short { ArrowUp, ArrowDown, ArrowLeft, ArrowRight,
        // the names the process editor (norviNia.EProcess.Editor) uses
        UpArrow = ArrowUp, DownArrow = ArrowDown, LeftArrow = ArrowLeft, RightArrow = ArrowRight }

    [Serializable]
    public enum RectEntityType : short
    {
        unknow,
        Rectangle,
        Ellipse,
        Square,
        Round,
        SinLine,
        DownSinLine
    }
}
