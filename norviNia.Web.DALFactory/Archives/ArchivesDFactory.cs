/*
 * Each static CreateInstance call returns a new OracleDAL ArchivesDal typed as IArchives.
 */
using norviNia.Web.IDAL.Archives;

namespace norviNia.Web.DALFactory.Archives
{
    public class ArchivesDFactory
    {
        public static IArchives CreateInstance()
        {
            return new norviNia.Web.OracleDAL.Archives.ArchivesDal();
        }
    }
}
