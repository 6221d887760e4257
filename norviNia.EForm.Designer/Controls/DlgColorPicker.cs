/*
 * Holds a list of colors that is typed as System.Drawing.Color. Each member passes through to the
 * list kept by CollectionBase and casts on read. SystemColorCollection builds one of these lists
 * from known colors when it is constructed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace norviNia.EForm.Designer.Controls
{
    public class ColorCollection : System.Collections.CollectionBase
    {
        public System.Drawing.Color this[int index]
        {
            get
            {
                // The cast cannot fail for items added through this class's own methods, because
                // they only store Color values.
                return (System.Drawing.Color)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public void Add(System.Drawing.Color Value)
        {
            List.Add(Value);
        }

        public int IndexOf(System.Drawing.Color Value)
        {
            return List.IndexOf(Value);
        }

        public void Insert(int index, System.Drawing.Color Value)
        {
            List.Insert(index, Value);
        }

        public void Remove(System.Drawing.Color Value)
        {
            // CollectionBase throws ArgumentException when the value is not in the list.
            List.Remove(Value);
        }

        public bool Contains(System.Drawing.Color Value)
        {
            // Color equality also compares the color's name and kind, not just ARGB, so
            // Color.FromArgb(255, 0, 0) does not match Color.Red here.
            return List.Contains(Value);
        }
    }

    public class SystemColorCollection : ColorCollection
    {
        public SystemColorCollection()
        {
            // Adds KnownColor enum values 1 through 27 in order, so index 0 holds KnownColor 1.
            for (int i = 1; i <= 27; ++i)
            {
                this.Add(System.Drawing.Color.FromKnownColor((System.Drawing.KnownColor)i));
            }
        }
    }
}
