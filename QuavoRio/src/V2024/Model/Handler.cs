/*
 * Adapts Tekla.Structures.Model objects to the version-neutral QuavoRio.Api.Model interfaces. Each
 * wrapper keeps the Tekla object in the inherited obj field, casts it to the concrete Tekla type
 * on every call and forwards the call. Objects that Tekla returns are wrapped again in the
 * matching V2024 wrapper, such as TBaseWeld, TModelObjectEnumerator or TIdentifier, so callers
 * stay on the interface side. Arguments go the other way: their Obj property is cast back to the
 * Tekla type. Properties guard against a null obj by returning a default and ignoring writes, but
 * methods do not, so a wrapper built around null fails only when a method is called.
 */
using QuavoRio.Api.Filtering;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using System.Collections;
using System.Collections.Generic;

using QuavoRio.Api;

namespace QuavoRio.V2024.Model {
    /// <summary>
    /// Every member casts obj to LogicalWeld, so a TLogicalWeld built around any other object
    /// throws InvalidCastException on first use.
    /// </summary>
    [Serializable]
    public class TLogicalWeld : TBaseWeld, ILogicalWeld {
        /// <summary>
        /// Builds a new Tekla LogicalWeld around the main weld's underlying BaseWeld and assigns
        /// obj directly. MainWeld must be non-null and its Obj must be a Tekla BaseWeld, or the
        /// cast throws.
        /// </summary>
        public TLogicalWeld(IBaseWeld MainWeld) {
            obj = new global::Tekla.Structures.Model.LogicalWeld((global::Tekla.Structures.Model.BaseWeld)MainWeld.Obj);
        }

        /// <summary>
        /// Wraps an existing Tekla object without creating one, for results coming back from Tekla
        /// calls.
        /// </summary>
        public TLogicalWeld(object obj) : base(obj) {
        }

        /// <summary>
        /// Adds the underlying weld of Weld to the group and returns Tekla's boolean unchanged;
        /// Weld is subject to the same null and cast rules as the constructor.
        /// </summary>
        public virtual bool AddWeld(IBaseWeld Weld) {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).AddWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
        }

        /// <summary>
        /// Delete, Insert, Modify and Select are overridden to cast to LogicalWeld, so the call is
        /// made on the logical weld type rather than through the base weld wrapper.
        /// </summary>
        public override bool Delete() {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Delete();
        }

        public virtual bool Explode() {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Explode();
        }

        /// <summary>
        /// Each call returns a new TBaseWeld wrapper, so two calls give distinct wrapper instances;
        /// compare welds by Identifier, not by reference.
        /// </summary>
        public virtual IBaseWeld GetMainWeld() {
            return new TBaseWeld(((global::Tekla.Structures.Model.LogicalWeld)obj).GetMainWeld());
        }

        public override bool Insert() {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Insert();
        }

        public override bool Modify() {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Modify();
        }

