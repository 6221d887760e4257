using System;

namespace norviNia.Utility
{
    public partial class BaseHelper
    {
        public static void WebAlert(Exception ex)
        {
            WebAlert(ex.Message);
        }

        public static void WebClearResponseAndShowError(Exception ex)
        {
            WebClearResponseAndShowError(ex.Message);
        }

        /// <summary>shows msg once the page has loaded</summary>
        public static void WebAlertWhenDocReady(string msg)
        {
            RegisterStartupScript("alertready" + Guid.NewGuid().ToString("N"), string.Format(
                "(function(){{var f=function(){{alert('{0}');}};if(window.addEventListener){{window.addEventListener('load',f,false);}}else{{window.attachEvent('onload',f);}}}})();",
                WebGetJsAlertMsgString(msg, false)));
        }
    }
}
