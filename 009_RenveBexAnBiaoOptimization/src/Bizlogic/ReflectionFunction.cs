using System;
using System.Reflection;
using System.Data;
using System.Collections.Generic;

namespace RenveBex.AnBiaoOptimization.Bizlogic
{
    /// <summary>
    /// Calls a method by name on a class inside an assembly under the application directory,
    /// passing the JSON string as its single argument.
    /// </summary>
    public class ReflectionFunction
    {
        public string GetInvokeMethod(string dllName, string typeName, string jsonObject)
        {
            try
            {
                // dllName is joined to BaseDirectory with no separator, so it must be a bare file
                // name or a relative path.
                Assembly assembly = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + dllName);//加载程序集
                Type type = assembly.GetType(typeName);//获取类名
                MethodInfo methodInfo = type.GetMethod("getDataSet_Json", new Type[] { typeof(string) });
                // The type needs a public parameterless constructor, and a new instance is created
                // on every call.
                object obj = Activator.CreateInstance(type);
                object[] invokeArgs = { jsonObject };
                return (string)methodInfo.Invoke(obj, invokeArgs);
            }
            catch
            {
                // Any failure, such as a missing assembly, type or method, is returned to the
                // caller as null.
                return null;
            }
            
        }

        /// <summary>
        /// Unlike GetInvokeMethod, this and GetInvokeMethod_List let load and invoke exceptions
        /// reach the caller.
        /// </summary>
        public DataView GetInvokeMethod_DV(string dllName, string typeName, string jsonObject)
        {
            Assembly assembly = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + dllName);//加载程序集
            Type type = assembly.GetType(typeName);//获取类名
            MethodInfo methodInfo = type.GetMethod("getDataSet_Json_DV", new Type[] { typeof(string) });
            object obj = Activator.CreateInstance(type);
            object[] invokeArgs = { jsonObject };
            return (DataView)methodInfo.Invoke(obj, invokeArgs);
        }

        public Dictionary<string, string> GetInvokeMethod_List(string dllName, string typeName, string jsonObject)
        {
            Assembly assembly = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + dllName);//加载程序集
            Type type = assembly.GetType(typeName);//获取类名
            MethodInfo methodInfo = type.GetMethod("getDataSet_Json_List", new Type[] { typeof(string) });
            object obj = Activator.CreateInstance(type);
            object[] invokeArgs = { jsonObject };
            return (Dictionary<string, string>)methodInfo.Invoke(obj, invokeArgs);
        }
    }
}
