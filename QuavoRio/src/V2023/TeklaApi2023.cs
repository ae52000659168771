/*
 * Implements the Tekla Structures 2023 adapter: it connects to the running model and the catalog
 * handler and builds wrapper objects by reflection. CreateNewInstance maps an API type under
 * QuavoRio.Api to a T-prefixed class under this adapter's namespace. CreateInstanceFrom wraps a
 * native Tekla.Structures object in the T-prefixed class of the same name, and Cast takes an
 * existing wrapper's native Solid object and wraps it again. All three build a full type name from
 * strings and resolve it with Type.GetType, so each wrapper class must sit in the matching
 * sub-namespace, carry the T-prefixed name and have a constructor that fits the arguments.
 */
using QuavoRio.Api;
using System;

namespace QuavoRio.V2023
{
    /// <summary>
    /// The fields set in this class (version, connected, currentModel and catalogHandler) are
    /// inherited from TApi.
    /// </summary>
    public class TeklaApi2023 : TApi, IApi
    {
        public TeklaApi2023()
        {
            version = TeklaVersion.Tekla2023;
        }

        /// <summary>
        /// Builds a new native Model and, only if it reports a live connection, wraps it in a
        /// TModel and marks the adapter connected; any exception is swallowed, so a failure leaves
        /// currentModel and connected as they were.
        /// </summary>
        public override void ConnectToCurrentModel()
        {
            try
            {
                global::Tekla.Structures.Model.Model teklaModel = new global::Tekla.Structures.Model.Model();

                if (teklaModel.GetConnectionStatus())
                {
                    // The information returned by GetInfo is not kept; the call runs before the
                    // model is wrapped.
                    teklaModel.GetInfo();
                    currentModel = new Model.TModel(teklaModel);
                    connected = true;
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Follows the same pattern for the catalog handler and sets the same connected flag, so
        /// connected becomes true after either connection succeeds and does not tell which one did.
        /// </summary>
        public override void ConnectToCatalogHandler()
        {
            try
            {
                global::Tekla.Structures.Catalogs.CatalogHandler teklaCatalogHandler = new global::Tekla.Structures.Catalogs.CatalogHandler();

                if (teklaCatalogHandler.GetConnectionStatus())
                {
                    catalogHandler = new Catalogs.TCatalogHandler(teklaCatalogHandler);
                    connected = true;
                };

            }
            catch
            { }
        }

        /// <summary>
        /// Maps an interface under QuavoRio.Api to the "T" type of the same sub-namespace under this
        /// adapter's namespace and instantiates it; throws TypeLoadException when no such type
        /// resolves.
        /// </summary>
        public override object CreateNewInstance(Type type, params object[] args)
        {
            // t and createdObject start null, so the check after the try sees null when no type
            // was found or built.
            Type t = null;
            object createdObject = null;
            string typeName = string.Empty, 
                typeNamespace = string.Empty;

            try
            {
                typeName = type.Name;
                // this.GetType() is the runtime type, so the lookup uses the namespace of the
                // actual adapter class, which is QuavoRio.V2023 for this class itself.
                string ns = this.GetType().Namespace;

                // Only types under "QuavoRio.Api." are remapped; for any other type
                // typeNamespace stays empty and the lookup uses the bare name directly under this
                // namespace.
                if (type.FullName.Contains("QuavoRio.Api."))
                {
                    // A leading "I" becomes "T", so a request for IPoint looks up TPoint.
                    if (typeName.Substring(0, 1) == "I")
                        typeName = "T" + typeName.Substring(1, typeName.Length - 1);
                    typeNamespace = type.FullName;
                    // "QuavoRio.Api.Solid.IEdge" becomes "Solid.IEdge" before the type name is cut off.
                    typeNamespace = typeNamespace.Replace("QuavoRio.Api.", string.Empty);

                    // The cut uses the original type.Name (IEdge, not TEdge), because that is what
                    // the full name holds: Solid.IEdge minus .IEdge leaves Solid. With no dot, as
                    // for QuavoRio.Api.IIdentifier, the rest is just the name, so clearing it
                    // leaves typeNamespace empty.
                    if (typeNamespace.Contains("."))
                        typeNamespace = typeNamespace.Replace("." + type.Name, string.Empty);
                    else
                        typeNamespace = typeNamespace.Replace(type.Name, string.Empty);
                }
                

                t = null;

                // Type.GetType with a name that carries no assembly searches only the calling
                // assembly and mscorlib, so the T class must be in this adapter's assembly; the
                // two examples resolve to QuavoRio.V2023.Solid.TEdge and
                // QuavoRio.V2023.TIdentifier.
                if (string.IsNullOrEmpty(typeNamespace))
                    t = Type.GetType(ns + "." + typeName);
                else
                    t = Type.GetType(ns + "." + typeNamespace + "." + typeName);

                // A name that does not resolve leaves t null, so nothing is created and the check
                // after the catch throws.
                if (t != null)
                {
                    // With arguments, Activator picks the public constructor that matches their
                    // runtime types, such as TIdentifier(int) for a single int. With none, which
                    // is also what a call passing no params arguments sends, the parameterless
                    // constructor is used.
                    if (args != null && args.Length > 0)
                        createdObject = Activator.CreateInstance(t, args);
                    else
                        createdObject = Activator.CreateInstance(t);
                }
            }

            catch (Exception ex)
            {
                createdObject = null;

                // Activator wraps an exception thrown by the constructor in a
                // TargetInvocationException, so rethrowing the inner exception hands the caller
                // the constructor's own error; an exception without an inner one is rethrown as it
                // is.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                else
                {
                    throw ex;
                };
            }

            // Reached only when no exception was thrown, so this covers a type that did not
            // resolve; the TypeLoadException carries no type name.
            if (createdObject == null)
            {
                throw new TypeLoadException();
            }

            return createdObject;
        }

        /// <summary>
        /// Wraps a native object in the "T"-prefixed type of the same name and sub-namespace under
        /// this adapter's namespace (Tekla.Structures.Model.Beam -> Model.TBeam), passing the object to its single-argument constructor.
        /// </summary>
        public override object CreateInstanceFrom(object objectFrom)
        {
            // t and outputObject start null and the two names start empty, which the check after
            // the try relies on when the lookup is skipped or fails.
            Type t = null;
            object outputObject = null;
            string interfaceTypeName = string.Empty,
                interfaceTypeNamespace = string.Empty;

            try
            {

                // objectFrom must be non-null; its runtime type, not the declared one, decides
                // which wrapper is looked up.
                Type exportedType = objectFrom.GetType();
                string ns = this.GetType().Namespace;

                if (exportedType.FullName.Contains("Tekla.Structures."))
                {
                    // For example, with Tekla.Structures.Geometry3d.Point the name becomes TPoint
                    // and the namespace text becomes Geometry3d.Point and then Geometry3d, so the
                    // lookup is QuavoRio.V2023.Geometry3d.TPoint.
                    interfaceTypeName = "T" + exportedType.Name;
                    interfaceTypeNamespace = exportedType.FullName;
                    interfaceTypeNamespace = interfaceTypeNamespace.Replace("Tekla.Structures.", string.Empty);
                    interfaceTypeNamespace = interfaceTypeNamespace.Replace("." + exportedType.Name, string.Empty);
                    
                };

                t = null;

                // An object outside Tekla.Structures leaves interfaceTypeName empty, so no
                // lookup is attempted and the result is null.
                if (string.IsNullOrEmpty(interfaceTypeName) == false)
                {
                    if (string.IsNullOrEmpty(interfaceTypeNamespace))
                        t = Type.GetType(ns + "." + interfaceTypeName);
                    else
                        t = Type.GetType(ns + "." + interfaceTypeNamespace + "." + interfaceTypeName);
                };

                if (t != null)
                {
                    // The wrapper needs a public constructor that accepts the native object as its
                    // one argument.
                    outputObject = Activator.CreateInstance(t, new object[] { objectFrom });
                };
            }

            catch (Exception ex)
            {
                // Unlike CreateNewInstance, this catch does not rethrow an exception without an
                // inner one; such an exception only leaves outputObject null for the check below.
                outputObject = null;

                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                };
            }

            // When nothing was built, the names listed below return null instead of failing, and
            // any other name throws a TypeLoadException carrying the native type's full name. An
            // empty name, left by an object outside Tekla.Structures, matches none of them and
            // also throws.
            if (outputObject == null)
            {
                if (interfaceTypeName != "TIdentifier")
                {
                    if (interfaceTypeName != "IIdentifier")
                    {
                        if (interfaceTypeName != "TPoint")
                        {
                            if (interfaceTypeName != "IPoint")
                            {
                                if (interfaceTypeName != "TVector")
                                {
                                    if (interfaceTypeName != "IVector")
                                    {
                                        if (interfaceTypeName != "TCoordinateSystem")
                                        {
                                            if (interfaceTypeName != "ICoordinateSystem")
                                            {
                                                if (interfaceTypeName != "TTransformationPlane")
                                                {
                                                    if (interfaceTypeName != "ITransformationPlane")
                                                    {
                                                        if (interfaceTypeName != "TLine")
                                                        {
                                                            if (interfaceTypeName != "ILine")
                                                            {
                                                                if (interfaceTypeName != "TPlane")
                                                                {
                                                                    if (interfaceTypeName != "IPlane")
                                                                    {
                                                                        if (interfaceTypeName != "TPolygon")
                                                                        {
                                                                            if (interfaceTypeName != "IPolygon")
                                                                            {
                                                                                if (interfaceTypeName != "TBoundingBox")
                                                                                {
                                                                                    if (interfaceTypeName != "IBoundingBox")
                                                                                    {
                                                                                        if (interfaceTypeName != "TContourPlate")
                                                                                        {
                                                                                            if (interfaceTypeName != "IContourPlate")
                                                                                            {
                                                                                                if (interfaceTypeName != "TBoltArray")
                                                                                                {
                                                                                                    if (interfaceTypeName != "IBoltArray")
                                                                                                    {
                                                                                                        if (interfaceTypeName != "TBolt")
                                                                                                        {
                                                                                                            if (interfaceTypeName != "IBolt")
                                                                                                            {
                                                                                                                if (interfaceTypeName != "TPart")
                                                                                                                {
                                                                                                                    throw new TypeLoadException(objectFrom.GetType().FullName);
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
                                }
                            }
                        }
                    }
                }
            };

            // The result is null when one of the listed names had no wrapper class to build.
            return outputObject;
        }

        /// <summary>
        /// Unwraps an ITekla wrapper to its native Tekla.Structures.Solid object and wraps that
        /// again in the matching "T"-prefixed type under this adapter's namespace.
        /// </summary>
        public override object Cast(object objectFrom)
        {
            // interfaceTypeName stays empty unless a wrapper around a native Solid object is seen,
            // and the final check treats an empty name as a failure.
            object teklaObject = null;
            string interfaceTypeName = string.Empty;
            object createdObject = null;
            string interfaceTypeNamespace = string.Empty;

            try
            {
                Type exportedType = objectFrom.GetType();
                string ns = this.GetType().Namespace;

                // Only objects whose type name contains .V, as the QuavoRio.V2023 wrappers do, are
                // unwrapped; any other object skips to the check below with an empty name and
                // throws.
                if (exportedType.FullName.Contains(".V"))
                {
                    // The direct cast throws InvalidCastException for a non-ITekla object; that
                    // exception has no inner one, so the catch swallows it and the empty name
                    // leads to a TypeLoadException.
                    ITekla iTeklaObject = (ITekla)objectFrom;
                    if (iTeklaObject != null)
                    {
                        // Obj is the native object behind the wrapper, and its type, not the
                        // wrapper's, drives the lookup.
                        teklaObject = iTeklaObject.Obj;
                        exportedType = teklaObject.GetType();
                        // Only native Solid types get a name, so a wrapper around any other native
                        // object ends in the TypeLoadException below.
                        if (exportedType.FullName.Contains("Tekla.Structures.Solid."))
                        {
                            interfaceTypeName = "T" + exportedType.Name;
                            interfaceTypeNamespace = exportedType.FullName;
                            // Tekla.Structures.Solid.Edge leaves the namespace "Solid", so the
                            // lookup becomes ns + ".Solid.TEdge".
                            interfaceTypeNamespace = interfaceTypeNamespace.Replace("Tekla.Structures.", string.Empty);
                            interfaceTypeNamespace = interfaceTypeNamespace.Replace("." + exportedType.Name, string.Empty);
                        };
                    };

                    Type t = null;

                    if (string.IsNullOrEmpty(interfaceTypeName) == false)
                    {
                        if (string.IsNullOrEmpty(interfaceTypeNamespace))
                            t = Type.GetType(ns + "." + interfaceTypeName);
                        else
                            t = Type.GetType(ns + "." + interfaceTypeNamespace + "." + interfaceTypeName);
                    };

                    if (t != null)
                    {
                        // The new wrapper is built around teklaObject, the native object, rather
                        // than around objectFrom.
                        createdObject = Activator.CreateInstance(t, new object[] { teklaObject });
                    };
                }
            }

            catch (Exception ex)
            {
                createdObject = null;

                // As in CreateInstanceFrom, only an exception with an inner one is rethrown; any
                // other leaves createdObject null.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
            }

            // When nothing was built, the Solid names and the TeklaStructuresInfo and
            // TeklaStructuresSettings names listed below return null. Any other name, empty
            // included, throws a TypeLoadException carrying the full name of objectFrom's type.
            if (createdObject == null)
            {

                if (interfaceTypeName != "TEdgeEnumerator")
                {
                    if (interfaceTypeName != "IEdgeEnumerator")
                    {
                        if (interfaceTypeName != "TEdge")
                        {
                            if (interfaceTypeName != "IEdge")
                            {
                                if (interfaceTypeName != "TFace")
                                {
                                    if (interfaceTypeName != "IFace")
                                    {
                                        if (interfaceTypeName != "TFaceEnumerator")
                                        {
                                            if (interfaceTypeName != "IFaceEnumerator")
                                            {
                                                if (interfaceTypeName != "TLoop")
                                                {
                                                    if (interfaceTypeName != "ILoop")
                                                    {
                                                        if (interfaceTypeName != "TLoopEnumerator")
                                                        {
                                                            if (interfaceTypeName != "ILoopEnumerator")
                                                            {
                                                                if (interfaceTypeName != "TSolid")
                                                                {
                                                                    if (interfaceTypeName != "ISolid")
                                                                    {
                                                                        if (interfaceTypeName != "TSolidCreator")
                                                                        {
                                                                            if (interfaceTypeName != "ISolidCreator")
                                                                            {
                                                                                if (interfaceTypeName != "TVertex")
                                                                                {
                                                                                    if (interfaceTypeName != "IVertex")
                                                                                    {
                                                                                        if (interfaceTypeName != "TVertexEnumerator")
                                                                                        {
                                                                                            if (interfaceTypeName != "IVertexEnumerator")
                                                                                            {
                                                                                                if (interfaceTypeName != "TTeklaStructuresInfo")
                                                                                                {
                                                                                                    if (interfaceTypeName != "ITeklaStructuresInfo")
                                                                                                    {
                                                                                                        if (interfaceTypeName != "TTeklaStructuresSettings")
                                                                                                        {
                                                                                                            if (interfaceTypeName != "ITeklaStructuresSettings")
                                                                                                            {
                                                                                                                throw new TypeLoadException(objectFrom.GetType().FullName);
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
                            }
                        }
                    }
                }
            };
            // The result is null when a listed name had no wrapper class, so a caller cannot rely
            // on getting a non-null object.
            return createdObject;
        }

        public override void TestCode()
        {

        }
    }
}
