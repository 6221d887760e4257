/*
 * Supports install and uninstall steps for the ECOS client. UpdateECOSConfig writes server
 * addresses and default options into norviNia.Studio.Main.exe.config under the install path, then
 * overwrites matching appSettings with values from an optional copy file. DeleteRegistryValue
 * removes the per-user autostart entry. AbortECOS runs ECOSAbort.exe.
 * DeleteFilesCreatedAfterInstallation clears logs, temp files and working folders. The class holds
 * no fields, so the methods share no state and are independent of each other. Errors caught inside
 * their try blocks come back as a message string or false rather than as exceptions.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Configuration;
using System.Configuration.Install;
using System.Windows.Forms;
using Microsoft.Win32;
using norviNia.Utility;
using norviNia.Utility.Windows;

namespace ConfigECOS
{
    class Helper
    {
        #region 修改配置文件

        /// <summary>
        /// 修改配置文件
        /// <para>返回值是结果信息；如果成功，返回null</para>
        /// </summary>
        /// <param name="ecosPath">ECOS安装路径</param>
        /// <param name="serviceAddress">服务器IP地址或名字</param>
        /// <param name="webAddress">前端办公服务器IP地址或名字</param>
        /// <param name="consoleAddress">集成服务服务器IP地址或名字</param>
        /// <param name="virDirNameNorvinia">协作办公系统虚拟目录的名字</param>
        /// <param name="virDirNameConsole">集成服务平台虚拟目录的名字</param>
        /// <param name="autoIP">true表示自动检测和建立IP地址连接，false表示按给出的IP地址建立连接</param>
        /// <param name="copyFile">要从中复制配置的配置文件名</param>
        internal string UpdateECOSConfig(string ecosPath, string serviceAddress, string webAddress, string consoleAddress
            , string virDirNameNorvinia, string virDirNameConsole, bool autoIP, string copyFile)
        {
            // A trailing backslash lets file names be appended directly. This line sits outside
            // the try, so a null ecosPath throws to the caller instead of returning a message.
            if (!ecosPath.EndsWith("\\")) ecosPath += "\\";
            try
            {
                string path = ecosPath + "norviNia.Studio.Main.exe.config";
                // The keys are appSettings keys and the values mix strings and ints. Hashtable.Add
                // throws on a duplicate key, so each key may appear only once here.
                Hashtable ht = new Hashtable();
                ht.Add("WebSiteUrlScheme", "http");
                ht.Add("ECOSrv.ServerIP", serviceAddress);
                ht.Add("ECOWeb.ServerIP", webAddress);
                ht.Add("ECOConsole.ServerIP", consoleAddress);
                ht.Add("ECOWeb.RootName", virDirNameNorvinia);
                ht.Add("ECOConsole.RootName", virDirNameConsole);
                // The flag is stored as a number: autoIP true becomes 1 and false becomes 0.
                ht.Add("ECOS.AutoAddress", autoIP ? 1 : 0);
                ht.Add("ECOS.AutoAddressURL", "");
                ht.Add("ECOS.PlaySound", 1);
                ht.Add("ECOS.QuickStart", 0);
                ht.Add("ECOIM.AutoPopupMsg", 1);
                ht.Add("ECOIM.MsgShowTime", 10);
                // The defaults are written first, so the copy step below can override any of them
                // with values from copyFile.
                norviNia.Utility.BaseHelper.SaveAppSettingsInConfigFile(ecosPath + "\\norviNia.Studio.Main.exe.config", ht, true);

                // copyMsg stays null when copyFile is empty or missing, and then no popup is
                // shown.
                string copyMsg = null;
                try
                {
                    if (!string.IsNullOrEmpty(copyFile) && File.Exists(copyFile))
                    {
                        ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                        fileMap.ExeConfigFilename = path;
                        // Mapping each file through ExeConfigurationFileMap opens an arbitrary
                        // path as an exe config, rather than the running application's own config.
                        Configuration aimConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                        ExeConfigurationFileMap fileMapCopy = new ExeConfigurationFileMap();
                        fileMapCopy.ExeConfigFilename = copyFile;
                        Configuration copyConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMapCopy, ConfigurationUserLevel.None);

                        int count = 0;
                        // Only keys that already exist in the target are overwritten, and no new
                        // keys are added. "ecos.code" is skipped, compared after lowercasing and
                        // trimming. Example: the copy file has A, B and ECOS.Code, and the target
                        // has A and ECOS.Code; only A is copied, so count is 1.
                        foreach (string key in copyConfig.AppSettings.Settings.AllKeys)
                        {
                            if (key.ToLower().Trim() != "ecos.code" && aimConfig.AppSettings.Settings[key] != null)
                            {
                                aimConfig.AppSettings.Settings[key].Value = copyConfig.AppSettings.Settings[key].Value;
                                count += 1;
                            }
                        }
                        // Nothing is written back if an exception occurs before this point, and
                        // the catch below reports it.
                        aimConfig.Save();

                        copyMsg = string.Format("在安装启动目录下找到了一个配置文件，\r\n并已复制其中的{0}项配置。", count);
                    }
                }
                catch (Exception e)
                {
                    // A failed copy is only shown to the user. The method still returns null,
                    // because the defaults were already saved.
                    copyMsg = string.Format("在安装启动目录下找到了一个配置文件，但无法复制其中配置。\r\n详细信息：\r\n{0}", e.Message);
                }
                if (copyMsg != null)
                {
                    // The custom MessageForm is tried first. If it throws, the standard MessageBox
                    // shows the same text.
                    try
                    {
                        MessageForm.PopupTopMost("norviNia Studio 安装", null, copyMsg, MessageFormButtons.Ok, MessageFormIcon.Information);
                    }
                    catch
                    {
                        MessageBox.Show(copyMsg, "norviNia Studio 安装", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the copy step, such as writing the defaults, come back as the
                // exception text. A null return means success.
                return ex.Message;
            }

            return null;
        }

        #endregion

        #region 删除登记表

        /// <summary>
        /// 删除登记表中相关数据
        /// <para>返回执行结果（true表示成功；false表示失败）</para>
        /// </summary>
        internal bool DeleteRegistryValue()
        {
            // Deletes the "ECOS" value under HKCU's Run key, which lists per-user programs started
            // at logon. The result is success only when BaseHelper returns null. The key handle is
            // closed in either case.
            RegistryKey key = Registry.CurrentUser;
            string msg = BaseHelper.DeleteRegSubKeyVal(key, "Software\\Microsoft\\Windows\\CurrentVersion\\Run", "ECOS");
            key.Close();
            return msg == null;
        }

        #endregion

        #region 中止相关命令

        /// <summary>
        /// 中止相关命令
        /// <para>返回执行结果（true表示成功；false表示失败）</para>
        /// </summary>
        /// <param name="ecosPath">ECOS安装路径</param>
        internal bool AbortECOS(string ecosPath)
        {
            // The Process is created before the try so that the finally block can always close it.
            Process p = new Process();
            try
            {
                if (!ecosPath.EndsWith("\\")) ecosPath += "\\";
                string filename = ecosPath + "ECOSAbort.exe";
                // A missing ECOSAbort.exe counts as failure.
                if (!File.Exists(filename)) return false;

                p.StartInfo.FileName = filename;
                p.StartInfo.Arguments = "all quiet";
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Start();
                // The wait is at most 3 seconds. If the process is still running, the method falls
                // through to false without killing it. Exit code 0 is treated as success.
                p.WaitForExit(3000);
                if (p.HasExited) return p.ExitCode == 0;
            }
            catch { }
            finally
            {
                try { if (p != null) p.Close(); }
                catch { }
            }
            return false;
        }

        #endregion

        #region 删除安装后创建的文件

        /// <summary>
        /// 删除安装后创建的文件（如日志等）
        /// <para>返回执行结果（null或空表示成功）</para>
        /// </summary>
        /// <param name="ecosPath">ECOS安装路径</param>
        internal string DeleteFilesCreatedAfterInstallation(string ecosPath)
        {
            DirectoryInfo dirEcos = null;
            try
            {
                if (!ecosPath.EndsWith("\\")) ecosPath += "\\";
                dirEcos = new DirectoryInfo(ecosPath);
                // A missing install directory is reported as a message, not thrown.
                if (!dirEcos.Exists) return "目录 " + ecosPath + " 不存在。";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            string msg = null;
            string msgOne = null;
            // GetFiles with a pattern searches only the top-level install directory, not its
            // subfolders.
            string[] filePatterns = { "*.txt", "*.tmp", "*.log", "*.xml" };
            // These subfolders are deleted recursively with all their contents.
            string[] dirNames = { "update", "Modules", "dlglogs" };
            foreach (string pattern in filePatterns)
            {
                FileInfo[] files = null;
                try
                {
                    files = dirEcos.GetFiles(pattern);
                }
                catch (Exception ex)
                {
                    // Each error becomes one line, joined with CRLF, and processing continues with
                    // the next pattern or file.
                    msgOne = string.Format("GetFiles({0}):\r\n  {1}", pattern, ex.Message);
                    if (msg == null)
                        msg = msgOne;
                    else
                        msg += "\r\n" + msgOne;
                }
                // files is null here when GetFiles failed for this pattern.
                if (files != null)
                {
                    foreach (FileInfo file in files)
                    {
                        try
                        {
                            file.Delete();
                        }
                        catch (Exception ex)
                        {
                            msgOne = string.Format("删除文件({0}):\r\n  {1}", file.Name, ex.Message);
                            if (msg == null)
                                msg = msgOne;
                            else
                                msg += "\r\n" + msgOne;
                        }
                    }
                }
            }
            foreach (string dirName in dirNames)
            {
                try
                {
                    DirectoryInfo dir = new DirectoryInfo(ecosPath + dirName);
                    if (dir.Exists)
                    {
                        dir.Delete(true);
                    }
                }
                catch (Exception ex)
                {
                    msgOne = string.Format("删除目录({0}):\r\n  {1}", dirName, ex.Message);
                    if (msg == null)
                        msg = msgOne;
                    else
                        msg += "\r\n" + msgOne;
                }
            }
            // The message is cut to 256 characters. Example: errors totalling 300 characters keep
            // only the first 256, so the last one may end mid-text.
            if (msg != null && msg.Length > 256) msg = msg.Substring(0, 256);
            return msg;
        }

        #endregion
    }
}
