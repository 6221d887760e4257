/*
 * Holds one conversation between the current user and one other user: both OIDs, both full names
 * and the list of DialogueLogItem entries. Serialize writes the whole object graph into a byte
 * array with BinaryFormatter. Deserialize rebuilds an instance from such bytes through a nested
 * binder, which resolves each type name and throws SerializationException for any type not on its
 * list. A field of a further class type in DialogueLog or DialogueLogItem therefore also needs an
 * entry in that list, or data holding it cannot be read back. The string setters turn null into an
 * empty string, but the four-argument constructor stores its strings as passed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;

namespace norviNia.InstanceMessage.Common
{
    /// <summary>
    /// 用户会话记录
    /// </summary>
    [Serializable]
    public class DialogueLog
    {
        public DialogueLog()
        {
        }

        /// <summary>
        /// Stores the names as given, so a null name stays null here; only the property setters
        /// replace null with an empty string.
        /// </summary>
        public DialogueLog(long myOID, string myFullName, long otherOID, string otherFullName)
        {
            _myOID = myOID;
            _myFullName = myFullName;
            _otherOID = otherOID;
            _otherFullName = otherFullName;
        }

        #region 属性
        /// <summary>
        /// 当前用户OID
        /// </summary>
        private long _myOID;
        public long MyOID
        {
            get { return _myOID; }
            set { _myOID = value; }
        }

        /// <summary>
        /// 当前用户的全名。如：省1分行\员工\张三
        /// </summary>
        private string _myFullName = "";
        public string MyFullName
        {
            get { return _myFullName; }
            set { _myFullName = value == null ? "" : value; }
        }

        /// <summary>
        /// 对话用户OID
        /// </summary>
        private long _otherOID;
        public long OtherOID
        {
            get { return _otherOID; }
            set { _otherOID = value; }
        }

        /// <summary>
        /// 对话用户全名。如：省1分行\员工\张四
        /// </summary>
        private string _otherFullName = "";
        public string OtherFullName
        {
            get { return _otherFullName; }
            set { _otherFullName = value == null ? "" : value; }
        }

        /// <summary>
        /// 聊天记录条目
        /// </summary>
        private List<DialogueLogItem> _logItems = new List<DialogueLogItem>();
        /// <summary>
        /// The setter keeps the given list itself, so later changes to that list show up here, and
        /// a null assigned here stays null.
        /// </summary>
        public List<DialogueLogItem> LogItems
        {
            get { return _logItems; }
            set { _logItems = value; }
        }
        #endregion
        #region 序列化和反序列化


        /// <summary>
        /// Writes this instance and every item in LogItems into a new array. ToArray runs before
        /// the finally block closes the stream. No binder is set when writing; Deserialize is the
        /// matching reader.
        /// </summary>
        public byte[] Serialize()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream steam = new MemoryStream();
            try
            {
                formatter.Serialize(steam, this);
                return steam.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                steam.Close();
            }
        }

        /// <summary>
        /// 根据二进制数据创建反序列化DialogueLog实例
        /// </summary>
        /// <param name="data">二进制数据</param>
        /// <returns>创建好的实例</returns>
        public static DialogueLog Deserialize(byte[] data)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // With this binder, each class type recorded in the stream is passed to BindToType
            // before the formatter creates it.
            formatter.Binder = new DialogueLogBinder();
            MemoryStream steam = new MemoryStream(data);
            try
            {
                // If the root object in the data is one of the other allowed types, such as a
                // List<DialogueLogItem>, this cast throws InvalidCastException.
                DialogueLog dl = (DialogueLog)formatter.Deserialize(steam);
                return dl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                steam.Close();
            }
        }

        /// <summary>
        /// 只允许反序列化会话记录自身使用的类型
        /// </summary>
        private sealed class DialogueLogBinder : SerializationBinder
        {
            /// <summary>
            /// List&lt;DialogueLogItem&gt; keeps its items in an internal DialogueLogItem[] field,
            /// so the array type has to be allowed along with the list.
            /// </summary>
            private static readonly Type[] _allowedTypes = new Type[]
            {
                typeof(DialogueLog),
                typeof(DialogueLogItem),
                typeof(List<DialogueLogItem>),
                typeof(DialogueLogItem[])
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Passing false makes GetType return null instead of throwing for a name it cannot
                // resolve, and that null reaches the exception below. A resolved type passes only
                // when it is exactly one of the listed types, so a subclass of DialogueLogItem is
                // rejected.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && Array.IndexOf(_allowedTypes, type) >= 0)
                {
                    return type;
                }
                throw new SerializationException("不允许反序列化的类型: " + typeName);
            }
        }
        #endregion
    }
}
