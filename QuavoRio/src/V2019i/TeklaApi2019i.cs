/*
 * Acts as the Tekla 2019i entry point of the API: it tags its version, opens the live model and
 * catalog connections, and builds version-specific wrappers by reflection. CreateNewInstance
 * starts from a requested API type, CreateInstanceFrom starts from a native object, and Cast
 * starts from the native object inside an API wrapper. All three compose a type name from this
 * class's namespace, an optional relative namespace and a class name, resolve it with
 * Type.GetType, and call Activator.CreateInstance.
 */
namespace QuavoRio.V2019i
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;
    
    public class TeklaApi2019i : QuavoRio.Api.TApi, QuavoRio.Api.IApi
    {
        public TeklaApi2019i() : 
                base()
        {
            this.version = QuavoRio.Api.TeklaVersion.Tekla2019i;
        }

        public override void ConnectToCurrentModel()
        {
            // Any exception is swallowed, and connected becomes true only after a live connection
            // is seen and the model is wrapped.
            try {
                global::Tekla.Structures.Model.Model obj = new global::Tekla.Structures.Model.Model();
                if (obj.GetConnectionStatus()) {
                    obj.GetInfo();
                    this.currentModel = new QuavoRio.V2019i.Model.TModel(obj);
                    this.connected = true;
                }
            } catch (System.Exception) {
            }
        }

        public override void ConnectToCatalogHandler()
        {
            try {
                global::Tekla.Structures.Catalogs.CatalogHandler obj = new global::Tekla.Structures.Catalogs.CatalogHandler();
                // The connected flag is shared with ConnectToCurrentModel, so it turns true when
                // either the model or the catalog handler connects.
                if (obj.GetConnectionStatus()) {
                    this.catalogHandler = new QuavoRio.V2019i.Catalogs.TCatalogHandler(obj);
                    this.connected = true;
                }
            } catch (System.Exception) {
            }
        }

        public override object CreateNewInstance(System.Type type, params object[] args)
        {
            System.Type type2 = null;
            object result = null;
            string strName = string.Empty;
            string strNameSpace = string.Empty;
            try {
                strName = type.Name;
                string currentNameSpace = this.GetType().Namespace;
                // For type names containing the av.ti(14948) value, a leading T in the class name
                // is replaced by the av.ti(14808) value. The relative namespace is then the full
                // name with that value, and the type name with its preceding av.ti(14822)
                // separator, removed.
                if (type.FullName.Contains(av.ti(14948))) {
                    if (strName.Substring(0, 1) == "T") {
                        strName = av.ti(14808) + strName.Substring(1, strName.Length - 1);
                    }

                    strNameSpace = type.FullName;
                    strNameSpace = strNameSpace.Replace(av.ti(14948), string.Empty);
                    if (strNameSpace.Contains(av.ti(14822))) {
                        strNameSpace = strNameSpace.Replace(av.ti(14822) + type.Name, string.Empty);
                    } else {
                        strNameSpace = strNameSpace.Replace(type.Name, string.Empty);
                    }
                }

                type2 = null;
                // Type.GetType returns null when the composed name does not load, which leads to
                // the TypeLoadException at the end.
                if (string.IsNullOrEmpty(strNameSpace)) {
                    type2 = System.Type.GetType(currentNameSpace + av.ti(14822) + strName);
                } else {
                    type2 = System.Type.GetType(currentNameSpace + av.ti(14822) + strNameSpace + av.ti(14822) + strName);
                }

                if (type2 != null) {
                    // A null or empty args array selects the parameterless constructor.
                    if (args != null && args.Length != 0) {
                        result = System.Activator.CreateInstance(type2, args);
                    } else {
                        result = System.Activator.CreateInstance(type2);
                    }
                }
            } catch (System.Exception ex) {
                // Activator wraps constructor failures in a TargetInvocationException, so the
                // inner exception is rethrown to surface the constructor's own error. Other
                // exceptions are rethrown as they are.
                result = null;
                if (ex.InnerException != null) {
                    throw ex.InnerException;
                }

                throw ex;
            }

            if (result == null) {
                throw new System.TypeLoadException();
            }

            return result;
        }

        public override object CreateInstanceFrom(object objectFrom)
        {
            System.Type type = null;
            object result = null;
            string strName = string.Empty;
            string strNameSpace = string.Empty;
            try {
                System.Type type2 = objectFrom.GetType();
                string currentNameSpace = this.GetType().Namespace;
                // For native types whose full name contains the av.ti(1682) value, the class name
                // is the av.ti(1805) value followed by the native name. The relative namespace is
                // the full name with that value and the av.ti(1813) separator plus type name
                // removed.
                if (type2.FullName.Contains(av.ti(1682))) {
                    strName = av.ti(1805) + type2.Name;
                    strNameSpace = type2.FullName;
                    strNameSpace = strNameSpace.Replace(av.ti(1682), string.Empty);
                    strNameSpace = strNameSpace.Replace(av.ti(1813) + type2.Name, string.Empty);
                }

                type = null;
                // An empty strName means no match, so no lookup runs and result stays null.
                if (!string.IsNullOrEmpty(strName)) {
                    if (string.IsNullOrEmpty(strNameSpace)) {
                        type = System.Type.GetType(currentNameSpace + av.ti(1813) + strName);
                    } else {
                        type = System.Type.GetType(currentNameSpace + av.ti(1813) + strNameSpace + av.ti(1813) + strName);
                    }
                }

                if (type != null) {
                    // The wrapper is built through its single-object constructor, with objectFrom
                    // as the wrapped native object.
                    result = System.Activator.CreateInstance(type, new object[] { objectFrom });
                }
            } catch (System.Exception ex) {
                // Only exceptions carrying an inner exception are rethrown; others leave result
                // null for the check below.
                result = null;
                if (ex.InnerException != null) {
                    throw ex.InnerException;
                }
            }

            if (result == null) {
                // A null result is returned only when strName is in toleratedNames. Any other name
                // raises a TypeLoadException naming the input's type.
                string[] toleratedNames = new string[] {
                    av.ti(1968), av.ti(1993), av.ti(2012), av.ti(2031), av.ti(2035), av.ti(1031),
                    av.ti(1033), av.ti(1073), av.ti(1089), av.ti(1417), av.ti(1443), av.ti(608),
                    av.ti(658), av.ti(677), av.ti(695), av.ti(787), av.ti(797), av.ti(814),
                    av.ti(828), av.ti(845), av.ti(850), av.ti(869), av.ti(893), av.ti(896)
                };
                if (System.Array.IndexOf(toleratedNames, strName) < 0) {
                    throw new System.TypeLoadException(objectFrom.GetType().FullName);
                }
            }

            return result;
        }

        public override object Cast(object objectFrom)
        {
            object obj = null;
            string strName = string.Empty;
            object result = null;
            string strNameSpace = string.Empty;
            try {
                System.Type type2 = objectFrom.GetType();
                string nameSpace = this.GetType().Namespace;
                // Inputs whose type name contains the av.ti(41) value are treated as ITekla
                // wrappers. Their Obj is unwrapped, and its type picks the target class in the
                // same way as CreateInstanceFrom, using the av.ti(92), av.ti(106) and av.ti(104)
                // values.
                if (type2.FullName.Contains(av.ti(41))) {
                    QuavoRio.Api.ITekla iteklaIn = (QuavoRio.Api.ITekla)objectFrom;
                    if (iteklaIn != null) {
                        obj = iteklaIn.Obj;
                        type2 = obj.GetType();
                        if (type2.FullName.Contains(av.ti(92))) {
                            strName = av.ti(106) + type2.Name;
                            strNameSpace = type2.FullName;
                            strNameSpace = strNameSpace.Replace(av.ti(92), string.Empty);
                            strNameSpace = strNameSpace.Replace(av.ti(104) + type2.Name, string.Empty);
                        }
                    }
                }

                System.Type type = null;
                if (!string.IsNullOrEmpty(strName)) {
                    if (string.IsNullOrEmpty(strNameSpace)) {
                        type = System.Type.GetType(nameSpace + av.ti(104) + strName);
                    } else {
                        type = System.Type.GetType(nameSpace + av.ti(104) + strNameSpace + av.ti(104) + strName);
                    }
                }

                if (type != null) {
                    // The new wrapper receives the unwrapped native object, not objectFrom itself.
                    result = System.Activator.CreateInstance(type, new object[] { obj });
                }
            } catch (System.Exception ex) {
                result = null;
                if (ex.InnerException != null) {
                    throw ex.InnerException;
                }
            }

            if (result == null) {
                // As in CreateInstanceFrom, a null result passes only for the listed names.
                string[] toleratedNames = new string[] {
                    av.ti(118), av.ti(122), av.ti(141), av.ti(144), av.ti(3632), av.ti(3652),
                    av.ti(3668), av.ti(3711), av.ti(3724), av.ti(3377), av.ti(3403), av.ti(3419),
                    av.ti(3429), av.ti(3432), av.ti(3450), av.ti(3470), av.ti(3464), av.ti(3481),
                    av.ti(3511), av.ti(3512), av.ti(3533), av.ti(3536), av.ti(3560), av.ti(3579)
                };
                if (System.Array.IndexOf(toleratedNames, strName) < 0) {
                    throw new System.TypeLoadException(objectFrom.GetType().FullName);
                }
            }

            return result;
        }

        public override void TestCode()
        {
        }
    }
}
