/*
 * Adapts the Tekla Structures 2026 API to the QuavoRio.Api abstraction by connecting to the
 * running model and catalog handler, building wrapper objects by reflection, and resolving Tekla
 * assemblies at runtime. The three factory methods share one naming scheme: they derive a
 * "T"-prefixed class name plus a sub-namespace from the input type, look it up under this class's
 * own namespace with Type.GetType, and construct it with Activator. The connect methods fill the
 * inherited currentModel and catalogHandler fields and the shared connected flag.
 * DomainAssemblyResolve locates the Tekla DLLs from the install folder recorded in the registry.
 */
using Jalvavel;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Microsoft.Win32;
using Directory = System.IO.Directory;

namespace QuavoRio.V2026{
    /// <summary>
    /// Version-specific implementation; every lookup is relative to this class's namespace
    /// (QuavoRio.V2026), so wrapper classes must live under it with matching sub-namespaces.
    /// </summary>
    public class TeklaApi2026 : QuavoRio.Api.TApi, QuavoRio.Api.IApi{

        public TeklaApi2026() {
            // The version is used in log tags and, in DomainAssemblyResolve, to build the registry
            // key and folder names.
            version = Api.TeklaVersion.Tekla2026;
        }

        public override void ConnectToCurrentModel() {
            try {
				global::Tekla.Structures.Model.Model model = new global::Tekla.Structures.Model.Model();
				// connected becomes true only when Tekla reports a live connection; otherwise it
				// and currentModel keep their previous values.
				if(model.GetConnectionStatus()){
					model.GetInfo();
					currentModel = new QuavoRio.V2026.Model.TModel(model);
					connected = true;
                }
            }
            catch (Exception ex)  {
                // Failures are logged and printed but not rethrown, so callers must check
                // connected rather than rely on an exception.
                Log.WriteLog(ex, MethodBase.GetCurrentMethod().DeclaringType.FullName, "Tekla.ConnectToCurrentModel" + version, false);
				Console.WriteLine("Error: {0}", ex.Message);
            }
        }

