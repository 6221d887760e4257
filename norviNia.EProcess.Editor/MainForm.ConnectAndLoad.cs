/*
 * Connects the process editor form to a remote flow server over .NET Remoting, resolves the
 * signed-in user and reads editor settings from server configuration before the form is built. The
 * constructor runs Connect, looks up the user, parses the custom form tag settings and the
 * optional key/value table, then builds the grids and records a machine IP. MainForm_Load then
 * reads more settings, binds the navigation tree and fills the department menu according to
 * whether the user is a super manager. A family of WMI helpers lists adapter IPs and MACs with
 * different filters, and GetFirstIP combines them with a loopback fallback. Smaller helpers hash a
 * file, collect used IDs from the open document and export resource images to disk.
 */
namespace norviNia.EProcess.Editor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO;
    using System.Management;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using norviNia.EProcess.Framework;
    using norviNia.EProcess.Framework.Controls;
    using norviNia.EProcess.Framework.Utilities;
    using norviNia.EProcess.Core;
    using norviNia.EProcess.Core.Base;
    using norviNia.EProcess.Core.WfActivityModel;
    using norviNia.EProcess.Core.WfProcessModel;
    using norviNia.EProcess.ServerMeta;
    using norviNia.EForm.Handler;
    using Microsoft.Win32;
    using System.Security;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Http;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.Data;
    using System.Collections.Generic;
    using norviNia.Studio.ModuleMeta;
    

    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 复制对象集合
        /// </summary>
        private EntityCollection _copyingEntities = new EntityCollection();
        /// <summary>
        /// 是否画圆角矩形(否则画椭圆矩形)
        /// </summary>
        private bool _isRectangleNoEllipse = true;

        /// <summary>
        /// 浏览器表单下拉图标状态
        /// </summary>
        private Point _minFormScrollPos = Point.Empty;

        /// <summary>
        /// Starts true and changes only when the constructor finds the matching key in the kps
        /// table, so a missing key or a failed read leaves it true.
        /// </summary>
        private bool _isTrial = true;

        /// <summary>
        /// Both defaults are replaced in MainForm_Load: Int32.TryParse writes 0 when parsing fails,
        /// and the clamps that follow then apply, so these initial values do not survive a load
        /// that gets past its early return.
        /// </summary>
        private int _recursionSize = 100;
        private int _recursionSizeLarge = 100000;

        private Point _manuScrollPoint = Point.Empty;

        /// <summary>
        /// The remote connection and the user lookup must succeed before InitializeComponent runs;
        /// a failed lookup throws, so the form is never built for an unknown user.
        /// </summary>
        public MainForm(string userid, string userName, string url, Hashtable kps, ModuleCallBackHandler moduleCallBack)
        {
            try
            {
                // Connect catches its own errors, shows a message box and returns false, and that
                // result is not checked here, so a failed connection shows up through the
                // GetUserOID call on the next line.
                Connect(url, true);
                ProcessItemInfo.UserOid = ProcessItemInfo.IServer.GetUserOID(userid);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Int64.MinValue is the value GetUserOID returns when the user ID has no match; it is
            // turned into an exception so the caller cannot open the editor.
            if (ProcessItemInfo.UserOid == Int64.MinValue)
            {
                Exception ex = new Exception("流程编辑器:用户不存在。");

                throw ex;
            }

            this.moduleCallBack = moduleCallBack;

            // Both tag tables are shared through ProcessItemInfo, so they are cleared before
            // refilling to drop entries from an earlier editor instance.
            ProcessItemInfo.ProcFormCustomTags.Clear();
            ProcessItemInfo.ActFormCustomTags.Clear();

            // Appending "" turns a null configuration value into an empty string, so the Split and
            // the loop below run with no entries instead of throwing.
            string tmpStr = GetECOSConfig("ECOP.ProcFormCustomTags") + "";
            string[] segments = tmpStr.Split(new char[]{';'});
            string[] keyValue;
            // Each ';'-separated segment is "key|value". For "a|b; ;x|;y|z|w" the pairs stored are
            // a→b and y→z: the blank segment is skipped, "x|" is skipped because its value is
            // empty, and fields after the second '|' are ignored.
            foreach (string s in segments)
            {
                if (s.Trim() == "") continue;
                keyValue = s.Split(new char[]{'|'});
                if (keyValue.Length >= 2)
                {
                    if (keyValue[0].Trim() == "" || keyValue[1].Trim() == "") continue;
                    ProcessItemInfo.ProcFormCustomTags[keyValue[0].Trim()] = keyValue[1].Trim();
                }
            }
            // Same parsing rules as for the process form tags, applied to the activity form tag
            // setting.
            tmpStr = GetECOSConfig("ECOP.ActFormCustomTags") + "";
            segments = tmpStr.Split(new char[] { ';' });
            foreach (string s in segments)
            {
                if (s.Trim() == "") continue;
                keyValue = s.Split(new char[] { '|' });
                if (keyValue.Length >= 2)
                {
                    if (keyValue[0].Trim() == "" || keyValue[1].Trim() == "") continue;
                    ProcessItemInfo.ActFormCustomTags[keyValue[0].Trim()] = keyValue[1].Trim();
                }
            }


            // Any failure while building the keys or reading kps is swallowed, so the fields set
            // here keep their defaults and construction continues.
            try
            {
                // Each of the three lookup keys is built by mapping an integer table through an
                // arithmetic delegate to bytes and decoding them with the system default encoding;
                // the keys are only used to index kps.
                string licSnKey = Encoding.Default.GetString(Array.ConvertAll<int, byte>(new int[] { 0xA5, 0xC2, 0xBC, 172, 0xA7 }, delegate(int code)
                {
                    return (byte)(((((code + 100) + 0x152) + 0x19) + 0x127B) + 0x51);
                }));
                string licUserNameKey = Encoding.Default.GetString(Array.ConvertAll<int, byte>(new int[] { 0x7A, 0x97, 0x91, 0x83, 0xA1, 0x93, 160, 0x7C, 0x8F, 0x9B, 0x93 }, delegate(int code)
                {
                    return (byte)(((((((((code + 1) + 1) + 0x49) + 0x16) + 4) + 0x7b) + 0x50) + 0x14b) + 0x3a);
                }));
                string trialKey = Encoding.Default.GetString(Array.ConvertAll<int, byte>(new int[] { 0x87, 0xb1, 0x92, 0xb0, 0xa7, 0x9f, 170 }, delegate(int code)
                {
                    return (byte)(((((code + 0xa9) + 0x2b6) + 0xb9) + 0x12e) + 0x5c);
                }));
                // kps is optional; each value is read only when its key is present, trimmed, and
                // stored as text. The third value sets _isTrial to true only when it is exactly
                // "1" after trimming, and any other value sets it to false.
                if (kps != null)
                {
                    if (kps.Contains(licSnKey))
                    {
                        this._licSN = kps[licSnKey].ToString().Trim();
                    }
                    if (kps.Contains(licUserNameKey))
                    {
                        this._licUserName = kps[licUserNameKey].ToString().Trim();
                    }
                    if (kps.Contains(trialKey))
                    {
                        this._isTrial = kps[trialKey].ToString().Trim() == "1";
                    }
                }
            }
            catch { }



            // _userName is set before InitializeComponent and the table and grid builders, which
            // come before _isFlowModified is reset so that setup work does not leave the flow
            // marked as changed.
            _userName = userName;
            InitializeComponent();
            ConstructBuildDataTable();
            ConstructDGParams();
            ContructActivityDataGrid();
            _isFlowModified = false;
            GetClientIP();

            DoubleBuffered = true;
        }

        /// <summary>
        /// 计算文件MD5
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string ComputeFile(string path)
        {
            // Returns "" when the file does not exist; otherwise it returns 32 uppercase hex
            // digits, two per byte of the 16-byte MD5 hash.
            string filemd5 = "";
            FileStream file = null;
            try
            {
                if (!File.Exists(path))
                    return filemd5;
                file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                // Each byte is split into its high and low nibble, and each nibble becomes one hex
                // digit. For 0xAB (171): 171 >> 4 = 10 gives "a", and ((171 << 4) & 0xFF) >> 4 =
                // (2736 & 255) >> 4 = 176 >> 4 = 11 gives "b"; ToUpper at the end yields "AB".
                // Because each nibble always gives exactly one digit, leading zeros are kept.
                int t, a;
                foreach (byte b in retVal)
                {
                    t = Convert.ToInt32(b);
                    a = t >> 4;
                    filemd5 += Convert.ToString(a, 16);
                    a = (t << 4 & 0xFF) >> 4;
                    filemd5 += Convert.ToString(a, 16);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closing is in finally so the stream is released even when hashing throws; a
                // failure while closing is ignored so it cannot hide the original exception.
                try
                {
                    if (file != null)
                        file.Close();
                }
                catch { }
            }
            return filemd5.ToUpper();
        }

        /// <summary>
        /// 链接服务端
        /// </summary>
        /// <returns></returns>
        private bool Connect(string url, bool httpBinary)
        {
            try
            {

                // A URL starting with "tcp:" uses a default TcpChannel; any other URL uses an
                // HttpChannel, with a binary client formatter when httpBinary is true.
                if (url.StartsWith("tcp:"))
                {
                    TcpChannel channel = new TcpChannel();
                    // RegisterChannel throws when a channel with the same name is already
                    // registered, so the check lets Connect run more than once in one process, for
                    // example when a second editor is opened.
                    if (ChannelServices.GetChannel(channel.ChannelName) == null)
                    {
                        ChannelServices.RegisterChannel(channel, false);
                    }
                }
                else
                {
                    HttpChannel channel = null;
                    if (httpBinary)
                    {

                        BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
                        channel = new HttpChannel(null, clientProvider, null);
                    }
                    else
                    {
                        channel = new HttpChannel();
                    }
                    if (ChannelServices.GetChannel(channel.ChannelName) == null)
                    {
                        ChannelServices.RegisterChannel(channel, false);
                    }
                }

                // Activator.GetObject only creates a transparent proxy for the URL; no request is
                // sent until the first remote call, so a wrong URL or an unreachable server
                // usually fails at that call and not here.
                ProcessItemInfo.IServer = (IGdFlowDataMeta)Activator.GetObject(typeof(IGdFlowDataMeta), url);
                return true;
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and reported as false instead of being thrown.
                MessageBox.Show(this, ex.Message, "流程编辑器提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return false;
        }

        /// <summary>
        /// 获取本地机器IP
        /// </summary>
        private void GetClientIP()
        {
            _machineIp = GetFirstIP(false);
        }

        /// <summary>
        /// Rebuilds the shared Helper.UsingIdList from the open document: one ID per flow entity,
        /// skipping the document entity itself, followed by the ID of each process variable.
        /// Duplicates are added once. With no open document the list is left empty.
        /// </summary>
        private void InitAllID()
        {
            Helper.UsingIdList.Clear();
            if (drawingPanel.CurrentDocument == null)
                return;
            ActivityItem activityItem;
            foreach (IEntity entity in drawingPanel.CurrentDocument.Entities)
            {
                if (entity.CsEtityType == EntityType.CsDocument)
                    continue;
                // Every entity that is not the document is cast to CsFlowEntity, so the document's
                // entity collection is expected to hold only flow entities apart from the document
                // entry.
                activityItem = ((CsFlowEntity)entity).ActivityItemInfo;
                if (!Helper.UsingIdList.Contains(activityItem.ID))
                    Helper.UsingIdList.Add(activityItem.ID);
            }
            foreach (ProcessVariableItem itm in ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.VariableList)
            {
                if (!Helper.UsingIdList.Contains(itm.ID))
                    Helper.UsingIdList.Add(itm.ID);
            }
        }

        /// <summary>
        /// 获取本机ip地址；每个网卡取第一个有效ip；有效ip为不为空字符串，且不为0.0.0.0
        /// </summary>
        private string[] GetLocalIPAddresses(bool withMAC, bool withZeros)
        {
            try
            {
                List<string> ret = new List<string>();
                ManagementObjectSearcher query = new ManagementObjectSearcher(
                    "Select * from Win32_NetworkAdapterConfiguration where IPEnabled = true");
                ManagementObjectCollection queryCollection = query.Get();
                object propValue;
                string ip;
                string[] ips;
                foreach (ManagementObject mo in queryCollection)
                {
                    propValue = mo["IPAddress"];
                    // IPAddress is a string array in WMI; an adapter with a missing, non-array or
                    // empty value contributes nothing.
                    if (propValue == null || !(propValue is string[]))
                    {
                        continue;
                    }
                    ips = (string[])propValue;
                    if (ips.Length <= 0)
                    {
                        continue;
                    }
                    int ipInd = -1;
                    for (int i = 0; i < ips.Length; i++)
                    {
                        if (IsValidIp(ips[i]) && ((withZeros || ips[i] != "0.0.0.0")))
                        {
                            ipInd = i;
                            break;
                        }
                    }
                    if (ipInd >= 0)
                    {
                        string mac;
                        // With withMAC the entry is "ip mac" joined by one space, and an adapter
                        // with no MAC gets an all-zero placeholder, so callers can always split
                        // the entry on the space and read index 1.
                        if (withMAC)
                        {
                            mac = "";
                            propValue = mo["MACAddress"];
                            if (propValue != null)
                            {
                                mac = propValue.ToString();
                            }
                            if (string.IsNullOrEmpty(mac))
                            {
                                mac = "00:00:00:00:00:00";
                            }
                            ip = ips[ipInd] + " " + mac;
                        }
                        else
                        {
                            ip = ips[ipInd];
                        }
                        // Entries are removed when they are exact duplicates, which keeps two
                        // adapters reporting the same address and MAC from showing up twice.
                        if (!ret.Contains(ip))
                            ret.Add(ip);
                    }
                }
                return ret.ToArray();
            }
            catch
            {
            }
            return new string[] { };
        }

        /// <summary>
        /// 获取本机lan ip地址；每个网卡取第一个有效ip；有效ip为不为空字符串，且不为0.0.0.0
        /// </summary>
        private string[] GetLANIPAddresses(bool withMAC, bool withZeros)
        {
            // Same as GetLocalIPAddresses, except that adapters whose caption or description marks
            // them as WAN are skipped first.
            try
            {
                List<string> ret = new List<string>();
                ManagementObjectSearcher query = new ManagementObjectSearcher(
                    "Select * from Win32_NetworkAdapterConfiguration where IPEnabled = true");
                ManagementObjectCollection queryCollection = query.Get();
                object propValue;
                string caption, desc, mac, ip;
                string[] ips;
                foreach (ManagementObject mo in queryCollection)
                {
                    caption = null;
                    desc = null;
                    propValue = mo["Caption"];
                    if (propValue != null)
                    {
                        caption = propValue.ToString().ToUpper();
                    }
                    propValue = mo["Description"];
                    if (propValue != null)
                    {
                        desc = propValue.ToString().ToUpper();
                    }
                    // 跳过WAN上面的IP
                    if (caption != null && desc != null && (caption.StartsWith("WAN ") || desc.StartsWith("WAN ") || (caption.IndexOf(" WAN ") > 0 && desc.IndexOf(" WAN ") > 0)))
                    {
                        continue;
                    }
                    
                    propValue = mo["IPAddress"];
                    if (propValue == null || !(propValue is string[]))
                    {
                        continue;
                    }
                    ips = (string[])propValue;
                    if (ips.Length <= 0)
                    {
                        continue;
                    }
                    int ipInd = -1;
                    for (int i = 0; i < ips.Length; i++)
                    {
                        if (IsValidIp(ips[i]) && ((withZeros || ips[i] != "0.0.0.0")))
                        {
                            ipInd = i;
                            break;
                        }
                    }
                    if (ipInd >= 0)
                    {
                        if (withMAC)
                        {
                            mac = "";
                            propValue = mo["MACAddress"];
                            if (propValue != null)
                            {
                                mac = propValue.ToString();
                            }
                            if (string.IsNullOrEmpty(mac))
                            {
                                mac = "00:00:00:00:00:00";
                            }
                            ip = ips[ipInd] + " " + mac;
                        }
                        else
                        {
                            ip = ips[ipInd];
                        }
                        if (!ret.Contains(ip))
                            ret.Add(ip);
                    }
                }
                return ret.ToArray();
            }
            catch
            {
            }
            return new string[] { };
        }

        /// <summary>
        /// 获取本机物理 ip地址；每个网卡取第一个有效ip；有效ip为不为空字符串，且不为0.0.0.0
        /// </summary>
        private string[] GetPhysicalIPAddresses(bool withMAC, bool withZeros)
        {
            // Same as GetLocalIPAddresses, but an adapter is dropped when its caption or
            // description contains any word from this list as a whole word.
            try
            {
                string darr = "WAN,Loopback,Virtual,VMware,VirtualBox,Anchorfree,Hotspot,Hotspots";
                string[] ignors = darr.Split(',');
                
                List<string> ret = new List<string>();
                ManagementObjectSearcher query = new ManagementObjectSearcher(
                    "Select * from Win32_NetworkAdapterConfiguration where IPEnabled = true");
                ManagementObjectCollection queryCollection = query.Get();
                object propValue;
                string caption, desc, mac, ip;
                string[] ips;
                bool ignore;
                foreach (ManagementObject mo in queryCollection)
                {
                    caption = null;
                    desc = null;
                    propValue = mo["Caption"];
                    if (propValue != null)
                    {
                        caption = propValue.ToString().ToUpper();
                    }
                    propValue = mo["Description"];
                    if (propValue != null)
                    {
                        desc = propValue.ToString().ToUpper();
                    }
                    // 跳过WAN及虚拟网卡上面的IP
                    if (caption != null)
                    {
                        ignore = false;
                        foreach (string s in ignors)
                        {
                            if (caption.StartsWith(s.ToUpper() + " ") || caption.IndexOf(" " + s.ToUpper() + " ") > 0)
                            {
                                ignore = true;
                                break;
                            }
                        }
                        if (ignore)
                        {
                            continue;
                        }
                    }
                    if (desc != null)
                    {
                        ignore = false;
                        foreach (string s in ignors)
                        {
                            if (desc.StartsWith(s.ToUpper() + " ") || desc.IndexOf(" " + s.ToUpper() + " ") > 0)
                            {
                                ignore = true;
                                break;
                            }
                        }
                        if (ignore)
                        {
                            continue;
                        }
                    }
                    
                    propValue = mo["IPAddress"];
                    if (propValue == null || !(propValue is string[]))
                    {
                        continue;
                    }
                    ips = (string[])propValue;
                    if (ips.Length <= 0)
                    {
                        continue;
                    }
                    int ipInd = -1;
                    for (int i = 0; i < ips.Length; i++)
                    {
                        if (IsValidIp(ips[i]) && ((withZeros || ips[i] != "0.0.0.0")))
                        {
                            ipInd = i;
                            break;
                        }
                    }
                    if (ipInd >= 0)
                    {
                        if (withMAC)
                        {
                            mac = "";
                            propValue = mo["MACAddress"];
                            if (propValue != null)
                            {
                                mac = propValue.ToString();
                            }
                            if (string.IsNullOrEmpty(mac))
                            {
                                mac = "00:00:00:00:00:00";
                            }
                            ip = ips[ipInd] + " " + mac;
                        }
                        else
                        {
                            ip = ips[ipInd];
                        }
                        if (!ret.Contains(ip))
                            ret.Add(ip);
                    }
                }
                return ret.ToArray();
            }
            catch
            {
            }
            return new string[] { };
        }

        /// <summary>
        /// 获取本机物理网卡的mac地址
        /// </summary>
        private string[] GetPhysicalMACAddresses()
        {
            // Uses the same adapter filter as GetPhysicalIPAddresses, but collects MAC addresses
            // instead of IPs. An adapter only needs a non-empty IPAddress array here, and its
            // addresses are not checked with IsValidIp.
            try
            {
                string darr = "WAN,Loopback,Virtual,VMware,VirtualBox,Anchorfree,Hotspot,Hotspots";
                string[] ignors = darr.Split(',');
                
                List<string> ret = new List<string>();
                ManagementObjectSearcher query = new ManagementObjectSearcher(
                    "Select * from Win32_NetworkAdapterConfiguration where IPEnabled = true");
                ManagementObjectCollection queryCollection = query.Get();
                object propValue;
                string caption, desc, mac;
                string[] ips;
                bool ignore;
                foreach (ManagementObject mo in queryCollection)
                {
                    caption = null;
                    desc = null;
                    propValue = mo["Caption"];
                    if (propValue != null)
                    {
                        caption = propValue.ToString().ToUpper();
                    }
                    propValue = mo["Description"];
                    if (propValue != null)
                    {
                        desc = propValue.ToString().ToUpper();
                    }
                    // 跳过WAN及虚拟网卡
                    if (caption != null)
                    {
                        ignore = false;
                        foreach (string s in ignors)
                        {
                            if (caption.StartsWith(s.ToUpper() + " ") || caption.IndexOf(" " + s.ToUpper() + " ") > 0)
                            {
                                ignore = true;
                                break;
                            }
                        }
                        if (ignore)
                        {
                            continue;
                        }
                    }
                    if (desc != null)
                    {
                        ignore = false;
                        foreach (string s in ignors)
                        {
                            if (desc.StartsWith(s.ToUpper() + " ") || desc.IndexOf(" " + s.ToUpper() + " ") > 0)
                            {
                                ignore = true;
                                break;
                            }
                        }
                        if (ignore)
                        {
                            continue;
                        }
                    }

                    propValue = mo["IPAddress"];
                    if (propValue == null || !(propValue is string[]))
                    {
                        continue;
                    }
                    ips = (string[])propValue;
                    if (ips.Length <= 0)
                    {
                        continue;
                    }
                        
                    {
                        mac = "";
                        propValue = mo["MACAddress"];
                        if (propValue != null)
                        {
                            mac = propValue.ToString();
                        }
                        // Empty MACs are skipped and each MAC is kept once, so an adapter with
                        // several addresses does not repeat its MAC.
                        if (mac.Length > 0 && !ret.Contains(mac))
                        {
                            ret.Add(mac);
                        }
                    }
                }
                return ret.ToArray();
            }
            catch
            {
            }
            return new string[] { };
        }

        /// <summary>
        /// 获取首个本机ipaddr；有效ip为不为空字符串，且不为0.0.0.0
        /// </summary>
        private string GetFirstLocalIP(bool withMAC)
        {
            try
            {
                string[] ips = GetLocalIPAddresses(withMAC, false);
                if (ips.Length > 0)
                {
                    return (string)ips[0];
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 获取首个本机lan ipaddr；有效ip为不为空字符串，且不为0.0.0.0
        /// </summary>
        private string GetFirstLANIP(bool withMAC)
        {
            // Same as GetFirstLocalIP, using the WAN-filtered list.
            try
            {
                string[] ips = GetLANIPAddresses(withMAC, false);
                if (ips.Length > 0)
                {
                    return (string)ips[0];
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 获取首个本机物理 ipaddr；有效ip为不为空字符串，且不为0.0.0.0
        /// </summary>
        private string GetFirstPhysicalIP(bool withMAC)
        {
            // Same as GetFirstLocalIP, using the physical-adapter list.
            try
            {
                string[] ips = GetPhysicalIPAddresses(withMAC, false);
                if (ips.Length > 0)
                {
                    return (string)ips[0];
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 获取首个本机物理 macaddr
        /// </summary>
        private string GetFirstPhysicalMAC()
        {
            // Returns the first physical MAC or null; order follows the WMI enumeration.
            try
            {
                string[] macs = GetPhysicalMACAddresses();
                if (macs.Length > 0)
                {
                    return (string)macs[0];
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 获取本机ipaddr(逗号分隔)
        /// </summary>
        private string GetLocalIPs(bool withMAC)
        {
            string ip = null;
            try
            {
                string[] ips = GetLocalIPAddresses(withMAC, false);
                foreach (string s in ips)
                {
                    if (ip == null)
                    {
                        ip = s;
                    }
                    else
                    {
                        ip = ip + "," + s;
                    }
                }
            }
            catch
            {
            }
            return ip;
        }

        /// <summary>
        /// 获取本机lan ipaddr(逗号分隔)
        /// </summary>
        private string GetLANIPs(bool withMAC)
        {
            // Same joining rule over the WAN-filtered list.
            string ip = null;
            try
            {
                string[] ips = GetLANIPAddresses(withMAC, false);
                foreach (string s in ips)
                {
                    if (ip == null)
                    {
                        ip = s;
                    }
                    else
                    {
                        ip = ip + "," + s;
                    }
                }
            }
            catch
            {
            }
            return ip;
        }

        /// <summary>
        /// 获取本机物理 ipaddr(逗号分隔)
        /// </summary>
        private string GetPhysicalIPs(bool withMAC)
        {
            // Same joining rule over the physical-adapter list.
            string ip = null;
            try
            {
                string[] ips = GetPhysicalIPAddresses(withMAC, false);
                foreach (string s in ips)
                {
                    if (ip == null)
                    {
                        ip = s;
                    }
                    else
                    {
                        ip = ip + "," + s;
                    }
                }
            }
            catch
            {
            }
            return ip;
        }

        /// <summary>
        /// 获取本机物理 macaddr(逗号分隔)
        /// </summary>
        private string GetPhysicalMACs()
        {
            // Same joining rule over the physical MAC list; null when no MAC is found.
            string mac = null;
            try
            {
                string[] macs = GetPhysicalMACAddresses();
                foreach (string s in macs)
                {
                    if (mac == null)
                    {
                        mac = s;
                    }
                    else
                    {
                        mac = mac + "," + s;
                    }
                }
            }
            catch
            {
            }
            return mac;
        }

        /// <summary>
        /// 获取本机ipaddr(若没有，则返回127.0.0.1，127.0.0.1无法由服务器使用。
        /// </summary>
        private string GetFirstIP(bool withMAC)
        {
            string ip = null;
            string mac = null;
            string[] ips = GetPhysicalIPAddresses(withMAC, true);
            foreach (string s in ips)
            {
                // With withMAC, the MAC of the first entry seen is kept even when that entry's IP
                // is rejected, so the loopback fallback below can still carry a real adapter MAC.
                if (withMAC && string.IsNullOrEmpty(mac))
                {
                    mac = s.Split(' ')[1];
                }
                if (!s.StartsWith("0.0.0.0"))
                {
                    ip = s;
                    break;
                }
            }
            if (string.IsNullOrEmpty(ip))
            {
                ips = GetLocalIPAddresses(withMAC, true);
                foreach (string s in ips)
                {
                    if (withMAC && string.IsNullOrEmpty(mac))
                    {
                        mac = s.Split(' ')[1];
                    }
                    if (!s.StartsWith("0.0.0.0"))
                    {
                        ip = s;
                        break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(ip))
            {
                return ip;
            }
            if (!withMAC)
            {
                return "127.0.0.1";
            }
            if (string.IsNullOrEmpty(mac))
            {
                mac = "00:00:00:00:00:00";
            }
            return "127.0.0.1 " + mac;
        }

        /// <summary>
        /// 获取本机ip匹配的macaddr
        /// </summary>
        private string GetFirstMAC()
        {
            // GetFirstIP(true) returns "ip mac" on every path, so index 1 of the split always
            // exists and gives the MAC that belongs to the chosen IP.
            string ipmac = GetFirstIP(true);
            return ipmac.Split(' ')[1];
        }

        /// <summary>
        /// 检测是否是正确的Ip地址
        /// </summary>
        /// <param name="strIn"></param>
        /// <returns></returns>
        private bool IsValidIp(string strIn)
        {

            string pattern = @"^(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])$";

            Regex reg = new Regex(pattern);

            return reg.IsMatch(strIn);
        }

        /// <summary>
        /// Reads each named control's image from this form's resources, using the key "name.Image"
        /// by default, and writes it into savePath with an extension chosen from its format. It
        /// then shows a per-control report and appends the same report to a log file in that
        /// folder.
        /// </summary>
        private void extractControlImages(string[] ctrlNames, string propName, string savePath)
        {
            string result = "";
            string curName = "";
            System.Drawing.Imaging.EncoderParameters encParams = null;
            System.Drawing.Imaging.EncoderParameter encParam = null;
            try
            {
                if (!Directory.Exists(savePath))
                    Directory.CreateDirectory(savePath);

                // A null or empty property name falls back to "Image". TrimStart('.') below lets
                // "Image" and ".Image" build the same resource key.
                if (propName == null || propName == "")
                    propName = "Image";

                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(this.GetType());

                string fldName;
                object fldVal;
                Image img;
                System.Drawing.Imaging.ImageCodecInfo encCodecInfo;
                string fldExt;
                string fldType;
                string filePath;
                foreach (string s in ctrlNames)
                {
                    curName = s;
                    fldName = string.Format("{0}.{1}", s, propName.TrimStart('.'));
                    fldVal = resources.GetObject(fldName);
                    // Missing or non-image resources are noted in the report, and the loop moves
                    // on to the next control instead of stopping.
                    if (fldVal == null)
                    {
                        result += string.Format("{0}=Null\r\n", fldName);
                        continue;
                    }
                    if (!(fldVal is Image))
                    {
                        result += string.Format("{0}=Not an Image\r\n", fldName);
                        continue;
                    }
                    img = (Image)fldVal;
                    encCodecInfo = null;
                    fldExt = "";
                    fldType = "";
                    // The file format is found by comparing the image's RawFormat GUID with each
                    // known ImageFormat. Only JPEG gets an encoder, so only JPEG is re-encoded;
                    // every other format is saved in its own raw format.
                    if (img.RawFormat.Guid.ToString() == ImageFormat.Bmp.Guid.ToString())
                    {
                        fldExt = "bmp";
                        fldType = "Bmp";
                    }
                    else if (img.RawFormat.Guid.ToString() == ImageFormat.Emf.Guid.ToString())
                    {
                        fldExt = "emf";
                        fldType = "Emf";
                    }
                    else if (img.RawFormat.Guid.ToString() == ImageFormat.Exif.Guid.ToString())
                    {
                        fldExt = "exif";
                        fldType = "Exif";
                    }
                    else if (img.RawFormat.Guid.ToString() == ImageFormat.Gif.Guid.ToString())
                    {
                        fldExt = "gif";
                        fldType = "Gif";
                    }
                    else if (img.RawFormat.Guid.ToString() == ImageFormat.Icon.Guid.ToString())
                    {
                        fldExt = "ico";
                        fldType = "Icon";
                    }
                    else if (img.RawFormat.Guid.ToString() == ImageFormat.Jpeg.Guid.ToString())
                    {
                        fldExt = "jpeg";
                        fldType = "Jpeg";
                        encCodecInfo = GetImageEncoder(ImageFormat.Jpeg);
                    }
                    else if (img.RawFormat.Guid.ToString() == ImageFormat.MemoryBmp.Guid.ToString())
                    {
                        fldExt = "bmp";
                        fldType = "MemoryBmp";
                    }
                    else if (img.RawFormat.Guid.ToString() == ImageFormat.Png.Guid.ToString())
                    {
                        fldExt = "png";
                        fldType = "Png";
                    }
                    else if (img.RawFormat.Guid.ToString() == ImageFormat.Tiff.Guid.ToString())
                    {
                        fldExt = "tif";
                        fldType = "Tiff";
                    }
                    else if (img.RawFormat.Guid.ToString() == ImageFormat.Wmf.Guid.ToString())
                    {
                        fldExt = "wmf";
                        fldType = "Wmf";
                    }
                    else
                    {
                        fldExt = "unknown";
                        fldType = "Unknown";
                    }
                    // The path is folder, control name and extension. For savePath "C:\out\",
                    // control "btnOpen" and a PNG image, the file is "C:\out\btnOpen.png"; TrimEnd
                    // prevents a doubled backslash.
                    filePath = string.Format("{0}\\{1}.{2}", savePath.TrimEnd('\\'), s, fldExt);
                    if (encCodecInfo == null)
                        img.Save(filePath, img.RawFormat);
                    else
                    {
                        // JPEG is written at quality 100 to limit further loss. The parameters are
                        // disposed and set to null right after saving, so the finally block only
                        // disposes them when Save threw.
                        encParam = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                        encParams = new System.Drawing.Imaging.EncoderParameters(1);
                        encParams.Param[0] = encParam;
                        img.Save(filePath, encCodecInfo, encParams);
                        encParams.Dispose();
                        encParams = null;
                        encParam.Dispose();
                        encParam = null;
                    }

                    result += string.Format("{0}={1}\r\n", fldName, fldType);
                }

            }
            catch (Exception ex)
            {
                // An exception ends the whole loop. The report records which control was being
                // processed, and images saved before it stay on disk.
                result += string.Format("\r\nerror(curName={0}):\r\n{1}\r\n", curName, ex.Message);
            }
            finally
            {
                if (encParams != null)
                    encParams.Dispose();
                if (encParam != null)
                    encParam.Dispose();
            }

            // The report is shown even after an error, and the log write that follows ignores its
            // own failures, for example when savePath could not be created.
            string msg = string.Format("savePath: {0}\r\nresult:\r\n{1}", savePath, result);
            MessageBox.Show(msg,"extractControlImages report", MessageBoxButtons.OK, MessageBoxIcon.Information);
            try
            {
                File.AppendAllText(string.Format("{0}\\extractControlImages.log", savePath.TrimEnd('\\')), string.Format("-- {0} --\r\n{1}\r\n-------------------------\r\n"
                    , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), msg));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Linear search by format GUID; it returns null when no codec matches, and the caller then
        /// falls back to saving in the raw format.
        /// </summary>
        private ImageCodecInfo GetImageEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            
            return null;
        }

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // For a UserOid of 1000 the handler returns at once, and none of the loading below
            // runs.
            if (ProcessItemInfo.UserOid == 1000) return;
            
            // TryParse sets the field to 0 when the setting is missing or not a number, and the
            // clamps below then apply. A missing small size becomes 10, and "5" also becomes 10. A
            // missing or zero large size becomes 200000, "500" becomes 1000 and "50000" stays as
            // given.
            Int32.TryParse(GetECOSConfig("ECOP.InspectorRecursionSize"), out _recursionSize);
            Int32.TryParse(GetECOSConfig("ECOP.InspectorRecursionSizeLarge"), out _recursionSizeLarge);
            if (_recursionSize < 10) _recursionSize = 10;
            if (_recursionSizeLarge <= 0) _recursionSizeLarge = 200000;
            else if (_recursionSizeLarge < 1000) _recursionSizeLarge = 1000;

            // Legends are drawn when the setting is empty or missing, "1" or "true" in any letter
            // case; any other value turns them off. CsFlowEntity.IsDrawLegend is static, so it
            // affects every flow entity.
            string tmpStr = GetECOSConfig("ECOP.DrawImageTag") + "";
            if (tmpStr.Trim() == "" || tmpStr.Trim() == "1" || tmpStr.ToLower().Trim() == "true")
            {
                CsFlowEntity.IsDrawLegend = true;
            }
            else
            {
                CsFlowEntity.IsDrawLegend = false;
            }

            // The navigation tree is bound from the top node when the catalog flag is set, and
            // from the business info otherwise.
            if (ProcessItemInfo.IsBizCatalog)
                BindTopNode();
            else
                BindBussinessInfo();
            // isRootUser is only ever set to true here, never cleared, and it selects the menu
            // setup below.
            if (ProcessItemInfo.IServer.IsSuperMange(ProcessItemInfo.UserOid))
            {
                isRootUser = true;
            }
            if (isRootUser == true)
            {
                // A super manager's department is the fixed ID 5000, which is also the tag of the
                // first department menu item added below.
                ProcessItemInfo.DeptNameOid = 5000L;
                
                DataSet ds= ProcessItemInfo.IServer.GetDepartMentTop();
                // The company name is read from column 2 of the first row only when the dataset
                // has a table, a row and a non-null first cell; otherwise _CorpName and the tab
                // text keep their earlier values.
                if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value)
                {
                    _CorpName = ds.Tables[0].Rows[0][2].ToString();
                    this.navTabPage.Text = "业务规划【" + ds.Tables[0].Rows[0][2].ToString() + "】";
                }
                DataSet listDs = ProcessItemInfo.IServer.GetDepartMentTwolist();
                MenuItemDept.Visible = true;
                // The department menu gets the company entry first, then a separator, then one
                // entry per department row. Each entry's Tag holds the department OID as text, and
                // all entries share the itemn_Click handler.
                ToolStripMenuItem itemOne = new ToolStripMenuItem(_CorpName);
                itemOne.Tag = "5000";
                itemOne.Click += new EventHandler(itemn_Click);
                this.MenuItemDept.DropDown.Items.Add(itemOne);
                ToolStripSeparator ss = new ToolStripSeparator();
                this.MenuItemDept.DropDown.Items.Add(ss);
                if (listDs != null && listDs.Tables.Count > 0)
                {
                    foreach (DataRow item in listDs.Tables[0].Rows)
                    {
                        string shortname = item["SHORTNAME"].ToString();
                        string oid = item["OID"].ToString();
                        ToolStripMenuItem itemn = new ToolStripMenuItem(shortname);
                        itemn.Tag = oid;
                        itemn.Click += new EventHandler(itemn_Click);
                        this.MenuItemDept.DropDown.Items.Add(itemn);
                    }
                }

            }
            else
            {
                // Other users are fixed to their own top department, and the department menu and
                // its separator are hidden so they cannot switch departments.
                long deptOid = ProcessItemInfo.IServer.GetDepartMentTopOid(ProcessItemInfo.UserOid);
                ProcessItemInfo.DeptNameOid = deptOid;
                string deptName = ProcessItemInfo.IServer.GetDepartMentCNName(deptOid);
                this.navTabPage.Text = "业务规划【" + deptName + "】";
                MenuItemDept.Visible = false;
                this.toolStripSeparator14.Visible = false;
                
            }
            
            // Runs after the department and tree setup so the button states reflect the loaded
            // data; the open and save tools are then shown in both the toolbar and the menu.
            RefreshButtonsState();
            preViewPanel.Invalidate(true);
            toolOpen.Visible = true;
            toolSaveFile.Visible = true;
            ToolMenuOpen.Visible = true;
            ToolMenuSaveFile.Visible = true;
        }



    }
}
