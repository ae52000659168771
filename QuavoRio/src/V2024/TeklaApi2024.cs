/*
 * Wraps the Tekla Structures 2024 API behind the shared QuavoRio interfaces. It connects to the
 * running model and catalog servers, and it uses reflection to map API interface types and native
 * Tekla objects to wrapper classes under this class's namespace. It also loads Tekla assemblies
 * from the install folder that the registry points to. The constructor sets the inherited version,
 * which later drives the registry subkey, the folder name and every log suffix. The two connect
 * methods store wrappers in the inherited fields and share one connected flag.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using QuavoRio.Api;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Directory = System.IO.Directory;

namespace QuavoRio.V2024
{
    /// <summary>
    /// Version-specific implementation that the shared API code calls through IApi; all type
    /// lookups resolve against this class's namespace, so wrapper classes must sit under it.
    /// </summary>
    public class TeklaApi2024 : TApi, IApi
    {

        /// <summary>
        /// The version must be set here before any method runs, because DomainAssemblyResolve
        /// builds its registry key and folder name from it.
        /// </summary>
        public TeklaApi2024()
        {
            base.version = TeklaVersion.Tekla2024;
        }

		/// <summary>
		/// Wraps the model and sets connected only when GetConnectionStatus reports true; otherwise
		/// nothing changes and no error is raised. Exceptions are logged and printed but not
		/// rethrown, so callers must check connected.
		/// </summary>
		public override void ConnectToCurrentModel()
        {
            try
            {
                global::Tekla.Structures.Model.Model model = new global::Tekla.Structures.Model.Model();
                if (model.GetConnectionStatus())
                {
                    base.currentModel = new Model.TModel(model);
                    model.GetInfo();
                    connected = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "An error occured while trying to connect to Tekla ModelServer.", "An error occured while trying to connect to Tekla ModelServer:TeklaApi2024:ConnectToCurrentModel()" + base.version.ToString(), false);
                Console.WriteLine("An error occured while trying to connect to Tekla ModelServer \n {0}", ex.Message);
            }

        }

        /// <summary>
        /// Follows the same pattern as ConnectToCurrentModel and sets the same connected flag, so a
        /// true flag does not show which of the two connections succeeded.
        /// </summary>
        public override void ConnectToCatalogHandler()
        {
            try
            {
                global::Tekla.Structures.Catalogs.CatalogHandler catalogHandler = new global::Tekla.Structures.Catalogs.CatalogHandler();
                if (catalogHandler.GetConnectionStatus())
                {
					base.catalogHandler = new Catalogs.TCatalogHandler(catalogHandler);
                    connected = true;
				}
			}
            catch (Exception ex)
            {
                Log.WriteLog(ex, "An error occured while trying to connect to Tekla CatalogServer.", "An error occured while trying to connect to Tekla CatalogServer. \n TeklaApi2024:ConnectToCatalogHandler()." + base.version.ToString(), false);
                Console.WriteLine("An error occured while trying to connect to Tekla CatalogServer. \n {0}", ex.Message);
            }

        }

        /// <summary>
        /// Maps an API type to its wrapper by name. For QuavoRio.Api.Model.IBeam the name becomes
        /// TBeam and the sub-namespace Model, so QuavoRio.V2024.Model.TBeam is looked up. For
        /// QuavoRio.Api.IModel the sub-namespace is empty, so the lookup is QuavoRio.V2024.TModel.
        /// </summary>
        public override object CreateNewInstance(Type type, params object[] args)
        {
            Type type2 = null;
            object result = null;
            string text = string.Empty;
            string text2 = string.Empty;
            try
            {
                text = type.Name;
                string @namespace = GetType().Namespace;
                if (type.FullName.Contains("QuavoRio.Api."))
                {
                    // A leading "I" becomes "T", so "IBeam" becomes "TBeam".
                    if (text.Substring(0, 1) == "I")
                    {
                        text = "T" + text.Substring(1, text.Length - 1);
                    }
                    text2 = type.FullName;
                    text2 = text2.Replace("QuavoRio.Api.", string.Empty);
                    if (text2.Contains("."))
                    {
                        // Drops the ".Name" tail to leave only the sub-namespace, for example
                        // "Model.IBeam" becomes "Model".
                        text2 = text2.Replace("." + type.Name, string.Empty);
                    }
                    else
                    {
                        text2 = text2.Replace(type.Name, string.Empty);
                    }
                }
                type2 = null;
                // With no "QuavoRio.Api." in the full name the sub-namespace stays empty and only the bare
                // name is looked up in this namespace.
                if (string.IsNullOrEmpty(text2))
                {
                    // Type.GetType with a namespace-qualified name searches only the calling
                    // assembly and mscorlib, so wrappers must live in this assembly.
                    type2 = System.Type.GetType(@namespace + "." + text);
                }
                else
                {
                    type2 = System.Type.GetType(@namespace + "." + text2 + "." + text);
                }

                if (type2 != null)
                {
                    // Null or empty args select the parameterless constructor; otherwise a
                    // constructor matching the argument types must exist.
                    if (args != null && args.Length != 0)
                    {
                        result = System.Activator.CreateInstance(type2, args);
                    }
                    else
                    result = System.Activator.CreateInstance(type2);
                }
			}
			catch (Exception ex)
			{
				result = null;
				// Activator wraps constructor failures in TargetInvocationException, so the inner
				// exception is rethrown to surface the constructor's own error.
				if (ex.InnerException != null)
				{
					throw ex.InnerException;
				}
				else
				{
					throw ex;
				}
			}
			// A wrapper type that is not found leaves result null, which is reported as a
			// TypeLoadException with no message.
			if (result == null)
			{
				throw new TypeLoadException();
			}
			return result;
		}


		/// <summary>
		/// Wraps a native Tekla object. Tekla.Structures.Model.Beam gives the name TBeam and the
		/// sub-namespace Model, so QuavoRio.V2024.Model.TBeam is built with the object as its only
		/// constructor argument.
		/// </summary>
		public override object CreateInstanceFrom(object objectFrom)
		{
			Type type = null;
			object result = null;
			string text = string.Empty;
			string text2 = string.Empty;
			try
			{
				Type type2 = objectFrom.GetType();
				string @namespace = GetType().Namespace;
				// Objects outside Tekla.Structures leave the name empty, so no
				// lookup happens and the call ends in TypeLoadException.
				if (type2.FullName.Contains("Tekla.Structures."))
				{
					text = "T" + type2.Name;
					text2 = type2.FullName;
                    text2 = text2.Replace("Tekla.Structures.", string.Empty);
					text2 = text2.Replace("." + type2.Name, string.Empty);
				}
				type = null;
				if (!string.IsNullOrEmpty(text))
				{
					if (string.IsNullOrEmpty(text2))
					{
						type = System.Type.GetType(@namespace + "." + text);
					}
					else
					{
						type = System.Type.GetType(@namespace + "." + text2 + "." + text);
					}
				}
				if (type != null)
				{
					result = System.Activator.CreateInstance(type, objectFrom);
				}
				else
				{
					result = null;
				}
			}
			catch (Exception ex)
			{
				// Only exceptions that carry an inner exception are rethrown here; others are
				// swallowed, and the null result falls through to the check below.
				result = null;
				if (ex.InnerException != null)
				{
					throw ex.InnerException;
				}
			}
			if (result == null)
			{
				// When no wrapper was produced, a TypeLoadException naming the object's type is
				// thrown unless the computed name is one of those listed, in which case null is
				// returned.
				if (text != "V19e" && text != "V19i" && text != "V20" && text != "V21" && text != "V23" && text != "V24" && text != "V19eCatalogs" && text != "V19iCatalogs" && text != "V20Catalogs" && text != "V21Catalogs" && text != "V23Catalogs" && text != "V24Catalogs" && text != "V19eModel" && text != "V19iModel" && text != "V20Model" && text != "V21Model" && text != "V23Model" && text != "V24Model" && text != "V19eModel.ModelObjects" && text != "V19iModel.ModelObjects" && text != "V20Model.ModelObjects" && text != "V21Model.ModelObjects" && text != "V23Model.ModelObjects" && text != "V24Model.ModelObjects")
				{
					throw new TypeLoadException(objectFrom.GetType().FullName);
				}
			}
			return result;
		}

		/// <summary>
		/// Rewraps an existing wrapper. It acts only when the object's type name contains ".V20"
		/// and the object implements ITekla; it then uses the wrapped Obj. A wrapped type A.V20.B.C
		/// gives the name V20C and the sub-namespace A.B.
		/// </summary>
		public override object Cast(object objectFrom)
		{
			Type type = null;
			object result = null;
			string text = string.Empty;
			string text2 = string.Empty;
			try
			{
				Type type2 = objectFrom.GetType();
				string @namespace = GetType().Namespace;
				if (type2.FullName.Contains(".V20"))
				{
					// An object that does not implement ITekla leaves the name empty, so no lookup
					// happens and the check at the end throws TypeLoadException.
					QuavoRio.Api.ITekla tekla = objectFrom as QuavoRio.Api.ITekla;
					if (tekla != null)
					{
						type2 = tekla.Obj.GetType();
						if (type2.FullName.Contains(".V20"))
						{
							text = "V20" + type2.Name;
							text2 = type2.FullName;
							text2 = text2.Replace(".V20", string.Empty);
							text2 = text2.Replace("." + type2.Name, string.Empty);
						}
					}
					type = null;
					if (!string.IsNullOrEmpty(text))
					{
						if (string.IsNullOrEmpty(text2))
						{
							type = System.Type.GetType(@namespace + "." + text);
						}
						else
						{
							type = System.Type.GetType(@namespace + "." + text2 + "." + text);
						}
					}
					if (type != null)
					{
						// The new wrapper receives the inner object, not the outer wrapper passed
						// in.
						result = System.Activator.CreateInstance(type, tekla.Obj);
					}
				}
			}
			catch (Exception ex)
			{
				result = null;
				if (ex.InnerException != null)
				{
					throw ex.InnerException;
				}
			}
			if (result == null)
			{
				if (text != "V19e" && text != "V19i" && text != "V20" && text != "V21" && text != "V23" && text != "V24" && text != "V19eCatalogs" && text != "V19iCatalogs" && text != "V20Catalogs" && text != "V21Catalogs" && text != "V23Catalogs" && text != "V24Catalogs" && text != "V19eModel" && text != "V19iModel" && text != "V20Model" && text != "V21Model" && text != "V23Model" && text != "V24Model" && text != "V19eModel.ModelObjects" && text != "V19iModel.ModelObjects" && text != "V20Model.ModelObjects" && text != "V21Model.ModelObjects" && text != "V23Model.ModelObjects" && text != "V24Model.ModelObjects")
				{
					throw new TypeLoadException(objectFrom.GetType().FullName);
				}
			}
			return result;
		}

		public override void TestCode()
        {
        }

        /// <summary>
        /// AssemblyResolve handler. Every request is logged, and framework, Visual Studio, Visual
        /// Basic and compiler assemblies are skipped. Other assemblies are searched for in the
        /// Tekla install folder.
        /// </summary>
        public override System.Reflection.Assembly DomainAssemblyResolve(object sender, ResolveEventArgs args)
        {
            Log.WriteLog(LogEventType.Do, "AssemblyResolve = " + args.Name, "", "");
            if (!args.Name.StartsWith("mscorlib") && !args.Name.StartsWith("System.") && !args.Name.StartsWith("Microsoft.VisualStudio.")&& !args.Name.StartsWith("Microsoft.VisualBasic")&& !args.Name.StartsWith("VBCSCompiler"))
            {
                // TeklaVersion.Tekla2024 gives "2024.", which is used both as the registry subkey
                // name and as the prefix of the folder under the data directory.
                string versionString = version.ToString().Replace("Tekla", "") + ".";
                try
                {
                    string dllPath = string.Empty;
                    RegistryKey sIKey = null;
                    // The 32-bit registry view is tried first, and the 64-bit view only if
                    // Software\Tekla\Structures is missing there.
                    using (RegistryKey localMachineX86 = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32))
                        sIKey = localMachineX86.OpenSubKey("Software\\Tekla\\Structures", false);

                    if (sIKey == null)
                        using (var localMachineX64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                                sIKey = localMachineX64.OpenSubKey("Software\\Tekla\\Structures", false);

                    if (sIKey != null)
                    {
                        using (sIKey)
                        using (RegistryKey yearSubKey = sIKey.OpenSubKey(versionString, false))
                        if (yearSubKey != null)
                        {
                            using (RegistryKey environmentsSubKey = yearSubKey.OpenSubKey("Environments", false))
                            if (environmentsSubKey != null)
                            {
                                // TEMPLATE_XSDATADIR under the version's Environments key gives
                                // the root folder; if the value is missing, the empty default
                                // makes the search below stop.
                                dllPath = environmentsSubKey.GetValue("TEMPLATE_XSDATADIR", string.Empty).ToString();
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(dllPath))
                    {
                        if (Directory.Exists(dllPath))
                        {
                            // With data directory D this becomes D\2024.nt\bin\applications\Tekla
                            // Structures\bin.
                            string pathDrawings = Path.Combine(dllPath, versionString + "nt\\bin\\applications\\Tekla Structures\\bin");
                            if (!string.IsNullOrEmpty(pathDrawings) && Directory.Exists(pathDrawings))
                            {
                                // A request such as "Tekla.Structures.Model, Version=...,
                                // Culture=..." splits on commas, and the trimmed first part plus
                                // ".dll" gives the file name.
                                string[] argumentParts = args.Name.Split(',');
                                string dllPathString = Path.Combine(pathDrawings, argumentParts[0].Trim() + ".dll");
                                if (argumentParts.Count() > 0)
                                {
                                    if (File.Exists(dllPathString))
                                    {
                                        // LoadFile loads that exact path; in every other case the
                                        // method returns null and the runtime treats the assembly
                                        // as unresolved.
                                        return System.Reflection.Assembly.LoadFile(dllPathString);
                                    }
                                }
                            }
                        }
                    }
				}
                catch (Exception ex)
                {
                    // Failures while reading the registry or loading the file are logged and
                    // printed, and the method then returns null.
                    Log.WriteLog(ex, "Error Loading Assembly = " + args.Name + " - ", "Error Loading Assembly - TeklaApi2024:DomainAssemblyResolve()" + version.ToString(), false);
                    Console.WriteLine("Error Loading Assembly \n {0}", args.Name);
                }
            }
			return null;
		}

        /// <summary>
        /// Only exception objects that derive from Exception are logged; any other thrown object is
        /// ignored.
        /// </summary>
        public override void DomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			if ((e.ExceptionObject is Exception))
			{
				Log.WriteLog((Exception)e.ExceptionObject, "Unhandled Appdomain Error", "TeklaApi2024:DomainUnhandledException()" + version.ToString(), false);
			}
		}

	}
}
