using norviNia.Core.Debug;
using norviNia.Core.Engine;
using norviNia.Core.Security;
using norviNia.Core.Utility;
using norviNia.Db;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.DataEntity;
using norviNia.Web.Business.Major;
using norviNia.Web.Business.Major.Fwt;
using norviNia.Web.Business.Assist;

public partial class CurWork_WorkFormReName : BasePageV3
{
}
