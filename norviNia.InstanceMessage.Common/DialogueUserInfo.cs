/*
 * Describes one dialogue user: identity and department, how and where the client is connected, and
 * the font the user chats with. FromCollection fills it from a key/value dictionary, the two
 * ReadOnlineInfo methods fill only the connection fields from a database reader or row, and Clone
 * makes an independent copy. Font settings travel as a six-field semicolon string: MsgStyleString
 * writes it with default values left blank, and SetFontFromMsgStyleString reads it back.
 * FontStyleAttribute renders the same settings as CSS. colorstring and HexStringToByte are the
 * shared helpers that turn a Color into six hex digits and hex digits back into bytes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;

namespace norviNia.InstanceMessage.Common
{
    /// <summary>
    /// 用户的客户端信息
    /// </summary>
    [Serializable]
    public class DialogueUserInfo
    {
        #region 属性

        private long _userOID;
        /// <summary>
        /// 用户OID
        /// </summary>
        public long UserOID
        {
            get { return _userOID; }
            set { _userOID = value; }
        }
        private string _userName = "";
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value == null ? "" : value; }
        }

        private long _deptOID;
        /// <summary>
        /// 用户所属部门的OID
        /// </summary>
        public long DeptOID
        {
            get { return _deptOID; }
            set { _deptOID = value; }
        }
        private string _deptPath = "";
        /// <summary>
        /// 用户所属部门的OID路径
        /// </summary>
        public string DeptPath
        {
            get { return _deptPath; }
            set { _deptPath = (value == null ? "" : value); }
        }
        /// <summary>
        /// null means unknown. FromCollection leaves it null when the key is missing or empty,
        /// while both ReadOnlineInfo methods always set true or false.
        /// </summary>
        private bool? _isInECOS = null;
        /// <summary>
        /// 用户登录使用的是否是ECOS客户端
        /// </summary>
        public bool? IsInECOS
        {
            get { return _isInECOS; }
            set { _isInECOS = value; }
        }

        private string _ip = "";
        /// <summary>
        /// 用户通过谁访问服务器的IP
        /// </summary>
        public string IP
        {
            get { return _ip; }
            set { _ip = value == null ? "" : value; }
        }

        private int _port;
        /// <summary>
        /// 用户通过谁访问服务器的端口号
        /// </summary>
        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        private string _location="";
        /// <summary>
        /// 用户的位置，内网/外网 IP地址
        /// </summary>
        public string Location
        {
            get { return _location; }
            set { _location = value == null ? "" : value; }
        }

        /// <summary>
        /// Starts as true, so a FromCollection dictionary without the isreadingmsg key yields true,
        /// while the other flags default to false.
        /// </summary>
        private bool _isReadingMsg = true;
        /// <summary>
        /// 是否正在客户端消息
        /// </summary>
        public bool IsReadingMsg
        {
            get { return _isReadingMsg; }
            set { _isReadingMsg = value; }
        }

        private bool _isFromWan;
        /// <summary>
        /// 用户是否从外网访问服务器
        /// </summary>
        public bool IsFromWan
        {
            get { return _isFromWan; }
            set { _isFromWan = value; }
        }

        private string _ecosVer = "";
        /// <summary>
        /// ECOS版本
        /// </summary>
        public string ECOSVer
        {
            get { return _ecosVer; }
            set { _ecosVer = (value == null ? "" : value); }
        }

        private string _serverIP = "";
        /// <summary>
        /// 服务器IP
        /// </summary>
        public string ServerIP
        {
            get { return _serverIP; }
            set { _serverIP = (value == null ? "" : value); }
        }

        /// <summary>
        /// 部门路径与姓名拼接的字符串, 如果部门路径为"/"，值会返回"用户名"（不含"/"符号）。
        /// </summary>
        public string DeptPathAndUserName
        {
            get {
                //去掉字符串两端的"\"
                string deptpath = _deptPath.TrimEnd(new char[] { '\\' }).TrimStart(new char[] { '\\' });
                // Backslashes are trimmed from both ends first. A path that is empty or only
                // backslashes leaves just the user name, e.g. path \ with name Z gives Z, while
                // \A\B\ gives A\B\Z.
                if (deptpath == "")
                {
                    return this._userName;
                }
                return deptpath + "\\" + _userName; 
            }
        }

        /// <summary>
        /// 对话字体名称 。 如宋体等
        /// </summary>
        private string _fontName = "宋体";
        public string FontName
        {
            get { return _fontName; }
            // A null or blank name becomes the default font and any other name is trimmed, so this
            // setter never stores an empty name; a blank first field in SetFontFromMsgStyleString
            // relies on this.
            set { _fontName = (value == null || value.Trim() == "") ? "宋体" : value.Trim(); }
        }

        /// <summary>
        /// 对话字体大小 以pt为单位
        /// </summary>
        private float _fontSize = 10;
        public float FontSize
        {
            get { return _fontSize; }
            // Any value below 8 becomes 10, not 8: 7.5 gives 10 and 12 stays 12. NaN also becomes
            // 10 because the comparison is false, and so does the 0 left by a failed parse in
            // SetFontFromMsgStyleString.
            set { _fontSize = (value >= 8 ) ? value : 10 ; }
        }

        /// <summary>
        /// 对话字体颜色 默认黑色
        /// </summary>
        private Color _fontColor = Color.Black;
        public Color FontColor
        {
            get { return _fontColor; }
            set { _fontColor = value; }
        }

        /// <summary>
        /// Always six uppercase hex digits without '#', e.g. red (255, 0, 0) gives FF0000 and
        /// Color.Empty gives 000000.
        /// </summary>
        public string FontColorHexString
        {
            get
            {
                return this.colorstring(_fontColor);
            }
        }

        /// <summary>
        /// 字体是否加粗
        /// </summary>
        private bool _fontBold = false; 
        public bool FontBold
        {
            get { return _fontBold; }
            set { _fontBold = value; }
        }

        /// <summary>
        /// 字体是否倾斜
        /// </summary>
        private bool _fontItalic = false; 
        public bool FontItalic
        {
            get { return _fontItalic; }
            set { _fontItalic = value; }
        }

        /// <summary>
        /// 字体是否带下划线
        /// </summary>
        private bool _fontUnderline = false; 
        public bool FontUnderline
        {
            get { return _fontUnderline; }
            set { _fontUnderline = value; }
        }

        /// <summary>
        /// 当前客户端的对话字体样式。数据格式如下。
        /// 字体名;字体大小;字体颜色;是否加粗;是否倾斜;是否下划线
        /// 如果为ECOSIM协议生成的数据，字体颜色部分为16进制数，如000000表示黑色。
        /// 如果是ECOS协议生成的数据，字体颜色部分为16位整数。
        /// "宋体;10;000000;;;1"
        /// </summary>
        public string MsgStyleString
        {
            get
            {
                //字体名;字体大小;字体颜色;是否加粗;是否倾斜;是否下划线
                string result;
                // Each of the six fields is left blank when it holds its default, so all-default
                // settings give five semicolons and nothing else. SetFontFromMsgStyleString reads
                // each blank back as the same default.
                if (string.IsNullOrEmpty(_fontName) || _fontName == "宋体")
                {
                    result = "";
                }
                else
                {
                    result = _fontName;
                }

                if (_fontSize == 10)
                {
                    result += ";";
                }
                else
                {
                    result += ";" + _fontSize.ToString();
                }

                // Color equality also compares whether a colour is a named one. So only the named
                // Color.Black is written blank; a black built from numbers, as
                // SetFontFromMsgStyleString makes from 000000, is written as 000000.
                if (_fontColor == Color.Empty || _fontColor == Color.Black)
                {
                    result += ";";
                }
                else
                {
                    result += ";" + colorstring(_fontColor);
                }

                // Each flag is written as 1 or left blank; Arial at 12pt in red with bold only
                // gives Arial;12;FF0000;1;;
                if (_fontBold)
                {
                    result += ";1";
                }
                else
                {
                    result += ";";
                }

                if (_fontItalic)
                {
                    result += ";1";
                }
                else
                {
                    result += ";";
                }

                if (_fontUnderline)
                {
                    result += ";1";
                }
                else
                {
                    result += ";";
                }

                return result;
            }
        }

        /// <summary>
        /// 当前客户端的对话字体HTML样式。
        /// "font-family:宋体;font-size:10pt;color:#000000;font-weight:bold;font-style:italic;text-decoration:underline"
        /// </summary>
        public string FontStyleAttribute
        {
            get
            {
                string result = "";
                // Every part ends with its own semicolon. Through the setters the name is never
                // empty and the size is at least 8, so font-family and font-size normally both
                // appear.
                if (_fontName != "")
                {
                    result += string.Format("font-family:{0};", _fontName);
                }
                if (_fontSize >= 8)
                {
                    result += string.Format("font-size:{0}pt;", _fontSize);
                }
                // Color.Black is not Color.Empty, so default settings still produce color:#000000.
                // Unlike MsgStyleString, no default is left out here.
                if (_fontColor != Color.Empty)
                {
                    result += string.Format("color:#{0};", colorstring(_fontColor));
                }
                if (_fontBold)
                {
                    result += "font-weight:bold;";
                }
                if (_fontItalic)
                {
                    result += "font-style:italic;";
                }
                if (_fontUnderline)
                {
                    result += "text-decoration:underline;";
                }
                return result;
            }
        }

        public void SetFontFromMsgStyleString(string msgStyle)
        {
            // A null or blank string, or one with fewer than six fields, changes nothing and the
            // current font stays; fields after the sixth are ignored.
            if (msgStyle == null || msgStyle.Trim() == "")
            {
                return;
            }

            // Only the whole string is trimmed, not each field. A flag field counts as set only
            // when it is exactly 1, so " 1" or "true" reads as false.
            string input = msgStyle.Trim();
            string[] split = input.Split(';');
            if (split.Length < 6)
            {
                return;
            }

            //data[0] 字体名
            this.FontName = split[0];
            //data[1] 字体大小
            float fontsize = 0;
            // TryParse leaves fontsize at 0 when the field is blank or not a number, and the
            // FontSize setter then turns that into 10.
            float.TryParse( split[1] , out fontsize );
            this.FontSize =fontsize;

            // Only a six-digit hex colour is parsed, e.g. "FF0000" gives red; a blank field is the
            // default black, as MsgStyleString writes it; other-length values keep the current colour.
            if (split[2] == "")
            {
                this._fontColor = Color.Black;
            }
            else if (split[2].Length == 6)
            {
                // A six-character value that is not hex, such as GG0000, makes Convert.ToByte
                // throw FormatException; the empty catch swallows it and the colour stays
                // unchanged. The three-argument FromArgb always gives alpha 255.
                try
                {
                    byte[] bytes = this.HexStringToByte(split[2].Substring(0, 2));
                    int r = bytes[0];
                    bytes = this.HexStringToByte(split[2].Substring(2, 2));
                    int g = bytes[0];
                    bytes = this.HexStringToByte(split[2].Substring(4, 2));
                    int b = bytes[0];
                    this._fontColor = Color.FromArgb(r, g, b);
                }
                catch
                {
                }

            }

            //data[3] 是否加粗
            this._fontBold =  (split[3] == "1") ? true : false;
            //data[4] 是否倾斜
            this._fontItalic = (split[4] == "1") ? true : false;
            //data[5] 是否下划线
            this._fontUnderline = (split[5] == "1") ? true : false;
        }

        /// <summary>
        /// 把一个Color转换为用于数据库存储的字符串。
        /// </summary>
        /// <returns>返回的字符串有6位,如果为空,返回"000000" </returns>
        private string colorstring(System.Drawing.Color color)
        {
            if (color == Color.Empty)
            {
                return "000000";
            }
            // ToString("X") drops leading zeros, so PadLeft restores two digits per channel, e.g.
            // R = 10 gives A, padded to 0A. The alpha channel is not written.
            return string.Format("{0}{1}{2}",
                color.R.ToString("X").PadLeft(2, '0'),
                color.G.ToString("X").PadLeft(2, '0'),
                color.B.ToString("X").PadLeft(2, '0'));
        }

        private byte[] HexStringToByte(string hexString )
        {
            return HexStringToByte(hexString, null);
        }

        /// <summary>
        /// 将十六进制的string类型数据转换为byte类型的数组
        /// </summary>
        private byte[] HexStringToByte(string hexString, string pre)
        {
            if (hexString == null)
            {
                return null;
            }

            //去掉前缀
            pre = pre + "";
            // Appending an empty string has already turned a null prefix into "", so the trim and
            // the comparison never see null. A non-empty prefix is removed everywhere in the
            // string, e.g. 0x from 0x1F leaves 1F.
            pre = pre.Trim();
            if (pre != "")
            {
                hexString = hexString.Replace(pre, "");
            }
            // An empty or odd-length string gives an empty array, so reading element 0 of it would
            // throw IndexOutOfRangeException. SetFontFromMsgStyleString only passes two-character
            // pieces.
            if (hexString == "" || hexString.Length % 2 != 0)
            {
                return new byte[0];
            }
            byte[] bTxt = new byte[hexString.Length / 2];

            for (int i = 0; i < bTxt.Length; i++)
            {
                // Each pair is read as one base-16 byte, e.g. 1F2A gives 0x1F then 0x2A; a pair
                // that is not hex throws FormatException.
                bTxt[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }
            return bTxt;
        }

        #endregion

        /// <summary>
        /// Copies each field directly. Strings are immutable, and Color and the nullable flag are
        /// value types, so the copy and the original can be changed independently. A field added to
        /// the class must be added here too, or copies keep its default.
        /// </summary>
        public DialogueUserInfo Clone()
        {
            DialogueUserInfo result = new DialogueUserInfo();
            result._userOID = this._userOID;
            result._userName = this._userName;
            result._deptOID = this._deptOID;
            result._deptPath = this._deptPath;
            result._isInECOS = null;
            if (this._isInECOS.HasValue)
            {
                result._isInECOS = new bool?(this._isInECOS.Value);
            }
            result._ip = this._ip;
            result._port = this._port;
            result._location = this._location;
            result._isReadingMsg = this._isReadingMsg;
            result._isFromWan = this._isFromWan;
            result._ecosVer = this._ecosVer;
            result._serverIP = this._serverIP;
            result._fontName = this._fontName;
            result._fontSize = this._fontSize;
            result._fontColor = this._fontColor;
            result._fontBold = this._fontBold;
            result._fontItalic = this._fontItalic;
            result._fontUnderline = this._fontUnderline;
            return result;
        }

        /// <summary>
        /// Returns null for a null dictionary. Keys are looked up under the lowercase names below,
        /// and a missing key leaves that field at its default. A value that is not a number makes
        /// TryParse store 0. A null value under a present key throws NullReferenceException at
        /// ToString. Font fields are not read.
        /// </summary>
        public static DialogueUserInfo FromCollection(Dictionary<string , object> info)
        {
            if (info == null)
            {
                return null;
            }

            DialogueUserInfo dulog = new DialogueUserInfo();
            if (info.ContainsKey("useroid"))
            {
                long.TryParse(info["useroid"].ToString(), out dulog._userOID);
            }
            if (info.ContainsKey("username"))
            {
                dulog._userName = info["username"].ToString();
            }
            if (info.ContainsKey("deptoid"))
            {
                long.TryParse(info["deptoid"].ToString() , out dulog._deptOID);
            }
            if (info.ContainsKey("deptpath"))
            {
                dulog._deptPath = info["deptpath"].ToString();
            }
            if (info.ContainsKey("isinecos") && info["isinecos"].ToString() != "")
            {
                // An empty value leaves the flag null, meaning unknown. Otherwise 1, or true in
                // any letter case, gives true and any other text gives false, e.g. yes gives
                // false.
                dulog._isInECOS = info["isinecos"].ToString() == "1" || info["isinecos"].ToString().ToLower() == "true";
            }
            if (info.ContainsKey("ip"))
            {
                dulog._ip = info["ip"].ToString();
            }
            if (info.ContainsKey("port"))
            {
                int.TryParse(info["port"].ToString() , out dulog._port);
            }
            if (info.ContainsKey("location"))
            {
                dulog._location = info["location"].ToString();
            }
            if (info.ContainsKey("isreadingmsg"))
            {
                dulog._isReadingMsg = info["isreadingmsg"].ToString() == "1" || info["isreadingmsg"].ToString().ToLower() == "true";
            }
            if (info.ContainsKey("isfromwan"))
            {
                dulog._isFromWan = info["isfromwan"].ToString() == "1" || info["isfromwan"].ToString().ToLower() == "true";
            }
            if (info.ContainsKey("ecosver"))
            {
                dulog._ecosVer = info["ecosver"].ToString();
            }
            if (info.ContainsKey("serverip"))
            {
                dulog._serverIP = info["serverip"].ToString();
            }

            return dulog;
        }

        /// <summary>
        /// 从DataReader读取一个在线用户的客户端信息
        /// </summary>
        public void ReadOnlineInfoFromDataReader(DbDataReader dr)
        {
            // Only connection fields are read; identity and font fields keep their values. A
            // DBNull in incustombrowser, isreadingmsg or fromwan makes Convert.ToInt32 throw
            // InvalidCastException. A DBNull port turns into an empty string and so into 0, and
            // DBNull text columns become empty strings.
            _isInECOS = (Convert.ToInt32(dr["incustombrowser"]) == 1 ? true : false);
            _ip =dr["ip"].ToString();
            _port =(dr["port"].ToString() == "" ? 0: Convert.ToInt32(dr["port"]));
            _location=dr["location"].ToString();
            _isReadingMsg= (Convert.ToInt32(dr["isreadingmsg"]) == 1? true : false);
            _isFromWan =(Convert.ToInt32(dr["fromwan"])==1 ? true : false);
            _ecosVer=dr["clientversion"].ToString();
            _serverIP=dr["serverip"].ToString();
        }

        public void ReadOnlineInfoFromDataRow(DataRow row)
        {
            // Uses the same columns and conversions as ReadOnlineInfoFromDataReader, so the two
            // methods have to change together.
            _isInECOS = (Convert.ToInt32(row["incustombrowser"]) == 1 ? true : false);
            _ip = row["ip"].ToString();
            _port = (row["port"].ToString() == "" ? 0 : Convert.ToInt32(row["port"]));
            _location = row["location"].ToString();
            _isReadingMsg = (Convert.ToInt32(row["isreadingmsg"]) == 1 ? true : false);
            _isFromWan = (Convert.ToInt32(row["fromwan"]) == 1 ? true : false);
            _ecosVer = row["clientversion"].ToString();
            _serverIP = row["serverip"].ToString();
        }

    }
}
