/*
 * Installer class that configures the product during setup and cleans up on removal. Install reads
 * the path and three address parameters from the install context and normalizes the addresses
 * through BaseHelper.FormulizeAllAddresses2. It passes them, with an optional setup-side config
 * path, to Helper.UpdateECOSConfig, and registers the firewall helper only when that call
 * succeeds. On failure it runs firewall removal, shows an error and throws InstallException.
 * Uninstall runs firewall removal and then the Helper cleanup calls, and does nothing beyond the
 * base call when no path was given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using System.Configuration.Install;
using System.Diagnostics;
using System.Collections;
using norviNia.Utility;
using norviNia.Utility.Windows;
using System.Configuration;

namespace ConfigECOS
{
    /// <summary>
    /// RunInstaller(true) lets installer tools discover this class and run it as a custom action.
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class ECOSInstaller : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components;

        public ECOSInstaller()
        {
            InitializeComponent();
        }
        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);

            // path is required and its absence aborts the install, while the address parameters
            // may be missing and end up null.
            string path = this.Context.Parameters["path"];
            if (path == null || path.Trim() == "")
            {
                trypoperrormsg("未能取得安装路径。", "ECOS 安装");
                throw new InstallException("未能取得安装路径。");
            }
            path = path.Trim();
            string ip = Context.Parameters["serviceip"];
            if (ip != null)
            {
                ip = ip.Trim();
            }
            string norviniaIp = Context.Parameters["norviniaip"];
            if (norviniaIp != null)
            {
                norviniaIp = norviniaIp.Trim();
            }
            string consoleIp = Context.Parameters["consoleip"];
            if (consoleIp != null)
            {
                consoleIp = consoleIp.Trim();
            }

            string virDirNorvinia;
            string virDirConsole;
            // After this call each address is either normalized or null, and the out names hold
            // any path part that followed a host.
            BaseHelper.FormulizeAllAddresses2(ref ip, ref norviniaIp, ref consoleIp, out virDirNorvinia, out virDirConsole);

            string err;
            Helper helper = new Helper();
            bool instSoftfx = false;
            // instSoftfx becomes true when any address was missing or failed normalization; it is
            // passed to UpdateECOSConfig unchanged.
            if (string.IsNullOrEmpty(ip) || string.IsNullOrEmpty(norviniaIp) || string.IsNullOrEmpty(consoleIp))
            {
                instSoftfx = true;
            }
            // setupdir is set only when a running setup.exe can be found. Example: "D:\pkg"
            // becomes "D:\pkg\norviNia.Studio.Main.exe.config". Otherwise it stays null.
            string setupdir = this.GetSetupDirWhenLaunchBySetupexe(Context.Parameters["productname"]);
            if (!string.IsNullOrEmpty(setupdir))
            {
                setupdir = string.Format("{0}\\norviNia.Studio.Main.exe.config", setupdir);
            }
            err = helper.UpdateECOSConfig(path, ip,norviniaIp,consoleIp, virDirNorvinia, virDirConsole, instSoftfx, setupdir);
            // A non-null return is treated as error text. removeFirewall runs before the message
            // and before the InstallException that aborts the install.
            if (err != null)
            {
                removeFirewall(path);
                trypoperrormsg(string.Format("更新配置文件失败，详细信息：\r\n{0}", err), "ECOS 安装");
                throw new InstallException(string.Format("更新配置文件失败，详细信息：\r\n{0}", err));
            }

            // Runs only after the config update succeeded, and its errors are swallowed, so they
            // never fail the install.
            this.setupFirewall(path);
        }
        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            // With no path, uninstall ends after the base call and skips every cleanup step below.
            base.Uninstall(savedState);
            string path = Context.Parameters["path"];
            if (path == null || path.Trim() == "")
            {
                return;
            }
            path = path.Trim();

            // Order: firewall removal, then the registry value, then AbortECOS, then deletion of
            // files created after installation.
            removeFirewall(path);

            Helper helper = new Helper();
            helper.DeleteRegistryValue();
            helper.AbortECOS(path);
            helper.DeleteFilesCreatedAfterInstallation(path);
        }
        /// <summary>
        /// Looks for a running process named "setup" (any letter case) whose main window title
        /// equals productName exactly. It returns that process's folder without a trailing
        /// backslash.
        /// </summary>
        private string GetSetupDirWhenLaunchBySetupexe(string productName)
        {
            if (string.IsNullOrEmpty(productName))
            {
                return null;
            }
            // Any exception, such as access being denied to another process's MainModule, ends the
            // whole search and yields null instead of trying the remaining processes.
            try
            {
                Process[] pss = Process.GetProcesses();
                foreach (Process ps in pss)
                {
                    if (ps.ProcessName.ToLower() == "setup" && ps.MainWindowTitle == productName)
                    {
                        return new FileInfo(ps.MainModule.FileName).DirectoryName.TrimEnd('\\');
                    }
                }
            }
            catch
            {
            }
            return null;
        }
        private void trypoperrormsg(string err, string title)
        {
            // The popup is skipped when the OS major version is 5 or lower. If reading the version
            // throws, the popup is still attempted.
            bool supp = true;
            try
            {
                if (Environment.OSVersion.Version.Major <= 5)
                {
                    supp = false;
                }
            }
            catch
            {
            }
            if (supp)
            {
                // If MessageForm fails, a standard MessageBox shows the same text; an exception
                // from that fallback is not caught.
                try
                {
                    MessageForm.PopupTopMost(title, null, err, MessageFormButtons.Ok, MessageFormIcon.Error);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show(err,title, System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        private void setupFirewall(string path)
        {
            try
            {
                // ecofw.exe is expected in the install folder; if it is absent, firewall setup is
                // skipped silently.
                string fw = string.Format("{0}\\ecofw.exe", path.TrimEnd('\\'));
                if (!File.Exists(fw))
                {
                    return;
                }
                runfile(fw, "/i /c", true);
            }
            catch
            {
            }
        }
        private void removeFirewall(string path)
        {
            try
            {
                string fw = string.Format("{0}\\ecofw.exe", path.TrimEnd('\\'));
                if (!File.Exists(fw))
                {
                    return;
                }
                // The same lookup as setupFirewall, but run with "/u /c" instead of "/i /c"; all
                // errors are swallowed.
                runfile(fw, "/u /c", true);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Starts fn with its own folder as the working directory and, when wait is true, blocks
        /// until it exits. Every exception is swallowed, and the Process object is closed in
        /// finally.
        /// </summary>
        private void runfile(string fn, string args, bool wait)
        {
            Process ps = new Process();
            try
            {
                if (!File.Exists(fn))
                {
                    return;
                }
                ps.StartInfo.FileName = fn;
                if (!string.IsNullOrEmpty(args))
                {
                    ps.StartInfo.Arguments = " " + args;
                }
                ps.StartInfo.WorkingDirectory = new FileInfo(fn).DirectoryName;
                ps.Start();
                if (wait)
                {
                    ps.WaitForExit();
                }
            }
            catch
            {
            }
            finally
            {
                if (ps != null)
                {
                    ps.Close();
                }
            }
        }
        /// <summary>
        /// Disposes the designer container created in InitializeComponent, then the base installer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
