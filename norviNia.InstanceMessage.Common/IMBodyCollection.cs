/*
 * A typed list of IMBody objects built on CollectionBase, whose inner List holds the items; Add,
 * Insert, Remove, Contains and IndexOf hand straight to it. The indexer does its own bounds check
 * and throws IndexOutOfRangeException. Two static factories build a collection by making one
 * IMBody per reader or table row and letting it fill itself from that row.
 */
namespace norviNia.InstanceMessage.Common
{
    #region using declarations
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.Common;
    #endregion

    /// <summary>
    /// Auto Generated Collection Class for IMBody
    /// </summary>
    [Serializable()]
    public class IMBodyCollection : CollectionBase
    {
        #region Constructor

        public IMBodyCollection()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the position the item was stored at, as reported by List.Add.
        /// </summary>
        public Int32 Add(IMBody body)
        {
            return List.Add(body);
        }

        public void Insert(Int32 index, IMBody body)
        {
            List.Insert(index, body);
        }

        public void Remove(IMBody body)
        {
            List.Remove(body);
        }

        public bool Contains(IMBody body)
        {
            return List.Contains(body);
        }

        public Int32 IndexOf(IMBody body)
        {
            return List.IndexOf(body);
        }

        public IMBody this[Int32 index]
        {
            get
            {
                // Valid indexes run from 0 to Count - 1, so with three items index 3 or -1 throws
                // here with this message rather than reaching the inner list.
                if ((index >= 0) && (index < this.Count))
                {
                    return (IMBody)List[index];
                }
                else
                {
                    throw (new IndexOutOfRangeException("Index is outside the bounds of the IMBodyCollection."));
                }
            }
            set
            {
                // The setter keeps the same bounds, so it only replaces an existing item and never
                // appends at Count.
                if ((index >= 0) && (index < this.Count))
                {
                    List[index] = value;
                }
                else
                {
                    throw (new IndexOutOfRangeException("Index is outside the bounds of the IMBodyCollection."));
                }
            }
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Static method that returns an IMBodyCollection by filling it with values from a database.
        /// </summary>
        /// <param name="dr">DataReader containing values to fill the IMBody with</param>
        /// <returns>Fully loaded instance of an IMBodyCollection from a DataReader</returns>
        public static IMBodyCollection FromDataReader(DbDataReader dr)
        {
            IMBodyCollection collection = new IMBodyCollection();
            // Consumes every remaining row until Read returns false, keeping row order; an empty
            // reader yields an empty collection, and the reader is left open.
            while (dr.Read())
            {
                // A new IMBody per row keeps each entry a separate object.
                IMBody _IMBody = new IMBody();
                _IMBody.ReadDataFromDataReader(dr);
                collection.Add(_IMBody);
            }
            return collection;
        }
        public static IMBodyCollection FromDataTable(DataTable dt)
        {
            IMBodyCollection collection = new IMBodyCollection();
            // Rows are added in table order; a table with no rows gives an empty collection.
            foreach (DataRow row in dt.Rows)
            {
                IMBody _IMBody = new IMBody();
                _IMBody.ReadDataFromDataRow(row);
                collection.Add(_IMBody);
            }
            return collection;
        }
        #endregion
    }
}
