/*
 * Implements the 2021 host back end of the API: it connects to the running model and catalog
 * handler, and turns API interface types and raw host objects into the matching wrapper classes of
 * this namespace by building type names as strings and resolving them with Type.GetType and
 * Activator.CreateInstance. CreateNewInstance maps an API interface to a wrapper,
 * CreateInstanceFrom wraps a host model object, and Cast rewraps the host object inside a
 * catalog-side wrapper as a TComponent class. Thin wrappers for host identifiers, program info and
 * advanced settings follow, each keeping its host object in the inherited obj field.
 */
using System;
using Tekla.Structures.Model.UI;

namespace QuavoRio.V2021
{
    public class TeklaApi2021 : Api.TApi, Api.IApi
    {
        /// <summary>
        /// Tags this back end with the 2021 version in the version field inherited from TApi.
        /// </summary>
        public TeklaApi2021()
        {
            version = Api.TeklaVersion.Tekla2021;
        }

        public override void ConnectToCurrentModel()
        {
            // Any exception from the host is swallowed, so a failed connection shows only as
            // currentModel and connected staying as they were.
            try
            {
                global::Tekla.Structures.Model.Model model = new global::Tekla.Structures.Model.Model();
                // Nothing is stored when the host reports no connection.
                if (model.GetConnectionStatus() == true)
                {
                    model.GetInfo();
                    currentModel = new Model.TModel(model);
                    connected = true;
                }
            }
            catch { }
        }

