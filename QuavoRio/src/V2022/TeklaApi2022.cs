/*
 * Version-specific entry point that binds the shared API to the native Tekla Structures libraries.
 * The connect calls probe the running application for a model and a catalog handler, store
 * wrappers in inherited fields and raise the shared connected flag on success. Three reflection
 * factories turn API types or wrapper objects into classes in this assembly's namespace. Each
 * rewrites type names with marker strings from av.ti, resolves the result with Type.GetType and
 * builds it with Activator.CreateInstance. CreateNewInstance builds from a type and arguments,
 * CreateInstanceFrom wraps a given object, and Cast rewraps the native object inside an ITekla
 * wrapper.
 */
using QuavoRio.Api;
using QuavoRio.V2022.Catalogs;
using QuavoRio.V2022.Model;
using System;

namespace QuavoRio.V2022
{
    public class TeklaApi2022 : TApi, IApi
    {
        /// <summary>
        /// Records the release this implementation targets in the inherited version field.
        /// </summary>
        public TeklaApi2022()
        {
            version = TeklaVersion.Tekla2022;
        }

        /// <summary>
        /// Opens a native Model and keeps it only when GetConnectionStatus reports true, calling
        /// GetInfo before wrapping. Any exception is swallowed, and a false status leaves
        /// currentModel and connected unchanged, so callers must check connected rather than wait
        /// for an error.
        /// </summary>
        public override void ConnectToCurrentModel()
        {
            try
            {
                global::Tekla.Structures.Model.Model nativeModel = new global::Tekla.Structures.Model.Model();
                if (nativeModel.GetConnectionStatus())
                {
                    nativeModel.GetInfo();
                    currentModel = new TModel(nativeModel);
                    connected = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Follows the same pattern for the catalog handler and sets the same connected flag. That
        /// flag therefore becomes true when either connection succeeds and does not say which one.
        /// </summary>
        public override void ConnectToCatalogHandler()
        {
            try
            {
                global::Tekla.Structures.Catalogs.CatalogHandler nativeCatalogHandler = new global::Tekla.Structures.Catalogs.CatalogHandler();
                if (nativeCatalogHandler.GetConnectionStatus())
                {
                    catalogHandler = new TCatalogHandler(nativeCatalogHandler);
                    connected = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps an API type to a class in this namespace and creates it. The type name is rewritten
        /// only when the full name contains av.ti(10450); otherwise ns stays empty and the
        /// unchanged type name is looked up directly under the current namespace.
        /// </summary>
        public override object CreateNewInstance(Type type, params object[] args)
        {
            Type nativeType;
            object apiObjecct = null;
            string instanceName = String.Empty;
            string ns = String.Empty;
            try
            {
                instanceName = type.Name;
                string currentNamespace = this.GetType().Namespace;
                if (type.FullName.Contains(av.ti(10450)))
                {
                    // A name whose first character equals av.ti(10492) has that character replaced
                    // by av.ti(10490). A five-character name, for example, keeps its last four
                    // characters after the new prefix.
                    if (instanceName.Substring(0, 1) == av.ti(10492))
                    {
                        instanceName = av.ti(10490) + instanceName.Substring(1, instanceName.Length - 1);
                    }
                    // ns becomes the full name with av.ti(10450) removed, then stripped of
                    // av.ti(10488) followed by the type name when av.ti(10488) occurs, or else of
                    // just the type name.
                    ns = type.FullName;
                    ns = ns.Replace(av.ti(10450), string.Empty);
                    if (ns.Contains(av.ti(10488)))
                    {
                        ns = ns.Replace(av.ti(10488) + type.Name, string.Empty);
                    }
                    else
                    {
                        ns = ns.Replace(type.Name, string.Empty);
                    }
                }
                nativeType = null;
                // An empty ns gives currentNamespace + av.ti(10488) + name; otherwise ns sits
                // between two copies of av.ti(10488). Type.GetType with a name that is not
                // assembly-qualified searches only the executing assembly and the core library, so
                // the target class must live there.
                if (string.IsNullOrEmpty(ns))
                {
                    nativeType = System.Type.GetType(currentNamespace + av.ti(10488) + instanceName);
                }
                else
                {
                    nativeType = System.Type.GetType(currentNamespace + av.ti(10488) + ns + av.ti(10488) + instanceName);
                }
                if (nativeType != null)
                {
                    // Null or empty args use the parameterless constructor. Otherwise a
                    // constructor matching the argument types must exist, or CreateInstance
                    // throws.
                    if (args != null && args.Length > 0)
                    {
                        apiObjecct = Activator.CreateInstance(nativeType, args);
                    }
                    else
                    {
                        apiObjecct = Activator.CreateInstance(nativeType);
                    }
                }
            }
            catch (Exception ex)
            {
                apiObjecct = null;
                // Reflection wraps exceptions thrown inside the constructor, so the inner
                // exception is rethrown to surface the original error. Any other exception is
                // rethrown as it is.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw ex;
            }
            // A name that resolves to no type leaves apiObjecct null, and that is reported as a
            // TypeLoadException.
            if (apiObjecct == null)
            {
                throw new TypeLoadException();
            }
            return apiObjecct;
        }

        /// <summary>
        /// Builds a wrapper around an existing object from its runtime type. When that type's full
        /// name contains av.ti(10525), the wrapper name is av.ti(10539) plus the type name and a
        /// namespace part is derived. The wrapper is then created with objectFrom as its single
        /// constructor argument.
        /// </summary>
        public override object CreateInstanceFrom(object objectFrom)
        {
            Type nativeType;
            object apiObjecct = null;
            string instanceName = string.Empty;
            string ns = string.Empty;
            try
            {
                Type typeFrom = objectFrom.GetType();
                string currentNamespace = this.GetType().Namespace;
                if (typeFrom.FullName.Contains(av.ti(10525)))
                {
                    instanceName = av.ti(10539) + typeFrom.Name;
                    ns = typeFrom.FullName;
                    ns = ns.Replace(av.ti(10525), string.Empty);
                    ns = ns.Replace(av.ti(10537) + typeFrom.Name, string.Empty);
                }
                nativeType = null;
                // Without the marker, instanceName stays empty and no lookup is tried, so control
                // falls through to the checks after the try block.
                if (!string.IsNullOrEmpty(instanceName))
                {
                    if (string.IsNullOrEmpty(ns))
                    {
                        nativeType = System.Type.GetType(currentNamespace + av.ti(10537) + instanceName);
                    }
                    else
                    {
                        nativeType = System.Type.GetType(currentNamespace + av.ti(10537) + ns + av.ti(10537) + instanceName);
                    }
                }
                if (nativeType != null)
                {
                    apiObjecct = Activator.CreateInstance(nativeType, objectFrom);
                }
            }
            catch (Exception ex)
            {
                // Only exceptions carrying an inner exception are rethrown; any other is dropped
                // here and handled below as a failed lookup.
                apiObjecct = null;
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
            }
            if (apiObjecct == null)
            {
                // When no wrapper was made, an instanceName that matches a value in this chain
                // returns null. Any other name raises a TypeLoadException carrying objectFrom's
                // full type name.
                if (instanceName == av.ti(10551))
                {
                }
                else if (instanceName == av.ti(10559))
                {
                }
                else if (instanceName == av.ti(10562))
                {
                }
                else if (instanceName == av.ti(10581))
                {
                }
                else if (instanceName == av.ti(10585))
                {
                }
                else if (instanceName == av.ti(10605))
                {
                }
                else if (instanceName == av.ti(10623))
                {
                }
                else if (instanceName == av.ti(10629))
                {
                }
                else if (instanceName == av.ti(10634))
                {
                }
                else if (instanceName == av.ti(10654))
                {
                }
                else if (instanceName == av.ti(10664))
                {
                }
                else if (instanceName == av.ti(10680))
                {
                }
                else if (instanceName == av.ti(10690))
                {
                }
                else if (instanceName == av.ti(10709))
                {
                }
                else if (instanceName == av.ti(10727))
                {
                }
                else if (instanceName == av.ti(10731))
                {
                }
                else if (instanceName == av.ti(10751))
                {
                }
                else if (instanceName == av.ti(10745))
                {
                }
                else if (instanceName == av.ti(13834))
                {
                }
                else if (instanceName == av.ti(13848))
                {
                }
                else if (instanceName == av.ti(13865))
                {
                }
                else if (instanceName == av.ti(13886))
                {
                }
                else if (instanceName == av.ti(13889))
                {
                }
                else if (instanceName == av.ti(13913))
                {
                }
                else if (instanceName == av.ti(13932))
                {
                }
                else
                {
                    throw new TypeLoadException(objectFrom.GetType().FullName);
                }
            }
            return apiObjecct;
        }

        /// <summary>
        /// Rewraps the native object held inside an ITekla wrapper. If objectFrom's type name
        /// contains av.ti(14066) and it implements ITekla, its Obj is taken. When that object's
        /// type name contains av.ti(13594), a wrapper named av.ti(13608) plus the native type name
        /// is resolved in this namespace and built around it.
        /// </summary>
        public override object Cast(object objectFrom)
        {
            string apiInstanceName = string.Empty;
            Type nativeType;
            object innerObject = null;
            object nativeObject = null;
            string instanceNativeName = string.Empty;
            try
            {
                Type typeFrom = objectFrom.GetType();
                string currentNamespace = this.GetType().Namespace;
                if (typeFrom.FullName.Contains(av.ti(14066)))
                {
                    // A matching type that does not implement ITekla leaves instanceNativeName
                    // empty, so no type is resolved.
                    ITekla tObject = objectFrom as ITekla;
                    if (tObject != null)
                    {
                        innerObject = tObject.Obj;
                        typeFrom = innerObject.GetType();
                        if (typeFrom.FullName.Contains(av.ti(13594)))
                        {
                            instanceNativeName = av.ti(13608) + typeFrom.Name;
                            apiInstanceName = typeFrom.FullName;
                            apiInstanceName = apiInstanceName.Replace(av.ti(13594), string.Empty);
                            apiInstanceName = apiInstanceName.Replace(av.ti(13622) + typeFrom.Name, string.Empty);
                        }
                    }
                }
                nativeType = null;
                if (!string.IsNullOrEmpty(instanceNativeName))
                {
                    if (string.IsNullOrEmpty(apiInstanceName))
                    {
                        nativeType = System.Type.GetType(currentNamespace + av.ti(13622) + instanceNativeName);
                    }
                    else
                    {
                        nativeType = System.Type.GetType(currentNamespace + av.ti(13622) + apiInstanceName + av.ti(13622) + instanceNativeName);
                    }
                }
                if (nativeType != null)
                {
                    // The inner native object, not objectFrom itself, goes to the constructor, so
                    // the new wrapper is handed the same native instance.
                    nativeObject = Activator.CreateInstance(nativeType, innerObject);
                }
            }
            catch (Exception ex)
            {
                // As in CreateInstanceFrom, only exceptions carrying an inner exception propagate.
                nativeObject = null;
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
            }
            if (nativeObject == null)
            {
                // Names in this chain return null when no wrapper was built; any other name throws
                // a TypeLoadException with objectFrom's type name.
                if (instanceNativeName == av.ti(13620))
                {
                }
                else if (instanceNativeName == av.ti(13628))
                {
                }
                else if (instanceNativeName == av.ti(13647))
                {
                }
                else if (instanceNativeName == av.ti(13650))
                {
                }
                else if (instanceNativeName == av.ti(13670))
                {
                }
                else if (instanceNativeName == av.ti(13674))
                {
                }
                else if (instanceNativeName == av.ti(13692))
                {
                }
                else if (instanceNativeName == av.ti(13698))
                {
                }
                else if (instanceNativeName == av.ti(13719))
                {
                }
                else if (instanceNativeName == av.ti(13723))
                {
                }
                else if (instanceNativeName == av.ti(13749))
                {
                }
                else if (instanceNativeName == av.ti(13765))
                {
                }
                else if (instanceNativeName == av.ti(13775))
                {
                }
                else if (instanceNativeName == av.ti(13778))
                {
                }
                else if (instanceNativeName == av.ti(13796))
                {
                }
                else if (instanceNativeName == av.ti(13800))
                {
                }
                else if (instanceNativeName == av.ti(13820))
                {
                }
                else if (instanceNativeName == av.ti(12806))
                {
                }
                else if (instanceNativeName == av.ti(12823))
                {
                }
                else if (instanceNativeName == av.ti(12837))
                {
                }
                else if (instanceNativeName == av.ti(12854))
                {
                }
                else if (instanceNativeName == av.ti(12859))
                {
                }
                else if (instanceNativeName == av.ti(12878))
                {
                }
                else if (instanceNativeName == av.ti(12902))
                {
                }
                else if (instanceNativeName == av.ti(12905))
                {
                }
                else
                {
                    throw new TypeLoadException(objectFrom.GetType().FullName);
                }
            }
            return nativeObject;
        }

        public override void TestCode()
        {
        }
    }
}