        public override void ConnectToCatalogHandler() {
            try {
				global::Tekla.Structures.Catalogs.CatalogHandler handler = new global::Tekla.Structures.Catalogs.CatalogHandler();
				if(handler.GetConnectionStatus()){
					catalogHandler = new QuavoRio.V2026.Catalogs.TCatalogHandler(handler);
					// Shares the same connected flag as ConnectToCurrentModel, so a true value
					// shows that at least one of the two connections succeeded, not both.
					connected = true;
                }
            }
            catch (Exception ex)  {
                Log.WriteLog(ex, MethodBase.GetCurrentMethod().DeclaringType.FullName, "Tekla.ConnectToCatalogHandler." + version, false);
                Console.WriteLine("Error: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Creates the version-specific implementation of an API type, e.g. for an interface
        /// requested through the abstraction, passing args to its constructor.
        /// </summary>
        public override object CreateNewInstance(Type type, params object[] args) {
            Type classType = null;
			object objectReturn = null;
			string typeName = string.Empty;
			string typeNameSpace = string.Empty;
			
            try {
                typeName = type.Name;
				string myNameSpace = this.GetType().Namespace;

				// Only types under "QuavoRio.Api." are remapped: a leading "I" becomes "T" and
				// the sub-namespace after "QuavoRio.Api." is kept, so the lookup happens under
				// this class's namespace. Other types are looked up by their bare name in this
				// namespace.
				if(type.FullName.Contains("QuavoRio.Api.")){
					if(typeName.Substring(0,1) == "I"){
						typeName = "T" + typeName.Substring(1, typeName.Length - 1);
					}

					// Example: QuavoRio.Api.Model.IBeam gives "Model.IBeam", then "Model", so the
					// lookup below is QuavoRio.V2026.Model.TBeam; QuavoRio.Api.IApi gives "IApi",
					// then "", so the lookup is QuavoRio.V2026.TApi.
					typeNameSpace = type.FullName;
					typeNameSpace = typeNameSpace.Replace("QuavoRio.Api.", string.Empty);
					
					// Without a dot the type sits directly under "QuavoRio.Api.", and removing
					// the type name leaves an empty namespace.
					if(typeNameSpace.Contains(".")){
						typeNameSpace = typeNameSpace.Replace("." + type.Name, string.Empty);
					}else{
						typeNameSpace = typeNameSpace.Replace(type.Name, string.Empty);
					}
				}

				classType = null;
				if(string.IsNullOrEmpty(typeNameSpace)) {
					// Type.GetType with a name that is not assembly-qualified searches only the
					// calling assembly and the core library, so wrappers must be in this assembly.
					classType = Type.GetType(myNameSpace + "." + typeName);
				}else{
					classType = Type.GetType(myNameSpace + "." + typeNameSpace + "." + typeName);
				}

				if(classType != null) {
					// Null or empty args select the parameterless constructor; otherwise a
					// constructor matching the argument types must exist.
					if(args != null) {
						if(args.Length > 0) {
							objectReturn = Activator.CreateInstance(classType, args);
						}else{
							objectReturn = Activator.CreateInstance(classType);
						}
					}else{
						objectReturn = Activator.CreateInstance(classType);
					}
				}
			}catch(Exception ex) {
				objectReturn = null;
				// A constructor that throws reaches here wrapped by reflection, so its inner
				// exception is rethrown to give callers the real error.
				if(ex.InnerException != null) {
					throw ex.InnerException;
				}
				throw ex;
			}

			if(objectReturn == null) {
				// Reached when no class with the derived name exists, so an unmapped type fails
				// loudly instead of returning null.
				throw new TypeLoadException();
			}
			return objectReturn;
        }

        /// <summary>
        /// Wraps a Tekla.Structures object in the matching "T"-prefixed type of this
        /// namespace, whose constructor takes the Tekla object, e.g. Tekla.Structures.Model.Beam
        /// maps to &lt;this namespace&gt;.Model.TBeam.
        /// </summary>
        public override object CreateInstanceFrom(object objectFrom) {
			Type classType = null;
			object objectReturn = null;
			string typeName = string.Empty;
			string typeNameSpace = string.Empty;

			try {
				Type objectFromType = objectFrom.GetType();

				string myNameSpace = this.GetType().Namespace;

				// Objects outside Tekla.Structures leave typeName empty, so no type is
				// looked up and the call ends in TypeLoadException.
				if(objectFromType.FullName.Contains("Tekla.Structures.")){
					typeName = "T" + objectFromType.Name;

					typeNameSpace = objectFromType.FullName;
					// Example: Tekla.Structures.Model.Beam becomes "Model.Beam", then "Model";
					// deeper namespaces keep every segment between "Tekla.Structures." and the
					// type name.
					typeNameSpace = typeNameSpace.Replace("Tekla.Structures.", string.Empty);
					typeNameSpace = typeNameSpace.Replace("." + objectFromType.Name, string.Empty);

				}

				classType = null;
				if(!string.IsNullOrEmpty(typeName)) {
					if(string.IsNullOrEmpty(typeNameSpace)) {
						classType = Type.GetType(myNameSpace + "." + typeName);
					}else{
						classType = Type.GetType(myNameSpace + "." + typeNameSpace + "." + typeName);
					}
				}
				
				if(classType != null) {
					// The wrapper must expose a constructor taking the Tekla object itself.
					objectReturn = Activator.CreateInstance(classType, objectFrom);
				}
				
			}catch(Exception ex) {
				objectReturn = null;
				if(ex.InnerException != null) {
					throw ex.InnerException;
				}
			}

			if(objectReturn == null) {
				// For these listed wrapper names a failed creation yields null; any other failure
				// throws TypeLoadException carrying the source object's full type name.
				if(typeName == "TColor"){
					return null;
				}else if(typeName == "TPoint"){
					return null;
				}else if(typeName == "TVector"){
					return null;
				}else if(typeName == "TNumericFilterExpression"){
					return null;
				}else if(typeName == "TAABB"){
					return null;
				}else if(typeName == "TLine"){
					return null;
				}else if(typeName == "TPolygon"){
					return null;
				}else if(typeName == "TBeam"){
					return null;
				}else if(typeName == "TPart"){
					return null;
				}else if(typeName == "TPolyBeam"){
					return null;
				}else if(typeName == "TSharedCNCOptions"){
					return null;
				}else if(typeName == "TClippingPlane"){
					return null;
				}else if(typeName == "TBooleanPart"){
					return null;
				}else if(typeName == "TContourPlate"){
					return null;
				}else if(typeName == "TEndPlate"){
					return null;
				}else if(typeName == "TNumberingSeries"){
					return null;
				}else if(typeName == "TPlatePart"){
					return null;
				}else if(typeName == "TStudAlongLine"){
					return null;
				}else if(typeName == "TStudCatalogPart"){
					return null;
				}else if(typeName == "TPartList"){
					return null;
				}else if(typeName == "TPolygonFilterPart"){
					return null;
				}else if(typeName == "TRebarProperties"){
					return null;
				}else if(typeName == "TSimpleWeld"){
					return null;
				}else if(typeName == "TTaperedBeam"){
					return null;
				}else if(typeName == "TTiePlatPart"){
					return null;
				}else if(typeName == "TTrimmingPlane"){
					return null;
				}{
					throw new TypeLoadException(objectFrom.GetType().FullName);
				}
			}

			return objectReturn;
		}

        /// <summary>
        /// Rewraps an object from another API implementation: its underlying Obj is taken through
        /// QuavoRio.Api.ITekla and wrapped in this namespace's matching "T" class.
        /// </summary>
        public override object Cast(object objectFrom) {
			object obj = null;
			string typeName = string.Empty;
			string typeNameSpace = string.Empty;
			object objectReturn = null;

			try {
				object myObjFrom;
				Type objectFromType = objectFrom.GetType();

				string myNameSpace = this.GetType().Namespace;

				if(objectFromType.FullName.Contains("Api.Model.Impl.")){
					// An object that does not implement ITekla throws InvalidCastException here,
					// which is caught below and ends in the null check.
					myObjFrom = (QuavoRio.Api.ITekla)objectFrom;
					if(myObjFrom != null){
						obj = ((QuavoRio.Api.ITekla)myObjFrom).Obj;
						objectFromType = obj.GetType();

						if(objectFromType.FullName.Contains("Model.Impl.")){
							typeName = "T" + objectFromType.Name;

							// Example: an Obj of type A.Model.Impl.B.Foo loses "Model.Impl." to
							// give "A.B.Foo", then ".Foo" to give "A.B", so the lookup is
							// QuavoRio.V2026.A.B.TFoo.
							typeNameSpace = objectFromType.FullName;
							typeNameSpace = typeNameSpace.Replace("Model.Impl.", string.Empty);
							typeNameSpace = typeNameSpace.Replace("." + objectFromType.Name, string.Empty);
						}
					}
				}
				
				Type classType = null;
				if(!string.IsNullOrEmpty(typeName)) {
					if(string.IsNullOrEmpty(typeNameSpace)) {
						classType = Type.GetType(myNameSpace + "." + typeName);
					}else{
						classType = Type.GetType(myNameSpace + "." + typeNameSpace + "." + typeName);
					}
				}
				
				if(classType != null) {
					// The wrapper is built from the unwrapped Obj, not from objectFrom, so its
					// constructor must accept the underlying object's type.
					objectReturn = Activator.CreateInstance(classType, obj);
				}
			}catch(Exception ex) {
				objectReturn = null;
				if(ex.InnerException != null) {
					throw ex.InnerException;
				}
			}

			if(objectReturn == null) {
				// Same null-or-throw rule as CreateInstanceFrom, but this list also contains
				// TLogicalFilterExpression and omits TTiePlatPart.
				if(typeName == "TColor"){
					return null;
				}else if(typeName == "TPoint"){
					return null;
				}else if(typeName == "TVector"){
					return null;
				}else if(typeName == "TNumericFilterExpression"){
					return null;
				}else if(typeName == "TLogicalFilterExpression"){
					return null;
				}else if(typeName == "TAABB"){
					return null;
				}else if(typeName == "TLine"){
					return null;
				}else if(typeName == "TPolygon"){
					return null;
				}else if(typeName == "TBeam"){
					return null;
				}else if(typeName == "TPart"){
					return null;
				}else if(typeName == "TPolyBeam"){
					return null;
				}else if(typeName == "TSharedCNCOptions"){
					return null;
				}else if(typeName == "TClippingPlane"){
					return null;
				}else if(typeName == "TBooleanPart"){
					return null;
				}else if(typeName == "TContourPlate"){
					return null;
				}else if(typeName == "TEndPlate"){
					return null;
				}else if(typeName == "TNumberingSeries"){
					return null;
				}else if(typeName == "TPlatePart"){
					return null;
				}else if(typeName == "TStudAlongLine"){
					return null;
				}else if(typeName == "TStudCatalogPart"){
					return null;
				}else if(typeName == "TPartList"){
					return null;
				}else if(typeName == "TPolygonFilterPart"){
					return null;
				}else if(typeName == "TRebarProperties"){
					return null;
				}else if(typeName == "TSimpleWeld"){
					return null;
				}else if(typeName == "TTaperedBeam"){
					return null;
				}else if(typeName == "TTrimmingPlane"){
					return null;
				}{
					throw new TypeLoadException(objectFrom.GetType().FullName);
				}
			}

			return objectReturn;
		}

        public override void TestCode() {
			
		}

		#region Eventos de Dominio
		/// <summary>
		/// AssemblyResolve handler: returning null tells the runtime this handler could not supply
		/// the assembly, so other handlers or the normal failure take over.
		/// </summary>
		public override System.Reflection.Assembly DomainAssemblyResolve(object sender, ResolveEventArgs args) {
			Log.WriteLog(LogEventType.Info, "Event AssemblyResolve: " + args.Name, "DomainAssemblyResolve", "");

			// "Tekla.Structures," with the comma matches only the core assembly, since display
			// names continue with ", Version=..."; other Tekla.Structures.* names are matched by
			// prefix and unrelated assemblies are declined at once.
			if (!(args.Name.StartsWith("Tekla.Structures.Model") || args.Name.StartsWith("Tekla.Structures,") ||
				args.Name.StartsWith("Tekla.Structures.Catalogs") || args.Name.StartsWith("Tekla.Structures.Filtering") || 
				args.Name.StartsWith("Tekla.Structures.Dialog") || args.Name.StartsWith("Tekla.Structures.Drawing") ||
				args.Name.StartsWith("Tekla.Structures.Datatype"))){
				return null;
			}

			// Tekla2026 becomes "2026.0", the per-version subkey under Software\Tekla\Structures.
			string keyRegistryName = version.ToString().Replace("Tekla","") + ".0";
			string assemblyPath = String.Empty;

			try{
				RegistryKey key32 = null;
				// The 32-bit registry view is tried first, and the 64-bit view only when the key
				// is absent there.
				RegistryKey regkey32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
				try{
					key32 = regkey32.OpenSubKey(@"Software\Tekla\Structures", false);
				}finally{
					if(regkey32 != null){regkey32.Dispose();}
				}
				if(key32 == null){
					RegistryKey regkey64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
					try{
						key32 = regkey64.OpenSubKey(@"Software\Tekla\Structures", false);
					}finally{
						if(regkey64 != null){regkey64.Dispose();}
					}
				}

				if(key32 != null){
					using(key32)
					using(RegistryKey version32Key = key32.OpenSubKey(keyRegistryName, false))
					if(version32Key != null){
						using(RegistryKey policiesKey = version32Key.OpenSubKey("Policies", false))
						if(policiesKey != null){
							// The Policies subkey's teklaDirectory value is the install root; a
							// missing key or value leaves assemblyPath empty and the method
							// returns null.
							assemblyPath = policiesKey.GetValue("teklaDirectory", string.Empty).ToString();
						}
					}
				}

				if(!string.IsNullOrEmpty(assemblyPath)){
					if(Directory.Exists(assemblyPath)) {
						// Example: root C:\X gives C:\X\2026.0.1, with C:\X\2026.0.1.x64 as the
						// fallback folder for the DLL.
						string pathDirectory = Path.Combine(assemblyPath, keyRegistryName + ".1");
						string pathDirectoryAux = pathDirectory + ".x64";
						if(!string.IsNullOrEmpty(pathDirectory)) {
							if(Directory.Exists(pathDirectory)) {
								// A display name such as "Tekla.Structures.Model, Version=...,
								// Culture=neutral" yields "Tekla.Structures.Model.dll" from its
								// first comma-separated part.
								string[] text = args.Name.Split(',');
								if(text.Count() > 0) {
									string path = Path.Combine(pathDirectory, (text[0].Trim() + ".dll"));
									if(File.Exists(path)) {
										// LoadFile loads from this exact path rather than through
										// the normal probing rules.
										return System.Reflection.Assembly.LoadFile(path);
									}else{
										// The .x64 folder is only checked when the primary folder
										// exists but lacks the DLL.
										path = Path.Combine(pathDirectoryAux, (text[0].Trim() + ".dll"));
										if(File.Exists(path)) {
											return System.Reflection.Assembly.LoadFile(path);
										}
									}
								}
							}
						}
					}
				}
			}catch(Exception ex) {
				// Errors from the registry or file system are logged and the method still returns
				// null, so a failed lookup never propagates out of the event.
				Log.WriteLog(ex, MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name + "(" + args.Name + ")", "Tekla.DomainAssemblyResolve." + version, false);
				Console.WriteLine("DomainAssemblyResolve: Not Resolve - {0}", args.Name);
			}

			return null;
		}

        public override void DomainUnhandledException(object sender, UnhandledExceptionEventArgs e) {
			// Only Exception objects are logged; any other thrown object is ignored.
			if(e.ExceptionObject is Exception) {
				Log.WriteLog((Exception)e.ExceptionObject, MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name + "()", "Tekla.DomainUnhandledException." + version, false);
			}
		}
		#endregion

    }
}