        public override void ConnectToCatalogHandler()
        {
            // Exceptions are swallowed here as in ConnectToCurrentModel, leaving catalogHandler
            // and connected unchanged.
            try
            {
                global::Tekla.Structures.Catalogs.CatalogHandler catalogHandler = new global::Tekla.Structures.Catalogs.CatalogHandler();
                if (catalogHandler.GetConnectionStatus() == true)
                {
                    this.catalogHandler = new Catalogs.TCatalogHandler(catalogHandler);
                    // connected is shared with ConnectToCurrentModel, so it becomes true when
                    // either the model or the catalog handler connects and does not tell which one
                    // did.
                    connected = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Maps an interface under QuavoRio.Api to the class of the same sub-namespace in this
        /// assembly's namespace, with a leading "I" swapped for "T". It throws TypeLoadException
        /// when no type is found or construction gives null.
        /// </summary>
        public override object CreateNewInstance(Type type, params Object[] args)
        {
            Type actualType = default;
            Object objectTo = default;
            string objTargetName = default;
            string typeNamespace = default;

            try
            {
                objTargetName = type.Name;
                string ourNamespace = this.GetType().Namespace;
                // Only types under "QuavoRio.Api." are renamed
                // and have their sub-namespace taken out. Any other type is looked up by its own
                // short name directly under this namespace.
                if (type.FullName.Contains("QuavoRio.Api.") == true)
                {
                    if (objTargetName.Substring(0, 1) == "I")
                    {
                        objTargetName = "T" + objTargetName.Substring(1, objTargetName.Length - 1);
                    }
                    // Worked example: QuavoRio.Api.Model.IBeam loses its prefix to give
                    // "Model.IBeam", the dot branch strips ".IBeam" to leave "Model", and the
                    // lookup is QuavoRio.V2021.Model.TBeam; a top-level QuavoRio.Api.IIdentifier
                    // leaves an empty sub-namespace and resolves to QuavoRio.V2021.TIdentifier.
                    typeNamespace = type.FullName;
                    typeNamespace = typeNamespace.Replace("QuavoRio.Api.", string.Empty);
                    if (typeNamespace.Contains($".") == true)
                    {
                        typeNamespace = typeNamespace.Replace($".{type.Name}", string.Empty);
                    }
                    else
                    {
                        typeNamespace = typeNamespace.Replace(type.Name, string.Empty);
                    }
                }
                actualType = null;
                if (string.IsNullOrEmpty(typeNamespace) == true)
                {
                    // Type.GetType with a name lacking an assembly searches only the calling
                    // assembly and the core library, so the wrapper class has to live in this
                    // assembly to be found.
                    actualType = Type.GetType(ourNamespace + $".{objTargetName}");
                }
                else
                {
                    actualType = Type.GetType(ourNamespace + $".{typeNamespace}.{objTargetName}");
                }
                if (actualType != null)
                {
                    // A null or empty args array selects the parameterless constructor; otherwise
                    // the constructor matching the given arguments is chosen.
                    if (args != null)
                    {
                        if (args.Length > 0)
                        {
                            objectTo = Activator.CreateInstance(actualType, args);
                        }
                        else
                        {
                            objectTo = Activator.CreateInstance(actualType);
                        }
                    }
                    else
                    {
                        objectTo = Activator.CreateInstance(actualType);
                    }
                }
            }
            catch (Exception errorException)
            {
                objectTo = null;
                // Activator.CreateInstance wraps a constructor's exception in
                // TargetInvocationException, so the inner exception is rethrown to surface the
                // constructor's own error; other exceptions, such as one from a null type, are
                // rethrown directly.
                if (errorException.InnerException != null)
                {
                    throw errorException.InnerException;
                }
                else
                {
                    throw errorException;
                }
            }
            // Reached when Type.GetType found no wrapper, since no construction was attempted.
            if (objectTo == null)
            {
                throw new TypeLoadException();
            }

            return objectTo;
        }

        /// <summary>
        /// Wraps a raw host object in this namespace's T&lt;Name&gt; class, keeping the host
        /// object's sub-namespace. For example, Tekla.Structures.Model.Beam becomes Model.TBeam.
        /// </summary>
        public override object CreateInstanceFrom(object objectFrom)
        {
            Type actualType = default;
            object objectTo = null;
            string actualClassType = string.Empty;
            string nameSpace = string.Empty;

            try
            {
                // A null objectFrom throws here; that exception has no inner exception, so it is
                // swallowed below and the method returns null.
                Type t = objectFrom.GetType();
                string ourNamespace = this.GetType().Namespace;
                // Only host types whose full name contains Api.Namespaces.Model get a wrapper
                // name; any other type leaves actualClassType empty, skips the lookup and yields
                // null.
                if (t.FullName.Contains($"{Api.Namespaces.Model}") == true)
                {
                    actualClassType = $"T{t.Name}";
                    nameSpace = t.FullName;
                    nameSpace = nameSpace.Replace($"{Api.Namespaces.Model}", string.Empty);
                    nameSpace = nameSpace.Replace($".{t.Name}", string.Empty);
                }
                actualType = null;
                if (string.IsNullOrEmpty(actualClassType) == false)
                {
                    if (string.IsNullOrEmpty(nameSpace) == true)
                    {
                        actualType = Type.GetType(ourNamespace + $".{actualClassType}");
                    }
                    else
                    {
                        actualType = Type.GetType(ourNamespace + $".{nameSpace}.{actualClassType}");
                    }
                }
                if (actualType != null)
                {
                    // Every wrapper resolved here needs a constructor taking the single host
                    // object.
                    objectTo = Activator.CreateInstance(actualType, new Object[] { objectFrom });
                }
            }
            catch (Exception errorException)
            {
                // Unlike CreateNewInstance, an exception with no inner exception is swallowed here
                // and the method falls through to the null handling.
                objectTo = null;
                if (errorException.InnerException != null)
                {
                    throw errorException.InnerException;
                }
            }
            if (objectTo == null)
            {
                // A missing wrapper is an error only for the listed class names, which throw
                // TypeLoadException carrying the host type's full name; any other unresolved host
                // type returns null.
                if (actualClassType == "TComponentBeam" ||
                    actualClassType == "TComponentPlate" ||
                    actualClassType == "TComponentCombinedBeam" ||
                    actualClassType == "TComponentSlab" ||
                    actualClassType == "TComponentContour" ||
                    actualClassType == "TComponentControlLine" ||
                    actualClassType == "TCatalogBeam" ||
                    actualClassType == "TCatalogCircle" ||
                    actualClassType == "TCatalogChannel" ||
                    actualClassType == "TCatalogDeck" ||
                    actualClassType == "TCatalogJoist" ||
                    actualClassType == "TCatalogPlate" ||
                    actualClassType == "TCatalogSlab" ||
                    actualClassType == "TCatalogTruss" ||
                    actualClassType == "TCatalogBoltStandard" ||
                    actualClassType == "TCatalogBoltWasher" ||
                    actualClassType == "TCatalogShapeHeader" ||
                    actualClassType == "TCatalogContourPlateAssemblyTypeName"
                    )
                {
                    throw new TypeLoadException(objectFrom.GetType().FullName);
                }
            }

            return objectTo;
        }

        public override object Cast(object objectFrom)
        {
            string actualClassType = default;
            object objectTo = null;
            object innerObject = null;
            Type inputType = default;
            string nameSpace = string.Empty;

            try
            {
                // A null objectFrom throws here and, having no inner exception, is swallowed so
                // the method returns null.
                inputType = objectFrom.GetType();
                string ourNamespace = this.GetType().Namespace;
                // Only inputs whose type name contains this catalogs namespace are rewrapped;
                // anything else returns null.
                if (inputType.FullName.Contains($"{Api.Namespaces.Tekla}.Structures.Catalogs") == true)
                {
                    // An input that is not Api.ITekla throws InvalidCastException here, which is
                    // swallowed below and gives null.
                    Api.ITekla _input = (Api.ITekla)(objectFrom);
                    if (_input != null)
                    {
                        innerObject = _input.Obj;
                        inputType = innerObject.GetType();
                        if(inputType.FullName.Contains($"{Api.Namespaces.Model}") == true)
                        {
                            // The inner host object's type picks a TComponent class in the
                            // matching sub-namespace: a host type named Beam gives TComponentBeam,
                            // which is built around the inner host object rather than around the
                            // input wrapper.
                            actualClassType = $"TComponent{inputType.Name}";
                            nameSpace = inputType.FullName;
                            nameSpace = nameSpace.Replace($"{Api.Namespaces.Model}", string.Empty);
                            nameSpace = nameSpace.Replace($".{inputType.Name}", string.Empty);
                        }
                    }

                }
                Type actualType = null;
                if (string.IsNullOrEmpty(actualClassType) == false)
                {
                    if (string.IsNullOrEmpty(nameSpace) == true)
                    {
                        actualType = Type.GetType(ourNamespace + $".{actualClassType}");
                    }
                    else
                    {
                        actualType = Type.GetType(ourNamespace + $".{nameSpace}.{actualClassType}");
                    }
                }
                if (actualType != null)
                {
                    objectTo = Activator.CreateInstance(actualType, new Object[] { innerObject });
                }
            }
            catch (Exception errorException)
            {
                objectTo = null;
                if (errorException.InnerException != null)
                {
                    throw errorException.InnerException;
                }
            }
            if (objectTo == null)
            {
                // As in CreateInstanceFrom, only the listed names turn a missing wrapper into
                // TypeLoadException, here carrying the input wrapper's type name rather than the
                // inner host type's.
                if (actualClassType == "TComponentBeam" ||
                    actualClassType == "TComponentPlate" ||
                    actualClassType == "TComponentCombinedBeam" ||
                    actualClassType == "TComponentSlab" ||
                    actualClassType == "TComponentContour" ||
                    actualClassType == "TComponentControlLine" ||
                    actualClassType == "TCatalogBeam" ||
                    actualClassType == "TCatalogCircle" ||
                    actualClassType == "TCatalogChannel" ||
                    actualClassType == "TCatalogDeck" ||
                    actualClassType == "TCatalogJoist" ||
                    actualClassType == "TCatalogPlate" ||
                    actualClassType == "TCatalogSlab" ||
                    actualClassType == "TCatalogTruss" ||
                    actualClassType == "TCatalogBoltStandard" ||
                    actualClassType == "TCatalogBoltWasher" ||
                    actualClassType == "TCatalogShapeHeader" ||
                    actualClassType == "TCatalogContourPlateAssemblyTypeName"
                    )
                {
                    throw new TypeLoadException(objectFrom.GetType().FullName);
                }
            }

            return objectTo;
        }

        public override void TestCode()
        {
        }
    }

    /// <summary>
    /// Wraps a host Identifier; the properties tolerate a missing host object, reading Guid.Empty
    /// and 0 and ignoring writes, while the methods below cast obj without a check and throw when
    /// it is null.
    /// </summary>
    [Serializable]
    public class TIdentifier : Api.TIdentifier
    {
        public override Guid GUID
        {
            get
            {
                if (obj == null)
                    return Guid.Empty;
                return ((global::Tekla.Structures.Identifier)(obj)).GUID;
            }
            set
            {
                if (obj != null)
                {
                    ((global::Tekla.Structures.Identifier)(obj)).GUID = value;
                }
            }
        }

        public override int ID
        {
            get
            {
                if (obj == null)
                    return 0;
                return ((global::Tekla.Structures.Identifier)(obj)).ID;
            }
            set
            {
                if (obj != null)
                {
                    ((global::Tekla.Structures.Identifier)(obj)).ID = value;
                }
            }
        }

        /// <summary>
        /// Each of the first three constructors creates its own host Identifier, while the object
        /// constructor adopts one passed in through the base class.
        /// </summary>
        public TIdentifier()
        {
            obj = new global::Tekla.Structures.Identifier();
        }

        public TIdentifier(int ID)
        {
            obj = new global::Tekla.Structures.Identifier(ID);
        }

        public TIdentifier(Guid GUID)
        {
            obj = new global::Tekla.Structures.Identifier(GUID);
        }

        public TIdentifier(object obj) : base(obj)
        {
        }

        public override bool Equals(Api.TIdentifier OtherIdentifier)
        {
            // Compares host identifiers with the host's Equals; a null OtherIdentifier throws
            // NullReferenceException before any comparison.
            return ((global::Tekla.Structures.Identifier)(obj)).Equals(((global::Tekla.Structures.Identifier)(OtherIdentifier.Obj)));
        }

        public override bool Equals(object OtherObject)
        {
            // A TIdentifier wrapper is unwrapped so its host Identifier is compared.
            Api.TIdentifier OtherIdentifier = OtherObject as Api.TIdentifier;
            // Any other object, including null, is handed to the host Equals unchanged.
            return ((global::Tekla.Structures.Identifier)(obj)).Equals(OtherIdentifier != null ? OtherIdentifier.Obj : OtherObject);
        }

        public override int GetHashCode()
        {
            // Hashing the host identifier keeps GetHashCode in line with both Equals overloads,
            // which also compare host identifiers.
            return ((global::Tekla.Structures.Identifier)(obj)).GetHashCode();
        }

        public override bool IsValid()
        {
            return ((global::Tekla.Structures.Identifier)(obj)).IsValid();
        }

        public override string ToString()
        {
            return ((global::Tekla.Structures.Identifier)(obj)).ToString();
        }
    }

    /// <summary>
    /// Thin wrapper over host program information; GetCurrentProgramVersion calls the host's static
    /// method and does not use the wrapped obj.
    /// </summary>
    [Serializable]
    public class TTeklaStructuresInfo : Api.TTeklaStructuresInfo
    {
        public TTeklaStructuresInfo()
        {
            obj = new global::Tekla.Structures.TeklaStructuresInfo();
        }

        public TTeklaStructuresInfo(object obj) : base(obj)
        {
        }

        public override string GetCurrentProgramVersion()
        {
            return global::Tekla.Structures.TeklaStructuresInfo.GetCurrentProgramVersion();
        }
    }

    [Serializable]
    public class TTeklaStructuresSettings : Api.TTeklaStructuresSettings
    {
        public TTeklaStructuresSettings() 
        {
            obj = new global::Tekla.Structures.TeklaStructuresInfo();
        }

        public TTeklaStructuresSettings(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Each overload forwards to the host's static GetAdvancedOption, passing Value by
        /// reference so the host can set it and returning the host's bool result; the wrapped obj
        /// plays no part.
        /// </summary>
        public override bool GetAdvancedOption(string VariableName, ref bool Value)
        {
            return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
        }

        public override bool GetAdvancedOption(string VariableName, ref double Value)
        {
            return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
        }

        public override bool GetAdvancedOption(string VariableName, ref int Value)
        {
            return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
        }

        public override bool GetAdvancedOption(string VariableName, ref string Value)
        {
            return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
        }
    }
}
