// Written to fill the names that Path3D.ReadXml (src/Geometry/Path3D.cs) compares element names with; no piece held them.
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    public partial class Path3D
    {
        /// <summary>
        /// The type whose element ReadXml reads, its namespace (the library) and its name.
        /// </summary>
        private static readonly Type path3DType = typeof(Path3D);
        private static readonly string path3DLib = path3DType.Namespace;
        private static readonly string path3D = path3DType.Name;

        /// <summary>
        /// The separator of a qualified name, as a character and as a string.
        /// </summary>
        private const char dot = '.';
        private const string sdot = ".";

        private static Type typeOf<T>()
        {
            return typeof(T);
        }

        /// <summary>
        /// The qualified name lib.name.
        /// </summary>
        private static string typeName(string lib, string name)
        {
            return lib + sdot + name;
        }

        private static string tn(string lib, string name)
        {
            return typeName(lib, name);
        }

        /// <summary>
        /// The name of type, which must be T or derive from it.
        /// </summary>
        private static string typeNameOf<T>(Type type)
        {
            if (!typeof(T).IsAssignableFrom(type))
                throw new ArgumentException("type");
            return type.Name;
        }
    }

    /// <summary>
    /// The names of a type that Path3D.ReadXml accepts for an element.
    /// </summary>
    internal static class Path3DTypeNames
    {
        /// <summary>
        /// The XML element name: the XmlRoot name when the type has one, otherwise its name.
        /// </summary>
        public static string xn(this Type type)
        {
            XmlRootAttribute root = type.GetCustomAttribute<XmlRootAttribute>();
            return root != null && !string.IsNullOrEmpty(root.ElementName) ? root.ElementName : type.Name;
        }

        /// <summary>
        /// The fully qualified name.
        /// </summary>
        public static string fqn(this Type type)
        {
            return type.FullName;
        }
    }
}
