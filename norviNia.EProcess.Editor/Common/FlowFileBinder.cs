using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace norviNia.EProcess.Editor.Common
{
    /// <summary>
    /// 流程文件（*.gwf）与组合图元模版文件只反序列化流程图自身的类型：流程编辑器各程序集的类型、枚举、
    /// 图形的 Color、Font、PointF、SizeF、RectangleF，ArrayList，以及元素为这些类型的 List、Dictionary 与数组。
    /// 文件中其他的类型使反序列化以 SerializationException 停止。
    /// </summary>
    internal sealed class FlowFileBinder : SerializationBinder
    {
        private static readonly Type[] _allowedTypes = new Type[]
        {
            typeof(string), typeof(decimal), typeof(DateTime), typeof(ArrayList),
            typeof(Color), typeof(Font), typeof(PointF), typeof(SizeF), typeof(RectangleF)
        };

        private static readonly string[] _allowedGenerics = new string[]
        {
            "System.Collections.Generic.List`1", "System.Collections.Generic.Dictionary`2",
            "System.Collections.Generic.KeyValuePair`2", "System.Collections.Generic.GenericEqualityComparer`1"
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type != null && IsAllowed(type))
            {
                return type;
            }
            throw new SerializationException("流程文件中有不允许的类型: " + typeName);
        }

        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
                return IsAllowed(type.GetElementType());
            if (type.IsGenericType)
            {
                if (Array.IndexOf(_allowedGenerics, type.GetGenericTypeDefinition().FullName) < 0)
                    return false;
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                        return false;
                }
                return true;
            }
            return type.IsPrimitive || type.IsEnum || Array.IndexOf(_allowedTypes, type) >= 0
                || type.Assembly.GetName().Name.StartsWith("norviNia.EProcess.");
        }
    }
}
