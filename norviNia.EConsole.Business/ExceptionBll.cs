using norviNia.EConsole.Entity;
using norviNia.Web.DALFactory;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 控制台的异常日志
    /// </summary>
    public class ExceptionBll
    {
        /// <summary>写入异常日志，返回影响行数（失败为-1）</summary>
        public int Add(ExceptionData model)
        {
            // Converts into the Web layer's ExceptionData field by field. Fields added on either
            // side are not carried over unless mapped here.
            norviNia.Web.DataEntity.ExceptionData data = new norviNia.Web.DataEntity.ExceptionData();
            data.Useroid = model.Useroid;
            data.Userip = model.Userip;
            data.Pageurl = model.Pageurl;
            data.Extype = model.Extype;
            data.Message = model.Message;
            return ExceptionLogDFactory.CreateInstance().AddExceptionLog(data);
        }
    }
}
