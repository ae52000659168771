using System;
using System.Linq;
using QuavoRio.Api;

using Tekla.Structures.Catalogs;

namespace QuavoRio.V2020
{
    /// <summary>
    /// Version-specific entry point that connects to the running 2020 application and maps
    /// interface types onto the wrapper classes in this assembly's namespace by reflection.
    /// </summary>
    public class TeklaApi2020 : TApi
    {
        public TeklaApi2020()
            : base()
        {
            this.version = TeklaVersion.Tekla2020;
        }
        
        /// <summary>
        /// Any failure, including a connection status of false or a throwing GetInfo call, leaves
        /// currentModel and connected unchanged, because every exception is swallowed.
        /// </summary>
        public override void ConnectToCurrentModel()
        {
            try
            {
                global::Tekla.Structures.Model.Model model = new global::Tekla.Structures.Model.Model();

                //Sometimes the connection is not correctly build there for we need some checks
                if (model.GetConnectionStatus())
                {
                    //Try to get something, if this is not working we have to throw an exception as well
                    model.GetInfo();
                    // The wrapper is stored only after GetInfo has returned, so a connection that
                    // reports success but cannot answer queries never produces a model.
                    this.currentModel = new QuavoRio.V2020.Model.TModel(model);

                    this.connected = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets the same connected flag as the model connection, so a true flag alone does not tell
        /// which of the two connections succeeded.
        /// </summary>
        public override void ConnectToCatalogHandler()
        {
            try
            {
                global::Tekla.Structures.Catalogs.CatalogHandler handler = new CatalogHandler();

                if (handler.GetConnectionStatus())
                {
                    // As with the model, a failed status check or any exception leaves
                    // catalogHandler unset and is not reported to the caller.
                    this.catalogHandler = new Catalogs.TCatalogHandler(handler);

                    this.connected = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Resolves a concrete type in this assembly's namespace from an interface or base type and
        /// constructs it with args. For example, an interface in namespace QuavoRio.Api.Model
        /// named IFoo becomes TFoo and is looked up as this namespace plus ".Model.TFoo".
        /// Throws TypeLoadException when no type is found or construction returns null.
        /// </summary>
        public override object CreateNewInstance(Type type, params object[] args)
        {
            Type t = null;
            object obj = null;

            string typeName = string.Empty;
            string typeSpace = string.Empty;

            try
            {
                typeName = type.Name;

                string esName = this.GetType().Namespace;

                //Check if this is our type in that case we have to 
                //replace or include more namespaces
                if (type.FullName.Contains("QuavoRio.Api."))
                {
                    // Only a leading "I" is swapped for "T"; any other name is looked up
                    // unchanged.
                    if (typeName.Substring(0, 1) == "I")
                        typeName = "T" + typeName.Substring(1, typeName.Length - 1);

                    typeSpace = type.FullName;
                    typeSpace = typeSpace.Replace("QuavoRio.Api.", string.Empty);

                    if (typeSpace.Contains("."))
                        typeSpace = typeSpace.Replace("." + type.Name, string.Empty);
                    else
                        typeSpace = typeSpace.Replace(type.Name, string.Empty);
                }

                //Type
                t = null;

                //Check this type
                if (string.IsNullOrEmpty(typeSpace))
                    t = Type.GetType(esName + "." + typeName);
                else
                    t = Type.GetType(esName + "." + typeSpace + "." + typeName);

                //Create instance
                if (t != null)
                {
                    // A null or empty args array uses the parameterless constructor; otherwise
                    // Activator chooses a constructor that matches the argument types.
                    if (args != null)
                    {
                        if (args.Length > 0)
                            obj = Activator.CreateInstance(t, args);
                        else
                            obj = Activator.CreateInstance(t);
                    }
                    else
                        obj = Activator.CreateInstance(t);
                }
            }
            catch (Exception ex)
            {
                obj = null;

                // Constructor failures from Activator arrive wrapped in TargetInvocationException,
                // so the inner exception is rethrown to surface the real cause. Rethrowing this
                // way resets its stack trace.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }

                throw ex;
            }

            //Check if we create the type correctly
            if (obj == null)
            {
                throw new TypeLoadException();
            }

            //Return instance of object
            return obj;
        }

        /// <summary>
        /// Builds the wrapper for objectFrom by prefixing "T" to its type name and searching this
        /// namespace, passing objectFrom to the constructor: Tekla.Structures.Model.Beam maps to
        /// this namespace plus ".Model.TBeam".
        /// </summary>
        public override object CreateInstanceFrom(object objectFrom)
        {
            Type t = null;
            object obj = null;

            string typeName = string.Empty;
            string typeSpace = string.Empty;

            try
            {
                Type type = objectFrom.GetType();

                string esName = this.GetType().Namespace;

                //Check if this is our type in that case we have to 
                //replace or include more namespaces
                if (type.FullName.Contains("Tekla.Structures."))
                {
                    // typeName is set only for types under Tekla.Structures;
                    // for any other type it stays empty, no lookup is made, and the
                    // TypeLoadException below is thrown.
                    typeName = "T" + type.Name;
                    typeSpace = type.FullName;
                    typeSpace = typeSpace.Replace("Tekla.Structures.", string.Empty);

                    if (typeSpace.Contains("." + type.Name))
                        typeSpace = typeSpace.Replace("." + type.Name, string.Empty);
                }

                //Type
                t = null;

                //Check this type
                if (!string.IsNullOrEmpty(typeName))
                {
                    if (string.IsNullOrEmpty(typeSpace))
                        t = Type.GetType(esName + "." + typeName);
                    else
                        t = Type.GetType(esName + "." + typeSpace + "." + typeName);
                }

                //Create instance
                if (t != null)
                    obj = Activator.CreateInstance(t, new object[] { objectFrom });
            }
            catch (Exception ex)
            {
                // An exception without an inner exception is swallowed here and falls through to
                // the null check, where it becomes a TypeLoadException unless typeName is on the
                // exemption list.
                obj = null;

                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
            }

            //Check if we create the type correctly
            if (obj == null)
            {
                // For the listed wrapper names a failed lookup returns null instead of throwing,
                // so callers of those types must handle a null result.
                if (typeName != "TAssemblyEnumerator") //Exception, because reflection is not perfect
                    if (typeName != "TBooleanPartEnumerator") //Exception, because reflection is not perfect
                        if (typeName != "TBooleanPartSecond") //Exception, because reflection is not perfect
                            if (typeName != "TCommonPartEnumerator") //Exception, because reflection is not perfect
                                if (typeName != "TMainPartEnumerator") //Exception, because reflection is not perfect
                                    if (typeName != "TSubPartEnumerator") //Exception, because reflection is not perfect
                                        if (typeName != "TComponentEnumerator") //Exception, because reflection is not perfect
                                            if (typeName != "TConcretePartEnumerator") //Exception, because reflection is not perfect
                                                if (typeName != "TCustomPartEnumerator") //Exception, because reflection is not perfect
                                                    if (typeName != typeof(QuavoRio.V2020.Model.TModelObjectEnumerator).Name) //Exception, because reflection is not perfect
                                                        if (typeName != "TPartEnumerator") //Exception, because reflection is not perfect
                                                            if (typeName != "TPartMark") //Exception, because reflection is not perfect
                                                                if (typeName != "TRebarGroupEnumerator") //Exception, because reflection is not perfect
                                                                    if (typeName != "TReinforcingBarEnumerator") //Exception, because reflection is not perfect
                                                                        if (typeName != "TWeldEnumerator") //Exception, because reflection is not perfect
                                                                            if (typeName != "TBrowserObject") //Exception, because reflection is not perfect
                                                                                if (typeName != "TBrowserItem") //Exception, because reflection is not perfect
                                                                                    if (typeName != "TPoints") //Exception, because reflection is not perfect
                                                                                        if (typeName != "TGroupFilter") //Exception, because reflection is not perfect
                                                                                            if (typeName != "TNameFilterExpression") //Exception, because reflection is not perfect
                                                                                                if (typeName != "TVisualFinishBulk") //Exception, because reflection is not perfect
                                                                                                    if (typeName != "TVisualFinishBrush") //Exception, because reflection is not perfect
                                                                                                        if (typeName != "TVisualFinishPull") //Exception, because reflection is not perfect
                                                                                                            if (typeName != "TVisualFinishSweep") //Exception, because reflection is not perfect
                                                                                                                if (typeName != "TVisualFinishSpray") //Exception, because reflection is not perfect
                                                                                                                    if (typeName != "TOBB") //Exception, because reflection is not perfect
                                                                                                                        if (typeName != "TNameMod") //Exception, because reflection is not perfect
                                                                                                                            if (typeName != "TMaterialMod") //Exception, because reflection is not perfect
                                                                                                                                if (typeName != "TNumberMod") //Exception, because reflection is not perfect
                                                                                                                                    if (typeName != "TAssemblyProperty") //Exception, because reflection is not perfect
                                                                                                                                        if (typeName != "TDoubleProperty") //Exception, because reflection is not perfect
                                                                                                                                            if (typeName != "TIntegerProperty") //Exception, because reflection is not perfect
                                                                                                                                                if (typeName != "TStringProperty") //Exception, because reflection is not perfect
                                                                                                                                                    if (typeName != "TCheckAndRepair") //Exception, because reflection is not perfect
                                                                                                                                                        if (typeName != "TMergeMacro") //Exception, because reflection is not perfect
                                                                                                                                                            if (typeName != "TMergeMacroComponent") //Exception, because reflection is not perfect
                                                                                                                                                                if (typeName != "TMessageBox") //Exception, because reflection is not perfect
                                                                                                                                                                    throw new TypeLoadException(objectFrom.GetType().FullName);
            }

            //Return instance of object
            return obj;
        }

        /// <summary>
        /// Unwraps an object from this version, takes the Tekla.Structures object it holds, and
        /// builds the matching "T" wrapper. For example, a held Tekla.Structures.Model.Beam leads
        /// to a lookup of this namespace plus ".Model.TBeam", constructed with the held object.
        /// </summary>
        public override object Cast(object objectFrom)
        {
            object obj = null;
            object obj2 = null;
            Type t = null;

            string objectName = string.Empty;
            string objectSpace = string.Empty;

            try
            {
                Type type = objectFrom.GetType();

                string esName = this.GetType().Namespace;

                //Check if this is our type in that case we have to 
                //replace or include more namespaces
                if (type.FullName.Contains("QuavoRio.V2020"))
                {
                    // A direct cast rather than "as" is used, so a type from this namespace that
                    // does not implement ITekla throws InvalidCastException here, and the null
                    // check after it cannot catch that case.
                    Api.ITekla currentTeklaObject = (Api.ITekla)objectFrom;

                    if (currentTeklaObject != null)
                    {
                        obj = currentTeklaObject.Obj;
                        // obj.GetType throws if the wrapper holds a null Obj; that exception is
                        // then swallowed below.
                        type = obj.GetType();

                        if (type.FullName.Contains("Tekla.Structures"))
                        {
                            objectName = "T" + type.Name;
                            objectSpace = type.FullName;

                            objectSpace = objectSpace.Replace("Tekla.Structures.", string.Empty);

                            if (objectSpace.Contains("." + type.Name))
                                objectSpace = objectSpace.Replace("." + type.Name, string.Empty);
                        }
                    }
                }

                //Type
                t = null;

                //Check this type
                if (!string.IsNullOrEmpty(objectName))
                {
                    if (string.IsNullOrEmpty(objectSpace))
                        t = Type.GetType(esName + "." + objectName);
                    else
                        t = Type.GetType(esName + "." + objectSpace + "." + objectName);
                }

                //Create instance
                if (t != null)
                    obj2 = Activator.CreateInstance(t, new object[] { obj });
            }
            catch (Exception ex)
            {
                // As in CreateInstanceFrom, an exception without an inner exception is discarded,
                // and the null check then decides whether to throw.
                obj2 = null;

                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
            }

            //Check if we create the type correctly
            if (obj2 == null)
            {
                // For the exempted names Cast returns null instead of throwing; for any other name
                // a failed lookup throws with the name of the original wrapper type.
                if (objectName != "TAssemblyEnumerator") //Exception, because reflection is not perfect
                    if (objectName != "TBooleanPartEnumerator") //Exception, because reflection is not perfect
                        if (objectName != "TBooleanPartSecond") //Exception, because reflection is not perfect
                            if (objectName != "TCommonPartEnumerator") //Exception, because reflection is not perfect
                                if (objectName != "TMainPartEnumerator") //Exception, because reflection is not perfect
                                    if (objectName != "TSubPartEnumerator") //Exception, because reflection is not perfect
                                        if (objectName != "TComponentEnumerator") //Exception, because reflection is not perfect
                                            if (objectName != "TConcretePartEnumerator") //Exception, because reflection is not perfect
                                                if (objectName != "TCustomPartEnumerator") //Exception, because reflection is not perfect
                                                    if (objectName != typeof(QuavoRio.V2020.Model.TModelObjectEnumerator).Name) //Exception, because reflection is not perfect
                                                        if (objectName != "TPartEnumerator") //Exception, because reflection is not perfect
                                                            if (objectName != "TPartMark") //Exception, because reflection is not perfect
                                                                if (objectName != "TRebarGroupEnumerator") //Exception, because reflection is not perfect
                                                                    if (objectName != "TReinforcingBarEnumerator") //Exception, because reflection is not perfect
                                                                        if (objectName != "TWeldEnumerator") //Exception, because reflection is not perfect
                                                                            if (objectName != "TBrowserObject") //Exception, because reflection is not perfect
                                                                                if (objectName != "TBrowserItem") //Exception, because reflection is not perfect
                                                                                    if (objectName != "TPoints") //Exception, because reflection is not perfect
                                                                                        if (objectName != "TGroupFilter") //Exception, because reflection is not perfect
                                                                                            if (objectName != "TNameFilterExpression") //Exception, because reflection is not perfect
                                                                                                if (objectName != "TVisualFinishBulk") //Exception, because reflection is not perfect
                                                                                                    if (objectName != "TVisualFinishBrush") //Exception, because reflection is not perfect
                                                                                                        if (objectName != "TVisualFinishPull") //Exception, because reflection is not perfect
                                                                                                            if (objectName != "TVisualFinishSweep") //Exception, because reflection is not perfect
                                                                                                                if (objectName != "TVisualFinishSpray") //Exception, because reflection is not perfect
                                                                                                                    if (objectName != "TOBB") //Exception, because reflection is not perfect
                                                                                                                        if (objectName != "TNameMod") //Exception, because reflection is not perfect
                                                                                                                            if (objectName != "TMaterialMod") //Exception, because reflection is not perfect
                                                                                                                                if (objectName != "TNumberMod") //Exception, because reflection is not perfect
                                                                                                                                    if (objectName != "TAssemblyProperty") //Exception, because reflection is not perfect
                                                                                                                                        if (objectName != "TDoubleProperty") //Exception, because reflection is not perfect
                                                                                                                                            if (objectName != "TIntegerProperty") //Exception, because reflection is not perfect
                                                                                                                                                if (objectName != "TStringProperty") //Exception, because reflection is not perfect
                                                                                                                                                    if (objectName != "TCheckAndRepair") //Exception, because reflection is not perfect
                                                                                                                                                        if (objectName != "TMergeMacro") //Exception, because reflection is not perfect
                                                                                                                                                            if (objectName != "TMergeMacroComponent") //Exception, because reflection is not perfect
                                                                                                                                                                if (objectName != "TMessageBox") //Exception, because reflection is not perfect
                                                                                                                                                                    throw new TypeLoadException(objectFrom.GetType().FullName);
            }

            return obj2;
        }

        public override void TestCode()
        {
            
        }
    }
}
