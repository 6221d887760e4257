using System.Data;
using norviNia.Core.Meta;

namespace norviNia.Core.Engine.EAPI
{
    public partial class WorkListHandler
    {
        // The forms of a process's first activity (ENG_ACTIVITYFORM): one for each form of the process (ENG_PROCESSFORM), with the
        // HTML the form designer initialised (its definition when it has none).
        internal static void NewActivityForms(EngineSession s, long procOID, long actOID)
        {
            foreach (DataRow f in s.Query("select f.formdefoid, f.formtitle, coalesce(nullif(d.initializeddata, ''), d.definition) as content " +
                "from eng_processform f inner join eng_formdefinition d on f.formdefoid = d.oid where f.processoid = :p0 order by d.oid", procOID).Rows)
            {
                s.Execute("insert into eng_activityform (oid, activityoid, processoid, formdefoid, formtitle, content) values (:p0, :p1, :p2, :p3, :p4, :p5)",
                    s.NewOID("ENG_ACTIVITYFORM"), actOID, procOID, f["formdefoid"], f["formtitle"], f["content"]);
            }
        }

        // An activity entered from another takes over that activity's forms as they were left there.
        internal static void CopyActivityForms(EngineSession s, long fromActOID, long toActOID)
        {
            foreach (DataRow f in s.Query("select processoid, formdefoid, formtitle, content from eng_activityform " +
                "where activityoid = :p0 and removeassignoid is null order by oid", fromActOID).Rows)
            {
                s.Execute("insert into eng_activityform (oid, activityoid, processoid, formdefoid, formtitle, content) values (:p0, :p1, :p2, :p3, :p4, :p5)",
                    s.NewOID("ENG_ACTIVITYFORM"), toActOID, f["processoid"], f["formdefoid"], f["formtitle"], f["content"]);
            }
        }
    }
}
