/*
 * Fills the collection with every KnownColor value from 1 through 167, added in ascending enum
 * order.
 */
using System.ComponentModel;
using System.Drawing;

namespace norviNia.EForm.Designer.Controls
{
    public class AllColorCollection : ColorCollection
    {
        public AllColorCollection()
        {
            for (int i = 1; i <= 167; i++)
            {
                Add(Color.FromKnownColor((KnownColor)i));
            }
        }
    }
}