        public virtual bool RemoveWeld(IBaseWeld Weld) {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).RemoveWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
        }

        public override bool Select() {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Select();
        }

        /// <summary>
        /// This overload selects ChildWeld within the group by its underlying BaseWeld.
        /// </summary>
        public virtual bool Select(IBaseWeld ChildWeld) {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Select((global::Tekla.Structures.Model.BaseWeld)ChildWeld.Obj);
        }

        public virtual bool SetMainWeld(IBaseWeld Weld) {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).SetMainWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
        }
    }

    /// <summary>
    /// Shares its name with the base class in QuavoRio.Api.Model, which is why the base type is
    /// fully qualified.
    /// </summary>
    [Serializable]
    public class TMaterial : QuavoRio.Api.Model.TMaterial {
        /// <summary>
        /// Creates an empty Tekla Material, so a wrapper built this way always has an object behind
        /// it.
        /// </summary>
        public TMaterial() {
            obj = new global::Tekla.Structures.Model.Material();
        }

        public TMaterial(object obj) : base(obj) {
        }

        public override string MaterialString {
            // With no wrapped object the getter returns string.Empty and the setter drops the
            // value without error. The other property wrappers in this file follow the same
            // pattern with their own defaults.
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.Material)obj).MaterialString;
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Material)obj).MaterialString = value;
            }
        }
    }

    /// <summary>
    /// The getters return wrappers around the selector, phases, info and handlers that Tekla gives
    /// for this Model instance.
    /// </summary>
    [Serializable]
    public class TModel : QuavoRio.Api.Model.TModel {
        public TModel() {
            obj = new global::Tekla.Structures.Model.Model();
        }

        public TModel(object obj) : base(obj) {
        }

        /// <summary>
        /// Both CommitChanges overloads forward to Tekla and return its result; the Message
        /// overload passes the text through unchanged.
        /// </summary>
        public override bool CommitChanges() {
            return ((global::Tekla.Structures.Model.Model)obj).CommitChanges();
        }

        public override bool CommitChanges(string Message) {
            return ((global::Tekla.Structures.Model.Model)obj).CommitChanges(Message);
        }

        public override IClashCheckHandler GetClashCheckHandler() {
            return new TClashCheckHandler(((global::Tekla.Structures.Model.Model)obj).GetClashCheckHandler());
        }

        /// <summary>
        /// Returns Tekla's own report on whether this Model instance is connected; nothing else in
        /// this class checks it before forwarding calls.
        /// </summary>
        public override bool GetConnectionStatus() {
            return ((global::Tekla.Structures.Model.Model)obj).GetConnectionStatus();
        }

        /// <summary>
        /// ID must be non-null and wrap a Tekla Identifier; the GUID string comes back as Tekla
        /// returns it.
        /// </summary>
        public override string GetGUIDByIdentifier(IIdentifier ID) {
            return ((global::Tekla.Structures.Model.Model)obj).GetGUIDByIdentifier((global::Tekla.Structures.Identifier)ID.Obj);
        }

        /// <summary>
        /// The result is always wrapped in a new TIdentifier, with no check of what Tekla returned.
        /// </summary>
        public override IIdentifier GetIdentifierByGUID(string GUID) {
            return new TIdentifier(((global::Tekla.Structures.Model.Model)obj).GetIdentifierByGUID(GUID));
        }

        public override IModelInfo GetInfo() {
            return new TModelInfo(((global::Tekla.Structures.Model.Model)obj).GetInfo());
        }

        public override IModelObjectSelector GetModelObjectSelector() {
            return new TModelObjectSelector(((global::Tekla.Structures.Model.Model)obj).GetModelObjectSelector());
        }

        public override IPhaseCollection GetPhases() {
            return new TPhaseCollection(((global::Tekla.Structures.Model.Model)obj).GetPhases());
        }

        public override IProjectInfo GetProjectInfo() {
            return new TProjectInfo(((global::Tekla.Structures.Model.Model)obj).GetProjectInfo());
        }

        public override IWorkPlaneHandler GetWorkPlaneHandler() {
            return new TWorkPlaneHandler(((global::Tekla.Structures.Model.Model)obj).GetWorkPlaneHandler());
        }

        /// <summary>
        /// The result is always wrapped as a plain TModelObject, whatever its concrete Tekla type.
        /// Type-specific wrappers such as TLogicalWeld are not produced here, so callers who need
        /// one must wrap the object themselves.
        /// </summary>
        public override IModelObject SelectModelObject(IIdentifier ID) {
            return new TModelObject(((global::Tekla.Structures.Model.Model)obj).SelectModelObject((global::Tekla.Structures.Identifier)ID.Obj));
        }
    }

    /// <summary>
    /// Has only the object constructor; instances come from TModel.GetInfo.
    /// </summary>
    [Serializable]
    public class TModelInfo : QuavoRio.Api.Model.TModelInfo {
        public TModelInfo(object obj) : base(obj) {
        }

        public override string ModelName {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.ModelInfo)obj).ModelName;
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ModelInfo)obj).ModelName = value;
            }
        }

        public override string ModelPath {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.ModelInfo)obj).ModelPath;
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ModelInfo)obj).ModelPath = value;
            }
        }

        public override double NorthDirection {
            // Reads 0.0 when nothing is wrapped, which cannot be told apart from a real north
            // direction of zero.
            get => obj == null ? 0.0d : ((global::Tekla.Structures.Model.ModelInfo)obj).NorthDirection;
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ModelInfo)obj).NorthDirection = value;
            }
        }
    }

    /// <summary>
    /// Common wrapper for model objects, built on TObject for the Identifier. The parameterless
    /// constructor assigns nothing, so it serves subclasses that set obj themselves.
    /// </summary>
    [Serializable]
    public class TModelObject : TObject, IModelObject {
        public TModelObject() {
        }

        public TModelObject(object obj) : base(obj) {
        }

        public virtual bool Delete() {
            return ((global::Tekla.Structures.Model.ModelObject)obj).Delete();
        }

        /// <summary>
        /// GetChildren and GetHierarchicObjects return wrapped enumerators, but their Current
        /// yields raw Tekla objects rather than QuavoRio wrappers.
        /// </summary>
        public IModelObjectEnumerator GetChildren() {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)obj).GetChildren());
        }

        /// <summary>
        /// Names the V2024 TCoordinateSystem in full so that this version's wrapper is used, not
        /// whatever the imported namespaces would resolve.
        /// </summary>
        public ICoordinateSystem GetCoordinateSystem() {
            return new QuavoRio.V2024.Geometry3d.TCoordinateSystem(((global::Tekla.Structures.Model.ModelObject)obj).GetCoordinateSystem());
        }

        /// <summary>
        /// Report and user property reads pass the caller's ArrayList and Hashtable straight to
        /// Tekla. Names lists the properties to fetch, and Values is passed by ref, so Tekla may
        /// fill it or replace the reference.
        /// </summary>
        public bool GetDoubleReportProperties(ArrayList Names, ref Hashtable Values) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetDoubleReportProperties(Names, ref Values);
        }

        public bool GetDoubleUserProperties(ref Hashtable Values) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetDoubleUserProperties(ref Values);
        }

        /// <summary>
        /// Wraps the result in TBaseComponent with no null check.
        /// </summary>
        public IBaseComponent GetFatherComponent() {
            return new TBaseComponent(((global::Tekla.Structures.Model.ModelObject)obj).GetFatherComponent());
        }

        public IModelObjectEnumerator GetHierarchicObjects() {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObject)obj).GetHierarchicObjects());
        }

        public bool GetIntegerReportProperties(ArrayList Names, ref Hashtable Values) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetIntegerReportProperties(Names, ref Values);
        }

        public bool GetIntegerUserProperties(ref Hashtable Values) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetIntegerUserProperties(ref Values);
        }

        /// <summary>
        /// Phase starts as a new TPhase only to seed tmp. The out call then assigns tmp, and Phase
        /// is rebuilt around that value whether ret is true or false, so callers must check ret
        /// before using Phase.
        /// </summary>
        public bool GetPhase(out IPhase Phase) {
            Phase = new TPhase();
            global::Tekla.Structures.Model.Phase tmp = (global::Tekla.Structures.Model.Phase)Phase.Obj;
            bool ret = ((global::Tekla.Structures.Model.ModelObject)obj).GetPhase(out tmp);
            Phase = new TPhase(tmp);
            return ret;
        }

        /// <summary>
        /// The three GetReportProperty overloads differ only by the ref type, so the type of the
        /// caller's variable chooses which Tekla overload runs. GetUserProperty follows the same
        /// scheme.
        /// </summary>
        public bool GetReportProperty(string Name, ref double Value) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetReportProperty(Name, ref Value);
        }

        public bool GetReportProperty(string Name, ref int Value) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetReportProperty(Name, ref Value);
        }

        public bool GetReportProperty(string Name, ref string Value) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetReportProperty(Name, ref Value);
        }

        public bool GetStringReportProperties(ArrayList Names, ref Hashtable Values) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetStringReportProperties(Names, ref Values);
        }

        public bool GetStringUserProperties(ref Hashtable Values) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetStringUserProperties(ref Values);
        }

        public bool GetUserProperty(string Name, ref double Value) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetUserProperty(Name, ref Value);
        }

        public bool GetUserProperty(string Name, ref int Value) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetUserProperty(Name, ref Value);
        }

        public bool GetUserProperty(string Name, ref string Value) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetUserProperty(Name, ref Value);
        }

        public bool GetAllUserProperties(ref Hashtable Value) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).GetAllUserProperties(ref Value);
        }

        /// <summary>
        /// Insert, Modify, Select and Delete are virtual so that wrappers such as TLogicalWeld can
        /// route them to their own Tekla type.
        /// </summary>
        public virtual bool Insert() {
            return ((global::Tekla.Structures.Model.ModelObject)obj).Insert();
        }

        public virtual bool Modify() {
            return ((global::Tekla.Structures.Model.ModelObject)obj).Modify();
        }

        public virtual bool Select() {
            return ((global::Tekla.Structures.Model.ModelObject)obj).Select();
        }

        /// <summary>
        /// Phase must be non-null and wrap a Tekla Phase, or the cast throws.
        /// </summary>
        public bool SetPhase(IPhase Phase) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).SetPhase((global::Tekla.Structures.Model.Phase)Phase.Obj);
        }

        /// <summary>
        /// The SetUserProperty overloads are chosen by the type of Value, which decides which Tekla
        /// overload stores it.
        /// </summary>
        public bool SetUserProperty(string Name, double Value) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).SetUserProperty(Name, Value);
        }

        public bool SetUserProperty(string Name, int Value) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).SetUserProperty(Name, Value);
        }

        public bool SetUserProperty(string Name, string Value) {
            return ((global::Tekla.Structures.Model.ModelObject)obj).SetUserProperty(Name, Value);
        }
    }

    /// <summary>
    /// Current and SelectInstances guard against a null obj, but MoveNext, Reset, GetEnumerator and
    /// GetSize call straight through and throw NullReferenceException when nothing is wrapped.
    /// </summary>
    [Serializable]
    public class TModelObjectEnumerator : QuavoRio.Api.Model.TModelObjectEnumerator {
        public TModelObjectEnumerator(object obj) : base(obj) {
        }

        /// <summary>
        /// Yields the raw Tekla object, not a QuavoRio wrapper; callers wrap it themselves, for
        /// example in TModelObject.
        /// </summary>
        public override object Current => obj == null ? null : ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).Current;

        public override bool SelectInstances {
            // Reads false when nothing is wrapped; otherwise it reads and writes Tekla's own flag.
            get => obj == null ? false : ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).SelectInstances;
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).SelectInstances = value;
            }
        }

        public override bool MoveNext() {
            return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).MoveNext();
        }

        public override void Reset() {
            ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).Reset();
        }

        /// <summary>
        /// Returns Tekla's IEnumerator directly, so foreach over this wrapper also yields raw Tekla
        /// objects.
        /// </summary>
        public override IEnumerator GetEnumerator() {
            return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).GetEnumerator();
        }

        /// <summary>
        /// GetSize is Tekla's count for the underlying enumerator, passed through unchanged.
        /// </summary>
        public override int GetSize() {
            return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).GetSize();
        }
    }

    [Serializable]
    public class TModelObjectSelector : QuavoRio.Api.Model.TModelObjectSelector {
        public TModelObjectSelector(object obj) : base(obj) {
        }

        public override IModelObjectEnumerator GetAllObjects() {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetAllObjects());
        }

        /// <summary>
        /// The enum overloads convert Enum to Tekla's ModelObjectEnum through ToModelObjectEnum
        /// before querying.
        /// </summary>
        public override IModelObjectEnumerator GetAllObjectsWithType(QuavoRio.Api.Model.TModelObject.ModelObjectEnum Enum) {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetAllObjectsWithType(ToModelObjectEnum(Enum)));
        }

        /// <summary>
        /// Translates each type in TypeFilter to a Tekla.Structures.Model type looked up by name in
        /// the assembly that holds ModelObjectSelector, then queries Tekla with the translated
        /// list. For example, a top-level type named Beam becomes the lookup string
        /// "Tekla.Structures.Model.Beam, " followed by that assembly's full name.
        /// </summary>
        public override IModelObjectEnumerator GetAllObjectsWithType(Type[] TypeFilter) {
            List<Type> types = new List<Type>();
            // Any exception in the loop, including a null TypeFilter or a null entry, is
            // swallowed. The query then runs with whatever types were collected before the
            // failure, possibly none.
            try {
                Type[] modelTypes = TypeFilter;

                // The assembly-qualified name makes Type.GetType search the Tekla model assembly,
                // not just the calling assembly and the core library.
                string modelTypeModuleName = typeof(global::Tekla.Structures.Model.ModelObjectSelector).Assembly.FullName;
                for (int i = 0; i < modelTypes.Length; i++) {
                    Type modelType = modelTypes[i];
                    // Only the simple Name goes into the lookup, so the namespace of the input
                    // type plays no part.
                    string type = modelType.Name;
                    string assembly = "";

                    // FullName contains "+" only for nested types. For these, a leading underscore
                    // is stripped from the name, and FullName with "+" removed becomes the middle
                    // segment of the lookup name.
                    if (modelType.FullName.Contains("+")) {
                        if (type.Substring(0, 1) == "_") type = type.Substring(1, type.Length - 1);
                        assembly = modelType.FullName;
                        assembly = assembly.Replace("+", string.Empty);
                        assembly = assembly.Replace("." + modelType.Name, string.Empty);
                    }

                    Type typeToUse = null;
                    if (string.IsNullOrEmpty(assembly)) {
                        typeToUse = Type.GetType("Tekla.Structures.Model." + type + ", " + modelTypeModuleName);
                    }
                    else {
                        typeToUse = Type.GetType("Tekla.Structures.Model." + assembly + "." + type + ", " + modelTypeModuleName);
                    }
                    // Type.GetType returns null for names it cannot resolve, and those entries are
                    // dropped without notice, so Tekla may receive fewer types than TypeFilter
                    // held.
                    if (typeToUse != null)
                        types.Add(typeToUse);
                }
            }
            catch {
            }
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetAllObjectsWithType(types.ToArray()));
        }

        public override IModelObjectEnumerator GetEnumerator() {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetEnumerator());
        }

        /// <summary>
        /// FilterName is passed unchanged alongside the converted enum.
        /// </summary>
        public override IModelObjectEnumerator GetFilteredObjectsWithType(QuavoRio.Api.Model.TModelObject.ModelObjectEnum Enum, string FilterName) {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetFilteredObjectsWithType(ToModelObjectEnum(Enum), FilterName));
        }

        /// <summary>
        /// Both points must wrap Tekla Point objects (ContourPoint included).
        /// </summary>
        public override IModelObjectEnumerator GetObjectsByBoundingBox(IPoint MinPoint, IPoint MaxPoint) {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetObjectsByBoundingBox((global::Tekla.Structures.Geometry3d.Point)MinPoint.Obj, (global::Tekla.Structures.Geometry3d.Point)MaxPoint.Obj));
        }

        /// <summary>
        /// FilterExpression must be non-null and wrap a Tekla FilterExpression, or the cast throws.
        /// </summary>
        public override IModelObjectEnumerator GetObjectsByFilter(IFilterExpression FilterExpression) {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetObjectsByFilter((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj));
        }

        /// <summary>
        /// Selects by the name of a saved filter, passed to Tekla unchanged.
        /// </summary>
        public override IModelObjectEnumerator GetObjectsByFilterName(string FilterName) {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetObjectsByFilterName(FilterName));
        }

        private static global::Tekla.Structures.Model.ModelObject.ModelObjectEnum ToModelObjectEnum(QuavoRio.Api.Model.TModelObject.ModelObjectEnum value) {
            Type enumType = typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum);
            return (global::Tekla.Structures.Model.ModelObject.ModelObjectEnum)System.Enum.Parse(enumType, System.Enum.GetName(enumType, value));
        }
    }

    [Serializable]
    public class TNumberingSeries : QuavoRio.Api.Model.TNumberingSeries {
        public TNumberingSeries() {
            // Creates an empty Tekla NumberingSeries, so the property guards never take the
            // default path for this instance.
            obj = new global::Tekla.Structures.Model.NumberingSeries();
        }

        /// <summary>
        /// Prefix and Number are passed to Tekla's two-argument constructor unchanged.
        /// </summary>
        public TNumberingSeries(string Prefix, int Number) {
            obj = new global::Tekla.Structures.Model.NumberingSeries(Prefix, Number);
        }

        public TNumberingSeries(object obj) : base(obj) {
        }

        public override string Prefix {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.NumberingSeries)obj).Prefix;
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.NumberingSeries)obj).Prefix = value;
            }
        }

        public override int StartNumber {
            // Reads 0 when nothing is wrapped, which cannot be told apart from a real start number
            // of zero.
            get => obj == null ? 0 : ((global::Tekla.Structures.Model.NumberingSeries)obj).StartNumber;
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.NumberingSeries)obj).StartNumber = value;
            }
        }
    }

    /// <summary>
    /// Abstract base that gives every model wrapper the Identifier property by casting obj to
    /// Tekla's Model.Object.
    /// </summary>
    [Serializable]
    public abstract class TObject : QuavoRio.Api.Model.TObject {
        public TObject() {
        }

        public TObject(object obj) : base(obj) {
        }

        public override IIdentifier Identifier {
            // Each read creates a new TIdentifier around Tekla's identifier; the result is null
            // only when nothing is wrapped.
            get => obj == null ? null : new TIdentifier(((global::Tekla.Structures.Model.Object)obj).Identifier);
            // While obj is set, the setter needs a non-null value wrapping a Tekla Identifier, or
            // value.Obj or the cast throws.
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Object)obj).Identifier = (global::Tekla.Structures.Identifier)value.Obj;
            }
        }
    }

    [Serializable]
    public class TOffset : QuavoRio.Api.Model.TOffset {
        public TOffset() {
            // Creates a Tekla Offset with Tekla's default values, so Dx, Dy and Dz read through to
            // a real object.
            obj = new global::Tekla.Structures.Model.Offset();
        }

        public TOffset(object obj) : base(obj) {
        }

        public override double Dx {
            // Dx, Dy and Dz each read 0.0 and ignore writes when nothing is wrapped. Otherwise
            // they forward to the matching Tekla Offset field.
            get => obj == null ? 0.0d : ((global::Tekla.Structures.Model.Offset)obj).Dx;
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Offset)obj).Dx = value;
            }
        }

        public override double Dy {
            get => obj == null ? 0.0d : ((global::Tekla.Structures.Model.Offset)obj).Dy;
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Offset)obj).Dy = value;
            }
        }

        public override double Dz {
            get => obj == null ? 0.0d : ((global::Tekla.Structures.Model.Offset)obj).Dz;
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Offset)obj).Dz = value;
            }
        }
    }
}
