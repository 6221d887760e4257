using System;
using System.Web;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.Archives;

namespace ASP
{
    public class global_asax : System.Web.HttpApplication
    {
        private void Application_Start(object sender, EventArgs e)
        {
            // The handler is attached first so that the types used further down can already be
            // resolved through it.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            Application["ShowDetailedEngineErrorMsg"] = ConfigurationManager.AppSettings["ShowDetailedEngineErrorMsg"];
            Application["SaveFormDataToDB"] = ConfigurationManager.AppSettings["SaveFormDataToDB"];
            Application["UseMultiThreadWhenSaveFormData"] = ConfigurationManager.AppSettings["UseMultiThreadWhenSaveFormData"];

            // "0" is set before the check thread starts, so requests arriving meanwhile read a
            // defined value until the background check updates it.
            Application["SMSState"] = "0";
            try
            {
                CheckIsSMSEnabledInApplication waitCheck = new CheckIsSMSEnabledInApplication(Application, ConfigurationManager.AppSettings["ECOIM.RemotingURL"]);
                Thread doWaitThread = new Thread(new ThreadStart(waitCheck.Check));
                doWaitThread.Start();
            }
            catch
            { }

            new ArchivesBll();
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                string argsName = args.Name;

                if (argsName.IndexOf(",") > 0)
                    argsName = args.Name.Split(',')[0].Trim();

                Assembly[] currentAssemblies = AppDomain.CurrentDomain.GetAssemblies();
                for (int i = 0; i < currentAssemblies.Length; i++)
                {
                    Assembly assembly = currentAssemblies[i];
                    // The short name must match exactly, so a request for "Lib" does not accept an
                    // already loaded "Lib.Extra"; the first match in load order wins.
                    if (assembly.FullName.StartsWith(argsName + ","))
                    {
                        // The AR_ entry records how the name was resolved: "1" from an already
                        // loaded assembly, "2" from the bin folder.
                        Application["AR_" + argsName] = "1";
                        return assembly;
                    }
                }
                string assemblyFileName = string.Format("{0}\\bin\\{1}.dll", SysBizString.Instance.WebRootPhysicalPath, argsName);
                if (File.Exists(assemblyFileName))
                {
                    Application["AR_" + argsName] = "2";
                    return System.Reflection.Assembly.LoadFrom(assemblyFileName);
                }
            }
            catch
            { }

            // When nothing matches, or any step throws, null is returned, so the caller
            // receives a load failure.
            return null;
        }

        void Application_End(object sender, EventArgs e)
        {
            //  Code that runs on application shutdown

        }

        void Application_Error(object sender, EventArgs e)
        {
            // Code that runs when an unhandled error occurs

        }

        void Session_Start(object sender, EventArgs e)
        {
            // Code that runs when a new session is started
            NewAssistant.DealSession(base.Session, 0, 1);
        }


        void Session_End(object sender, EventArgs e)
        {
            // Code that runs when a session ends. 
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.
            NewAssistant.DealSession(base.Session, 1, 1);
        }
    }
}
