/*
 * Finds an area-specific class by reflection and calls a named method on a new instance of it,
 * passing one string and returning its string result. GetInvokeMethod uses GetInstance to choose
 * the type, which falls back to a shared class when no area type is found. Any failure is logged
 * and returned as null.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Alvorio.XSDHelper.Bizlogic
{
    public class ReflectionFunction
    {
        /// <summary>
        /// 反射方法
        /// </summary>
        /// <param name="areaCode"></param>
        /// <param name="methodName"></param>
        /// <param name="jsonObject"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetInvokeMethod(string areaCode, string methodName, string jsonObject)
        {
            try
            {
                Type instanceType = GetInstance(areaCode);
                // Matches only a public method taking exactly one string; if none exists, method
                // is null and Invoke throws into the catch.
                MethodInfo method = instanceType.GetMethod(methodName, new Type[] { typeof(string) });
                // A fresh instance per call, so the type needs a public parameterless constructor.
                object instance = Activator.CreateInstance(instanceType);
                object[] param = new object[] { jsonObject };
                return (string)method.Invoke(instance, param);
            }
            catch (Exception ex)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles(string.Concat(new string[]
                {
                    "Invoke method failed: ",
                    methodName,
                    Environment.NewLine,
                    ex.Message,
                    Environment.NewLine,
                    ex.StackTrace
                }));
                return null;
            }
        }

        /// <summary>
        /// 根据域名称获取实例化路径
        /// </summary>
        /// <param name="DQXiaQu"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Type GetInstance(string DQXiaQu)
        {
            // Without an assembly name, GetType searches only the calling assembly and mscorlib;
            // areaCode "AB" yields "Alvorio.AB.Bizlogic.FunctionOverwrite".
            Type type = Type.GetType("Alvorio." + DQXiaQu + ".Bizlogic.FunctionOverwrite");
            if (type == null)
            {
                type = Type.GetType("Alvorio.XSDHelper.Common.AreaXSDInfo");
            }
            return type;
        }
    }
}
