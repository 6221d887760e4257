using norviNia.Core.Database;

namespace norviNia.EConsole.Common
{
    /// <summary>
    /// 业务数据表的内置字段（建表时加在用户定义的字段旁）
    /// </summary>
    public partial class Utility
    {
        /// <summary>业务表（BIZ_）的内置主键字段：ID, PROCESSOID, FORMTITLE</summary>
        public static string getBuildInFieldsDDLBiz(norviNiaDatabaseType dbType)
        {
            // Only Oracle gets VARCHAR2/NUMBER. Every other database type gets the varchar/bigint
            // form.
            if (dbType == norviNiaDatabaseType.Oracle)
            {
                return "ID VARCHAR2(50) not null, PROCESSOID NUMBER(19) not null, FORMTITLE VARCHAR2(255) not null";
            }
            return "ID varchar(50) not null, PROCESSOID bigint not null, FORMTITLE varchar(255) not null";
        }

        /// <summary>数据管理表（XBIZ_）的内置字段：创建、最后修改、委托人、流程、岗位部门与状态</summary>
        public static string getBuildInFieldsDDLXBiz(norviNiaDatabaseType dbType)
        {
            // {0} is the OID type and {1} the time type. Unlike the BIZ_ fields, none of these is
            // not null. The text has no leading or trailing comma.
            string n = dbType == norviNiaDatabaseType.Oracle ? "NUMBER(19)" : "bigint";
            string d = dbType == norviNiaDatabaseType.Oracle ? "DATE" : "timestamp";
            return string.Format("CREATOROID {0}, CREATORASSIGNOID {0}, CREATETIME {1}, LASTUPDUSEROID {0}, LASTUPDASSIGNOID {0}, LASTUPDTIME {1}, " +
                "CONSIGNEROID {0}, PROCOID {0}, POSTDEPTOID {0}, STATE {0}", n, d);
        }
    }
}
