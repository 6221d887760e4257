// Stand-in for the desktop shell (norviNia.Studio.Main.exe, another program, not in the repository): the shell
// signs the user in and creates a design module's main form. This example host only does what the modules need
// from it: `StudioHost.exe editor <server url> [user id [user name]]` creates the process editor's MainForm with
// the server's URL and an empty key/value table (no licence values) and runs it; `StudioHost.exe designer <server url>
// [user oid [site url]]` creates the form designer's MainForm with the server's URL and the shell's values it reads
// (userOID, webRootFullUrl, webFSRootFullUrl; no licence values) and runs it. The module callback answers
// "getecosconfig" from this program's appSettings and "checklocked" with false.
using System;
using System.Collections;
using System.Configuration;
using System.Windows.Forms;

namespace norviNia.Studio.Host
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "designer")
            {
                string site = args.Length > 3 ? args[3] : "http://127.0.0.1:8080/";
                Hashtable kps = new Hashtable();
                kps["userOID"] = args.Length > 2 ? args[2] : "10000";
                kps["webRootFullUrl"] = site;
                kps["webFSRootFullUrl"] = site.TrimEnd('/') + "/files";
                Application.Run(new norviNia.EForm.Designer.MainForm(args[1], kps, CallBack));
                return 0;
            }
            if (args.Length < 2 || args[0] != "editor")
            {
                Console.Error.WriteLine("usage: StudioHost.exe editor <server url> [user id [user name]] | designer <server url> [user oid [site url]]");
                return 1;
            }
            string userId = args.Length > 2 ? args[2] : "admin";
            string userName = args.Length > 3 ? args[3] : userId;
            Application.EnableVisualStyles();
            Application.Run(new norviNia.EProcess.Editor.MainForm(userId, userName, args[1], new Hashtable(), CallBack));
            return 0;
        }

        private static object CallBack(object sender, object e, string cmd, params object[] args)
        {
            switch (cmd)
            {
                case "getecosconfig":
                    return ConfigurationManager.AppSettings[(string)args[0]];
                case "checklocked":
                    return false;
            }
            return null;
        }
    }
}
