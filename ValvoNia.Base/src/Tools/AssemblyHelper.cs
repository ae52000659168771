/*
 * Finds the classes in an assembly file that implement a given interface. The public method
 * validates its arguments and creates a Loader through a new AppDomain whose base directory is the
 * current one. It asks the Loader for the matching types and unloads that domain in a finally
 * block, even when loading throws. Loader loads the file, keeps only class types and tests each
 * one with ImplementsInterface, an extension method that matches by exact type equality.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Security.Policy;

namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// 验证程序集是否有实现类
    /// </summary>
    public static class AssemblyHelper
    {
        /// <summary>
        /// 判断该接口是否实现了某接口
        /// </summary>
        /// <param name="type"></param>
        /// <param name="interfaceType"></param>
        /// <returns></returns>
        public static bool ImplementsInterface(this Type type, Type interfaceType)
        {
            int i;
            Type[] types;
            types = type.GetInterfaces();

            for (i = 0; i < types.Length; i++)
            {
                // GetInterfaces also lists interfaces inherited through base types and other
                // interfaces, so indirect implementations match. An open generic interface does
                // not match its constructed forms.
                if (types[i] == interfaceType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取指定程序集中实现指定接口的类
        /// </summary>
        /// <param name="assemblyPath">程序集路径</param>
        /// <param name="interfaceType">要判断实现的接口</param>
        /// <returns>实现指定接口的类</returns>
        public static Type[] GetTypesInAssemblyImplementInterfaceType(string assemblyPath, Type interfaceType)
        {
            // Whitespace-only paths are rejected as well as null and empty ones.
            if (string.IsNullOrEmpty(assemblyPath) || string.IsNullOrWhiteSpace(assemblyPath))
            {
                throw new ArgumentNullException(nameof(assemblyPath));
            }
            if (interfaceType == null)
            {
                throw new ArgumentNullException(nameof(interfaceType));
            }

            // Non-interface types are refused, because the search only compares against
            // implemented interfaces.
            if (!interfaceType.IsInterface)
            {
                throw new ArgumentException(nameof(interfaceType));
            }

            AppDomain domain;
            AppDomainSetup ads = new AppDomainSetup();
            ads.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            ads.ApplicationName = "AssemblyScaner";
            domain = AppDomain.CreateDomain("AssemblyScaner", null, ads);
            try
            {
                return ((Loader)domain.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName, typeof(Loader).FullName)).GetTypesInAssemblyImplementInterfaceType(assemblyPath, interfaceType);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }

    [Serializable]
    public class Loader
    {
        public Type[] GetTypesInAssemblyImplementInterfaceType(string filename, Type interfaceType)
        {
            int i;
            Type t;
            // A missing file yields null, whereas an existing assembly with no matches yields an
            // empty array.
            if (File.Exists(filename))
            {
                Assembly ass = Assembly.LoadFrom(filename);
                List<Type> list = new List<Type>();

                if (ass != null)
                {
                    Type[] ttt = ass.GetTypes();
                    for (i = 0; i < ttt.Length; i++)
                    {
                        t = ttt[i];

                        // Abstract classes pass this test, but interfaces and structs do not.
                        if (t.IsClass)
                        {
                            if (AssemblyHelper.ImplementsInterface(t, interfaceType))
                                list.Add(t);
                        }
                    }
                }
                return list.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Reads the whole file with one Read call into a buffer sized to the file length, then
        /// closes the stream.
        /// </summary>
        public static byte[] GetBytesFile(string filename)
        {
            FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read);
            byte[] bts = new byte[(int)file.Length];
            file.Read(bts, 0, bts.Length);
            file.Close();
            return bts;
        }
    }
}
