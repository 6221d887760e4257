/*
 * Orders objects derived from CsEntity by one geometric measure chosen at construction, for
 * sorting APIs that take a non-generic IComparer. Compare casts both arguments, subtracts the
 * chosen measure and reduces the difference to -1, 0 or 1 through ToIntResult, which treats
 * differences under 0.001 in magnitude as equal.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace norviNia.EProcess.Framework
{
    public class EntityComparer : IComparer
    {
        /// <summary>
        /// Fixed for the comparer's lifetime, so every Compare call uses this measure.
        /// </summary>
        EntityComparisonItem item;
        public EntityComparer(EntityComparisonItem item)
        {
            this.item = item;
        }

        #region IComparer Members

        public int Compare(object x, object y)
        {
            Type baseType = typeof(CsEntity);
            // IsSubclassOf is strict, so an instance of exactly CsEntity is rejected, and a null
            // argument fails at GetType.
            if (x.GetType().IsSubclassOf(baseType) && y.GetType().IsSubclassOf(baseType))
            {
                CsEntity first = (CsEntity)x;
                CsEntity second = (CsEntity)y;
                switch (item)
                {
                    case EntityComparisonItem.Left:
                        return ToIntResult(first.Left - second.Left);
                    case EntityComparisonItem.Top:
                        return ToIntResult(first.Top - second.Top);
                    case EntityComparisonItem.Right:
                        return ToIntResult(first.Right - second.Right);
                    case EntityComparisonItem.Bottom:
                        return ToIntResult(first.Bottom - second.Bottom);
                    case EntityComparisonItem.Width:
                        return ToIntResult(first.Width - second.Width);
                    case EntityComparisonItem.Height:
                        return ToIntResult(first.Height - second.Height);
                    case EntityComparisonItem.Size:
                        // Compares areas: 2x3 against 1x5 gives 6 - 5 = 1, so the first sorts
                        // after.
                        return ToIntResult(first.Width * first.Height - second.Width * second.Height);
                    default:
                        throw new Exception("Unknown comparison item.");
                }
            }
            else
            {
                throw new Exception("Invalid argument.");
            }
        }

        private int ToIntResult(float f)
        {
            // A difference of 0.0004 returns 0, while 0.002 returns 1.
            if (f == 0 || (f > -0.001f && f < 0.001f))
            {
                return 0;
            }
            else
            {
                if (f > 0)
                    return 1;
                else
                    return -1;
            }
        }
        #endregion
    }
}
