/*
 * Maps CAD file types to their file extensions, display titles and file-dialog filter strings, and
 * works out a type from a file name's extension. It also routes conversion and parsing to
 * converter classes loaded by reflection from assemblies in the executable's folder.
 * GetExtensionForType is the base table that the filter builders and the name lookup all go
 * through, and the dialog filter also needs GetTitleForType for its caption. ConvertCam3D and
 * GetFromString share one static cache from file type to converter class, which is filled the
 * first time a type is requested. Each call then creates a fresh converter instance, and both
 * methods swallow every exception and return null on any failure.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ValvoNia.Cad
{
    public static partial class CadFile
    {
        /// <summary>
        /// Every call returns a new array, so a caller may change it freely. Types with no case,
        /// Unknown included, throw InvalidOperationException instead of returning null.
        /// </summary>
        public static string[] GetExtensionForType(CadFileType type)
        {
            string[] returnValue = null;

            switch (type)
            {
                case CadFileType.DSTV:
                    returnValue = new string[] { Extension_DSTV, Extension_DSTV_O1, Extension_DSTV_O2, Extension_DSTV_O3 };
                    break;

                case CadFileType.CAM3D:
                    returnValue = new string[] { Extension_SP };
                    break;

                case CadFileType.CAM:
                    returnValue = new string[] { Extension_BUILD };
                    break;

                case CadFileType.FNC:
                    returnValue = new string[] { Extension_FNC };
                    break;

                case CadFileType.IFC:
                    returnValue = new string[] { Extension_IFC_FC2, Extension_IFC_FC4, Extension_IFC_XC};
                    break;

                case CadFileType.STEP:
                    returnValue = new string[] { Extension_STP, Extension_STEP};
                    break;

                case CadFileType.Autocad:
                    returnValue = new string[] { Extension_DXF, Extension_DWG };
                    break;

                case CadFileType.Tekla:
                    returnValue = new string[] { Extension_TXML };
                    break;

                case CadFileType.STL:
                    returnValue = new string[] { Extension_STL};
                    break;

                default:
                    throw new InvalidOperationException();
            }
            return returnValue;
        }

        /// <summary>
        /// Autocad uses the DXF title even though its extension list also holds DWG. Any type with
        /// no case here throws InvalidOperationException.
        /// </summary>
        public static string GetTitleForType(CadFileType type)
        {
            switch (type)
            {
                case CadFileType.DSTV:
                    return Title_DSTV;

                case CadFileType.CAM3D:
                    return Title_CAM3D;

                case CadFileType.CAM:
                    return Title_CAM;

                case CadFileType.FNC:
                    return Title_FNC;

                case CadFileType.IFC:
                    return Title_IFC;

                case CadFileType.STEP:
                    return Title_STEP;

                case CadFileType.Autocad:
                    return Title_DXF;

                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Joins the type's extensions into a semicolon-separated wildcard list: two extensions a
        /// and b give "*.a;*.b", and a single extension gives "*.a".
        /// </summary>
        public static string GetFilterExtensionForType(CadFileType type)
        {
            string[] extensions = GetExtensionForType(type);
            string returnedValue = string.Empty;
            for (int i = 0; i < extensions.Length; i++)
            {
                // The separator goes only between entries, so the result has no leading or
                // trailing semicolon.
                if (i > 0)
                {
                    returnedValue += ";";
                }
                returnedValue += string.Format("*.{0}", extensions[i]);
            }
            return returnedValue;
        }

        /// <summary>
        /// Builds a filter in the description|pattern form used by .NET file dialogs: title T with
        /// extensions a and b gives "T (*.a;*.b)|*.a;*.b". The pattern part is built the same way
        /// as in GetFilterExtensionForType.
        /// </summary>
        public static string GetFileDialogFilterForType(CadFileType type)
        {
            string[] extensions = GetExtensionForType(type);
            string filterExtensions = string.Empty;
            for (int i = 0; i < extensions.Length; i++)
            {
                if (i > 0)
                {
                    filterExtensions += ";";
                }
                filterExtensions += string.Format("*.{0}", extensions[i]);
            }
            String title = GetTitleForType(type);
            // {1} is used twice so the visible caption shows the same patterns the dialog applies.
            // Only the title goes through Traduction.TradWord.
            return String.Format("{0} ({1})|{1}", Traduction.TradWord(title), filterExtensions);
        }

        /// <summary>
        /// Returns the first type whose extension list matches the file's extension, trying types
        /// in the order Enum.GetValues yields them. A null or empty name, or a name with no
        /// extension, gives Unknown. Matching ignores case, so "Part.DXF" matches an extension
        /// constant written in either case.
        /// </summary>
        public static CadFileType GetFileTypeFromFileName(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                // GetExtension returns the text from the last dot, such as ".stp", and removing
                // the dot leaves "stp" to compare with the bare extension constants.
                string ext = System.IO.Path.GetExtension(fileName).Replace(".", "");
                if (!string.IsNullOrEmpty(ext))
                {
                    foreach (CadFileType fileType in Enum.GetValues(typeof(CadFileType)))
                    {
                        // Unknown is skipped because GetExtensionForType has no case for it and
                        // would throw.
                        if (fileType != CadFileType.Unknown)
                        {
                            string[] extensions = GetExtensionForType(fileType);
                            if (extensions != null && extensions.Length > 0)
                            {
                                for (int i = 0; i < extensions.Length; i++)
                                {
                                    string sca_extension = extensions[i].ToLower();

                                    // An entry containing "*" is treated as a prefix once the "*"
                                    // is removed: "ab*" matches "ab", "abc" and so on. Other
                                    // entries must match exactly.
                                    if (sca_extension.Contains("*"))
                                    {
                                        if (ext.ToLower().StartsWith(sca_extension.Replace("*", "")))
                                        {
                                            return fileType;
                                        }
                                    }
                                    else if (ext.ToLower() == sca_extension)
                                    {
                                        return fileType;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            return CadFileType.Unknown;
        }

        /// <summary>
        /// Shared by ConvertCam3D and GetFromString, it maps a file type to the converter class
        /// found for it and is created on first use. A type that never gets an entry triggers an
        /// assembly scan on every request.
        /// </summary>
        static Dictionary<CadFileType, Type> convertersCache;
        /// <summary>
        /// Finds the converter class for the type, either from the cache or by scanning an
        /// assembly, creates a new instance and delegates to its ConvertCam3D, passing options
        /// through unchanged. Returns null when no converter is found, when the instance reports a
        /// different FileType, or when anything throws.
        /// </summary>
        public static ICadFile ConvertCam3D(CadFileType fileType, ICam3DItem cam3D, object options = null)
        {
            try
            {
                if (convertersCache == null)
                {
                    convertersCache = new Dictionary<CadFileType, Type>();
                }
                if (!convertersCache.ContainsKey(fileType))
                {
                    string dllName = string.Empty;
                    string name = Enum.GetName(typeof(CadFileType), fileType);
                    // The name must be longer than one character for the Substring(1, ...) below.
                    // Every type except FNC uses the general conversion assembly.
                    if (!string.IsNullOrEmpty(name) && name.Length > 1)
                    {
                        dllName = "ValvoNia.Cad.Conversion.CadFile.dll";
                        if (fileType == CadFileType.FNC)
                        {
                            // Only the first letter stays upper-case, so FNC becomes "Fnc" and the
                            // file is ValvoNia.Cad.Conversion.CadFile.Fnc.dll.
                            dllName = "ValvoNia.Cad.Conversion.CadFile."
                                + name.ToUpperInvariant().Substring(0, 1)
                                + name.ToLowerInvariant().Substring(1, name.Length - 1) + ".dll";
                        }
                        if (dllName.Contains(".dll"))
                        {
                            string fullPath = Path.Combine(Variables.ExecutableFolder, dllName);
                            if (File.Exists(fullPath))
                            {
                                Assembly aDLL = Assembly.LoadFrom(fullPath);
                                if (aDLL != null)
                                {
                                    // Each class implementing ICadFile is instantiated through its
                                    // parameterless constructor just to read IsConverter and
                                    // FileType. A class without such a constructor makes Activator
                                    // throw, which ends the scan and, through the outer catch,
                                    // gives null.
                                    Type[] types = aDLL.GetTypes();
                                    for (int i = 0; i < types.Length; i++)
                                    {
                                        Type type = types[i];
                                        if (type.IsClass
                                            && (type.GetInterface(typeof(ICadFile).FullName) != null))
                                        {
                                            ICadFile cadConverter = Activator.CreateInstance(type) as ICadFile;
                                            if (cadConverter != null)
                                            {
                                                if (cadConverter.IsConverter())
                                                {
                                                    // Entries are keyed by what the converter reports,
                                                    // not by the requested type, so one scan can also
                                                    // fill entries for other types.
                                                    if (!convertersCache.ContainsKey(cadConverter.FileType))
                                                    {
                                                        convertersCache.Add(cadConverter.FileType, type);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // If the scan found nothing for this type, no entry is stored and the next call
                // scans again.
                if (convertersCache.ContainsKey(fileType)
                    && convertersCache[fileType] != null)
                {
                    ICadFile cadConverter = Activator.CreateInstance(convertersCache[fileType]) as ICadFile;
                    // The fresh instance must report the same type it was cached under before it
                    // is used.
                    if ((cadConverter != null)
                        && cadConverter.FileType == fileType)
                    {
                        return cadConverter.ConvertCam3D(cam3D, options);
                    }
                }
            }
            catch { }
            // Reached after a swallowed exception or when no matching converter exists.
            return null;
        }

        /// <summary>
        /// Uses the same discovery and caching as ConvertCam3D, then hands the content string to
        /// the converter's GetFromString. Because the cache is shared, a type already cached by
        /// either method is not scanned again, whichever assembly it came from.
        /// </summary>
        public static ICadFile GetFromString(CadFileType fileType, string content)
        {
            try
            {
                if (convertersCache == null)
                {
                    convertersCache = new Dictionary<CadFileType, Type>();
                }
                if (!convertersCache.ContainsKey(fileType))
                {
                    string dllName = string.Empty;
                    string name = Enum.GetName(typeof(CadFileType), fileType);
                    if (!string.IsNullOrEmpty(name) && name.Length > 1)
                    {
                        // Unlike ConvertCam3D, every type gets its own assembly name: DSTV becomes
                        // ValvoNia.Cad.Conversion.CadFile.Dstv.dll and Autocad becomes
                        // ValvoNia.Cad.Conversion.CadFile.Autocad.dll.
                        dllName = "ValvoNia.Cad.Conversion.CadFile."
                            + name.ToUpperInvariant().Substring(0, 1)
                            + name.ToLowerInvariant().Substring(1, name.Length - 1) + ".dll";
                        if (dllName.Contains(".dll"))
                        {
                            string fullPath = Path.Combine(Variables.ExecutableFolder, dllName);
                            if (File.Exists(fullPath))
                            {
                                Assembly aDLL = Assembly.LoadFrom(fullPath);
                                if (aDLL != null)
                                {
                                    Type[] types = aDLL.GetTypes();
                                    for (int i = 0; i < types.Length; i++)
                                    {
                                        Type type = types[i];
                                        if (type.IsClass
                                            && (type.GetInterface(typeof(ICadFile).FullName) != null))
                                        {
                                            ICadFile cadConverter = Activator.CreateInstance(type) as ICadFile;
                                            if (cadConverter != null)
                                            {
                                                if (cadConverter.IsConverter())
                                                {
                                                    // Keyed by the converter's own FileType. The first
                                                    // class found for a type wins.
                                                    if (!convertersCache.ContainsKey(cadConverter.FileType))
                                                    {
                                                        convertersCache.Add(cadConverter.FileType, type);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (convertersCache.ContainsKey(fileType)
                    && convertersCache[fileType] != null)
                {
                    ICadFile cadConverter = Activator.CreateInstance(convertersCache[fileType]) as ICadFile;
                    if ((cadConverter != null)
                        && cadConverter.FileType == fileType)
                    {
                        // The converter's result is returned unchanged. Null comes back only when
                        // no converter was found or something threw.
                        return cadConverter.GetFromString(content);
                    }
                }
            }
            catch { }
            return null;
        }
    }
}
