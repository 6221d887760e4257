using System.Web;
using norviNia.InstanceMessage.Sender;

namespace norviNia.Web.Common.SysBizInfo
{
    /// <summary>
    /// Asks the instant-message server whether it sends text messages and keeps the answer in the
    /// application value SMSState ("1" yes, "0" no). Started on its own thread at application start;
    /// an unset, unreachable or failing server leaves "0".
    /// </summary>
    public class CheckIsSMSEnabledInApplication
    {
        private readonly HttpApplicationState _application;
        private readonly string _imServerURL;

        public CheckIsSMSEnabledInApplication(HttpApplicationState application, string imServerURL)
        {
            _application = application;
            _imServerURL = imServerURL;
        }

        public void Check()
        {
            bool enabled = new MsgSender().IsSMSEnabled(_imServerURL);
            _application.Lock();
            try
            {
                _application["SMSState"] = enabled ? "1" : "0";
            }
            finally
            {
                _application.UnLock();
            }
        }
    }
}
