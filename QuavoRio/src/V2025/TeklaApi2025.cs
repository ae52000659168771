/*
 * Connects to a running Tekla Structures 2025 model and catalog, and maps between the program's
 * abstract types and wrapper classes in this class's own namespace. The two connect methods set
 * the inherited fields currentModel, catalogHandler and connected, and log any failure instead of
 * throwing it. The three factory methods work the same way: they rewrite a type's full name with
 * string replacements, look that name up with Type.GetType under this class's namespace, and build
 * the match with Activator. The two domain handlers log unhandled exceptions and load a few System
 * assemblies from the Tekla install folder, which is found in the registry through the version
 * string.
 */
using ValvoNia.Base;
using QuavoRio.Api;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace QuavoRio.V2025 {

    public class TeklaApi2025 : TApi, IApi
    {
        /// <summary>
        /// Fixes version to Tekla2025; that value appears in every log message here and builds both
        /// the registry subkey and the bin folder path in DomainAssemblyResolve.
        /// </summary>
        public TeklaApi2025()
        {
            version = TeklaVersion.Tekla2025;
        }

        public override void ConnectToCurrentModel()
        {
            try
            {
                global::Tekla.Structures.Model.Model tm = new global::Tekla.Structures.Model.Model();
                // When the connection check is false nothing is assigned, so currentModel and
                // connected keep whatever values they already had.
                if(tm.GetConnectionStatus())
                {
                    tm.GetInfo();
                    currentModel = new global::QuavoRio.V2025.Model.TModel(tm);
                    connected = true;
                }
            }
            catch (Exception e)
            {
                // The exception is logged and printed but not rethrown, so a failed attempt leaves
                // the fields unchanged.
                Log.WriteLog(e, "Tekla 2025", "ConnectToCurrentModel V" + version.ToString(), false);
                Console.WriteLine("Error: {0}", e.Message);
            }
        }

        public override void ConnectToCatalogHandler()
        {
            try
            {
                global::Tekla.Structures.Catalogs.CatalogHandler tm = new global::Tekla.Structures.Catalogs.CatalogHandler();
                if (tm.GetConnectionStatus())
                {
                    catalogHandler = new global::QuavoRio.V2025.Catalogs.TCatalogHandler(tm);
                    // This is the same flag the model connection sets, so connected becomes true
                    // after either connection succeeds.
                    connected = true;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "ConnectToCatalogHandler", "ConnectToCatalogHandler V" + version.ToString(), false);
                Console.WriteLine("Error: {0}", e.Message);
            }
        }

        /// <summary>
        /// Resolves the concrete class for an abstract type by name and constructs it, throwing
        /// TypeLoadException when no class matches.
        /// </summary>
        public override object CreateNewInstance(Type type, params object[] args)
        {
            Type t;
            object o = null;
            string typeN = string.Empty;
            string nspace = string.Empty;
            try
            {
                typeN = type.Name;
                string nspace2015 = this.GetType().Namespace;
                // Only names containing the shared prefix are rewritten; any other type keeps its
                // own Name and an empty nspace, so the lookup goes straight under this class's
                // namespace.
                if (type.FullName.Contains(global::QuavoRio.V2018.TeklaApi2018.TeklaSkeyPreName))
                {
                    if (typeN.Substring(0, 1) == "I")
                    {
                        typeN = "T" + typeN.Substring(1, typeN.Length - 1);
                    }
                    nspace = type.FullName;
                    // Replace removes every occurrence of the prefix; if what remains is
                    // "Model.IBeam", removing ".IBeam" below leaves nspace "Model" and the lookup
                    // becomes "QuavoRio.V2025.Model.TBeam".
                    nspace = nspace.Replace(global::QuavoRio.V2018.TeklaApi2018.TeklaSkeyPreName, string.Empty);
                    if (nspace.Contains("."))
                    {
                        nspace = nspace.Replace("." + type.Name, string.Empty);
                    }
                    else
                    {
                        // With no dot left, the remainder is just the type name, so nspace ends up
                        // empty and the class is looked up directly under this namespace.
                        nspace = nspace.Replace(type.Name, string.Empty);
                    }
                }
                t = null;
                if (string.IsNullOrEmpty(nspace))
                {
                    // Type.GetType with a name that has no assembly qualifier searches only the
                    // calling assembly and mscorlib, so the matching class must live in this
                    // assembly.
                    t = Type.GetType(nspace2015 + "." + typeN);
                }
                else
                {
                    t = Type.GetType(nspace2015 + "." + nspace + "." + typeN);
                }

                if (t != null)
                {
                    // A null args and an empty args array both use the parameterless constructor.
                    if (args != null)
                    {
                        if (args.Length > 0)
                        {
                            o = Activator.CreateInstance(t, args);
                        }
                        else
                        {
                            o = Activator.CreateInstance(t);
                        }
                    }
                    else
                    {
                        o = Activator.CreateInstance(t);
                    }
                }
            }
            catch (Exception e)
            {
                o = null;
                // Activator.CreateInstance wraps constructor exceptions in
                // TargetInvocationException, so unwrapping lets callers see the constructor's own
                // exception.
                if (e.InnerException != null)
                {
                    throw e.InnerException;
                }
                throw e;
            }

            // Reached when the name lookup found no class; the exception carries no type name.
            if (o == null)
            {
                throw new TypeLoadException();
            }
            return o;
        }


        /// <summary>
        /// Wraps a Tekla API object in the matching T-prefixed class, whose constructor receives
        /// the original object as its single argument.
        /// </summary>
        public override object CreateInstanceFrom(object objectFrom)
        {
            Type t;
            object o = null;
            string typeN = string.Empty;
            string nspace = string.Empty;
            try
            {
                Type tf = objectFrom.GetType();
                string nspace2025 = this.GetType().Namespace;
                if (tf.FullName.Contains("Tekla.Structures."))
                {
                    // For "Tekla.Structures.Model.Beam", typeN becomes "TBeam" and nspace becomes
                    // "Model", so the lookup is "QuavoRio.V2025.Model.TBeam".
                    typeN = "T" + tf.Name;
                    nspace = tf.FullName;
                    nspace = nspace.Replace("Tekla.Structures.", string.Empty);
                    nspace = nspace.Replace("." + tf.Name, string.Empty);
                }
                t = null;
                // Objects from outside Tekla.Structures leave typeN empty, so no lookup happens
                // and o stays null.
                if (!string.IsNullOrEmpty(typeN))
                {
                    if (string.IsNullOrEmpty(nspace))
                    {
                        t = Type.GetType(nspace2025 + "." + typeN);
                    }
                    else
                    {
                        t = Type.GetType(nspace2025 + "." + nspace + "." + typeN);
                    }
                }
                if (t != null)
                {
                    // The wrapper needs a constructor that accepts the source object; otherwise
                    // Activator throws and the catch below takes over.
                    o = Activator.CreateInstance(t, new object[] { objectFrom });
                }
            }
            catch (Exception e)
            {
                // Only exceptions with an inner exception are rethrown; any other is swallowed,
                // and the null check below decides the outcome.
                o = null;
                if (e.InnerException != null)
                {
                    throw e.InnerException;
                }
            }
            // For each name listed below, a missing wrapper returns null to the caller; any other
            // name, including an empty one, throws TypeLoadException carrying the source type's
            // full name.
            if (o == null)
            {
                if (typeN == "TObject")
                {
                }
                else if (typeN == "TAlias")
                {
                }
                else if (typeN == "TAssembly")
                {
                }
                else if (typeN == "TBeam")
                {
                }
                else if (typeN == "TBolt")
                {
                }
                else if (typeN == "TBoltArray")
                {
                }
                else if (typeN == "TBoltMatrix")
                {
                }
                else if (typeN == "TContourPlate")
                {
                }
                else if (typeN == "TCrossSection")
                {
                }
                else if (typeN == "TCylinder")
                {
                }
                else if (typeN == "TEdge")
                {
                }
                else if (typeN == "TFace")
                {
                }
                else if (typeN == "TFrame")
                {
                }
                else if (typeN == "TLocation")
                {
                }
                else if (typeN == "TMesh")
                {
                }
                else if (typeN == "TModel")
                {
                }
                else if (typeN == "TPart")
                {
                }
                else if (typeN == "TPolygon")
                {
                }
                else if (typeN == "TSolid")
                {
                }
                else if (typeN == "TVector")
                {
                }
                else if (typeN == "TLine")
                {
                }
                else if (typeN == "TPoint")
                {
                }
                else if (typeN == "TCircle")
                {
                }
                else if (typeN == "TArc")
                {
                }
                else if (typeN == "TCoordinateSystem")
                {
                }
                else
                {
                    throw new TypeLoadException(objectFrom.GetType().FullName);
                }
            }
            return o;
        }


        /// <summary>
        /// Unwraps an object from the program's own wrapper types through ITekla.Obj and rewraps
        /// the inner Tekla object in a Tekla-prefixed class from this namespace.
        /// </summary>
        public override object Cast(object objectFrom)
        {
            object o = null;
            object obj = null;
            string typeN = string.Empty;
            string nspace = string.Empty;
            try
            {
                Type tf = objectFrom.GetType();
                string nspace2025 = this.GetType().Namespace;
                if (tf.FullName.Contains(
                                           global::QuavoRio.V2018.TeklaApi2018.TeklaSkeyPreName
                                        )
                    )
                {
                    // The explicit cast throws InvalidCastException when the object does not
                    // implement ITekla; the catch swallows it, so the outcome falls to the name
                    // check below.
                    global::QuavoRio.Api.ITekla skeyObj = (global::QuavoRio.Api.ITekla)objectFrom;
                    if (skeyObj != null)
                    {
                        obj = skeyObj.Obj;
                        tf = obj.GetType();
                        if (tf.FullName.Contains("Tekla."))
                        {
                            // For an inner type "Tekla.Structures.Model.Beam", typeN becomes
                            // "TeklaBeam" and nspace becomes "Structures.Model", so the lookup is
                            // "QuavoRio.V2025.Structures.Model.TeklaBeam".
                            typeN = "Tekla" + tf.Name;
                            nspace = tf.FullName;
                            nspace = nspace.Replace("Tekla.", string.Empty);
                            nspace = nspace.Replace("." + tf.Name, string.Empty);
                        }
                    }
                }
                Type t = null;
                if (!(string.IsNullOrEmpty(typeN)))
                {
                    if (string.IsNullOrEmpty(nspace))
                    {
                        t = Type.GetType(nspace2025 + "." + typeN);
                    }
                    else
                    {
                        t = Type.GetType(nspace2025 + "." + nspace + "." + typeN);
                    }
                }
                if (t != null)
                {
                    // The new instance is given the unwrapped inner object, not objectFrom itself.
                    o = Activator.CreateInstance(t, new object[] { obj });
                }
            }
            catch (Exception e)
            {
                // As in CreateInstanceFrom, only exceptions with an inner exception escape; the
                // rest end up at the name check below.
                o = null;
                if (e.InnerException != null)
                {
                    throw e.InnerException;
                }
            }
            // Listed names return null when unresolved; anything else, including an empty typeN,
            // throws TypeLoadException carrying objectFrom's type name.
            if (o == null)
            {
                if (typeN == "TeklaAssemblyClass") { }
                else if (typeN == "TeklaWarpsurfaceClass") { }
                else if (typeN == "TeklaBeamClass") { }
                else if (typeN == "TeklaBoltArrayClass") { }
                else if (typeN == "TeklaBoltCircleClass") { }
                else if (typeN == "TeklaBoltStandardClass") { }
                else if (typeN == "TeklaBoltXYListClass") { }
                else if (typeN == "TeklaCast_unit") { }
                else if (typeN == "TeklaCloseAreaProperty") { }
                else if (typeN == "TeklaCoordinateSystem") { }
                else if (typeN == "TeklaCutPlaneClass") { }
                else if (typeN == "TeklaDefaultCutSolidTools") { }
                else if (typeN == "TeklaEdge") { }
                else if (typeN == "TeklaExtremaClass") { }
                else if (typeN == "TeklaFace") { }
                else if (typeN == "TeklaFolderClass") { }
                else if (typeN == "TeklaFrame") { }
                else if (typeN == "TeklaGiboBar") { }
                else if (typeN == "TeklaGiboBrepClass") { }
                else if (typeN == "TeklaGiboCylinder") { }
                else if (typeN == "TeklaGiboSphere") { }
                else if (typeN == "TeklaLastCreatedInfo") { }
                else if (typeN == "TeklaLineSegment") { }
                else if (typeN == "TeklaMesh") { }
                else if (typeN == "TeklaMirror") { }
                else if (typeN == "TeklaModel") { }
                else
                {
                    throw new TypeLoadException(objectFrom.GetType().FullName);
                }
            }
            return o;
        }

        public override void TestCode()
        {

        }

        /// <summary>
        /// Every request is logged, but only the System assembly families listed below are looked
        /// up in the Tekla bin folder; for all others this returns null, which the runtime reads as
        /// "not resolved here".
        /// </summary>
        public override System.Reflection.Assembly DomainAssemblyResolve(object sender, System.ResolveEventArgs args)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, "DomainAssemblyResolve - " + args.Name, "", "");

            if (args.Name.StartsWith("System.Runtime")
                || args.Name.StartsWith("System.Net")
                || args.Name.StartsWith("System.CodeDom")
                || args.Name.StartsWith("System.Threading")
                || args.Name.StartsWith("System.ValueTuple")
                || args.Name.StartsWith("System.Diagnostics.DiagnosticSource")
                || args.Name.StartsWith("System.Console")
                )
            {
                // When version prints as "Tekla2025", v is "2025.0"; it names both the registry
                // subkey and the version folder under the install directory.
                string v = version.ToString().Replace("Tekla", "") + ".0";
                try
                {
                    string tklDir = string.Empty;
                    RegistryKey key = null;
                    // The 32-bit registry view is read first, and the 64-bit view only when the
                    // key is absent there. The base key is disposed after OpenSubKey, and the
                    // subkey it returned is disposed once it has been read below.
                    using (RegistryKey bkey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                    {
                        key = bkey.OpenSubKey(@"Software\Tekla\Structures", false);
                    }
                    if (key == null)
                    {
                        using (RegistryKey bkey64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                        {
                            key = bkey64.OpenSubKey(@"Software\Tekla\Structures", false);
                        }
                    }
                    if (key != null)
                    {
                        // Disposes the Structures key opened above, together with the version
                        // subkey, once InstallDir has been read.
                        using (key)
                        using (var tKey = key.OpenSubKey(v, false))
                        {
                            if (tKey != null)
                            {
                                using (var tOKey = tKey.OpenSubKey("Identity", false))
                                {
                                    if (tOKey != null)
                                    {
                                        // A missing InstallDir value yields an empty string, which
                                        // skips the file search below and returns null.
                                        tklDir = tOKey.GetValue("InstallDir", string.Empty).ToString();
                                    }
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(tklDir))
                    {
                        if (System.IO.Directory.Exists(tklDir))
                        {
                            // With an InstallDir of D:\Tekla, this gives
                            // D:\Tekla\2025.0\Environments\common\bin.
                            string tklAsm = Path.Combine(tklDir, v + @"\Environments\common\bin");
                            if (!string.IsNullOrEmpty(tklAsm))
                            {
                                if (System.IO.Directory.Exists(tklAsm))
                                {
                                    var list = args.Name.Split(',');
                                    if (list.Count() > 0)
                                    {
                                        var fileName = Path.Combine(tklAsm, list[0].Trim() + ".dll");
                                        if (File.Exists(fileName))
                                        {
                                            // LoadFile loads exactly this path rather than
                                            // probing, so the DLL from the Tekla bin folder is
                                            // used.
                                            return Assembly.LoadFile(fileName); 
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Registry or file errors are logged and printed, and the method then returns
                    // null like any other unresolved case.
                    Log.WriteLog(e, "DomainAssemblyResolve - " + args.Name + " not loaded", "DomainAssemblyResolve V" + version.ToString(), false);
                    Console.WriteLine("Error loading: {0}", args.Name);
                }
            }
            return null;
        }

        public override void DomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Only exception objects are logged; any other ExceptionObject is ignored.
            if (e.ExceptionObject is Exception)
                Log.WriteLog((Exception)e.ExceptionObject, "DomainUnhandledException", "DomainUnhandledException V" + version.ToString(), false);
        }
    }
}
