using System.Configuration;
using System.Data;
using norviNia.Core.Database;
using norviNia.EConsole.Business;

namespace norviNiaoration2.eConfiguration.AttendanceMana
{
    /// <summary>The base of the module's pages (WorkMonitoring/MonitorMainForBasicLeader.aspx): the site's page with the signed-in user</summary>
    public class PageBase : BasePage
    {
        protected SignedInUser CurrentUser
        {
            get { return new SignedInUser(); }
        }
    }

    /// <summary>The signed-in user as the module's pages see him</summary>
    public class SignedInUser
    {
        public readonly UserOfPage User = new UserOfPage();

        public readonly DataScopes RoleScopeOfData = new DataScopes();
    }

    public class UserOfPage
    {
        public readonly long DepartmentID = NewAssistant.CurrentUserDeptOID;
    }

    /// <summary>
    /// The user's scope of data in each of the module's functions: it is confined to his department, but for the system
    /// administrator, whose confinement is denied in every function
    /// </summary>
    public class DataScopes
    {
        public DataScope this[int function]
        {
            get
            {
                DataScope scope = new DataScope();
                scope.IsDeny = NewAssistant.CurrentUserOID == ConstBll.GetSysAdminOid();
                return scope;
            }
        }
    }

    public class DataScope
    {
        public bool IsDeny;
    }
}

namespace norviNiaoration2.Common
{
    public static class SysConfig
    {
        /// <summary>The site's database (connection string MDConnection)</summary>
        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["MDConnection"].ConnectionString; }
        }
    }
}

namespace norviNiaoration2.Functions
{
    public static class SqlHelper
    {
        /// <summary>The rows the SQL text reads on the database of the connection string</summary>
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
        {
            return new DatabaseHelper(connectionString).ExecuteDataSet(commandText);
        }
    }
}
