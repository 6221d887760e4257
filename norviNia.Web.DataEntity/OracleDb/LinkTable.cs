using System.Collections.Generic;

namespace norviNia.Web.DataEntity.OracleDb
{
    /// <summary>
    /// The tables of the entity-relation model the work statistics read (views, db/95_workinfototal.sql): LERELATION the
    /// relations of users and departments, SPTASKLIST the work items, and the rows of view LEENTITY: USER the users' work
    /// items, DEPARTMENT the work items of each department's sub-departments, BODEPARTMENT the departments, MCSUSER the users.
    /// </summary>
    public enum LETable
    {
        USER,
        DEPARTMENT,
        BODEPARTMENT,
        MCSUSER,
        LERELATION,
        SPTASKLIST
    }

    /// <summary>
    /// A condition on a column of an LE table: the column PropertyName (a number at its end only tells two conditions on
    /// one column apart, as CREATEDATE1 and CREATEDATE), compared by Compare with PropertyValue. Whether the value is
    /// text (isString) needs no keeping: the value goes to the database as a parameter.
    /// </summary>
    public class ChildCollection
    {
        public ChildCollection(string propertyName, string propertyValue, bool isString)
            : this(propertyName, propertyValue, isString, "=")
        {
        }

        public ChildCollection(string propertyName, string propertyValue, bool isString, string compare)
        {
            PropertyName = propertyName;
            PropertyValue = propertyValue;
            Compare = compare;
        }

        public string PropertyName { get; private set; }

        public string PropertyValue { get; private set; }

        public string Compare { get; private set; }
    }

    /// <summary>The conditions a row of an LE table meets, all of them</summary>
    public class LinkTable : List<ChildCollection>
    {
    }
}
