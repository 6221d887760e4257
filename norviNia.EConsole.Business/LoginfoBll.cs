using norviNia.EConsole.Entity;
using norviNia.Web.DALFactory;
using norviNia.Web.DataEntity;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 控制台的登录日志
    /// </summary>
    public partial class LoginfoBll
    {
        /// <summary>增加登录日志，返回日志OID（失败为-1）</summary>
        public object Add(LoginfoData model)
        {
            // Fields are copied one by one; a field not listed here never reaches AddLoginLog,
            // whose result is returned unchanged.
            LoginInfoData data = new LoginInfoData();
            data.Userid = model.Userid;
            data.Logintime = model.Logintime;
            data.Success = model.Success;
            data.Ip = model.Ip;
            data.Loginlocation = model.Loginlocation;
            data.Usertag = model.Usertag;
            data.Reson = model.Reson;
            data.Serverip = model.Serverip;
            data.MemoInfo = model.MemoInfo;
            return LoginInfoDfactory.CreateInstance().AddLoginLog(data);
        }
    }
}
