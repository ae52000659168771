/*
 * Exposes Tekla.Structures.Model objects through the QuavoRio.Api.Model types by keeping the real
 * model object in the inherited untyped field obj and casting it to the concrete model type on
 * every member access. Property getters return a fixed default when obj is null, and setters do
 * nothing in that case. Methods such as Insert, Modify, Delete and Select cast obj with no null
 * check, so they need a wrapper that holds an object. Wrapped arguments are unwrapped through
 * their Obj property, and wrapped results are returned as new wrapper instances around what the
 * model call gave back.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2019i.Model
{
	/// <summary>
	/// Each getter here reads 0 or CHAMFER_NONE when no chamfer is held, so a default read cannot
	/// tell an empty wrapper from a real chamfer with those values.
	/// </summary>
	[Serializable]
	public class TChamfer : QuavoRio.Api.Model.TChamfer
	{
		public override double DZ1 { get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.Chamfer)obj).DZ1; } set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).DZ1 = value; } }
		public override double DZ2 { get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.Chamfer)obj).DZ2; } set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).DZ2 = value; } }
		/// <summary>
		/// The enum value crosses between the two enum types by taking the name Enum.GetName
		/// reports for it within the target enum and parsing that name with Enum.Parse. A value
		/// with no member there makes GetName return null, and Enum.Parse then throws, so both
		/// enums need matching members.
		/// </summary>
		public override Api.Model.TChamfer.ChamferTypeEnum Type { get { if (obj == null) return Api.Model.TChamfer.ChamferTypeEnum.CHAMFER_NONE; return (Api.Model.TChamfer.ChamferTypeEnum)Enum.Parse(typeof(Api.Model.TChamfer.ChamferTypeEnum), Enum.GetName(typeof(Api.Model.TChamfer.ChamferTypeEnum), ((global::Tekla.Structures.Model.Chamfer)obj).Type)); } set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).Type = (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), value)); } }
		public override double X { get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.Chamfer)obj).X; } set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).X = value; } }
		public override double Y { get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.Chamfer)obj).Y; } set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).Y = value; } }
		/// <summary>
		/// The parameterless constructor always creates a fresh model chamfer, so the null-guard
		/// defaults only apply to wrappers built from a null object.
		/// </summary>
		public TChamfer() { obj = new global::Tekla.Structures.Model.Chamfer(); }
		/// <summary>
		/// The Type argument goes through the same GetName and Parse conversion as the Type
		/// property setter before it reaches the model constructor.
		/// </summary>
		public TChamfer(double X, double Y, Api.Model.TChamfer.ChamferTypeEnum Type) { obj = new global::Tekla.Structures.Model.Chamfer(X, Y, (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Type))); }
		/// <summary>
		/// Wraps an existing model chamfer, for example one read from a contour point, without
		/// creating a new one.
		/// </summary>
		public TChamfer(object obj) : base(obj) { }
	}
	/// <summary>
	/// Has no parameterless constructor, so it can only wrap a handler obtained elsewhere.
	/// </summary>
	[Serializable]
	public class TClashCheckHandler : QuavoRio.Api.Model.TClashCheckHandler
	{
		public TClashCheckHandler(object obj) : base(obj) { }
		/// <summary>
		/// Both calls cast obj without a null check and pass the model's bool result through
		/// unchanged.
		/// </summary>
		public override bool RunClashCheck() { return ((global::Tekla.Structures.Model.ClashCheckHandler)obj).RunClashCheck(); }
		public override bool StopClashCheck() { return ((global::Tekla.Structures.Model.ClashCheckHandler)obj).StopClashCheck(); }
	}
	/// <summary>
	/// The five constructors and overrides in this class all cast obj to the model Component, so
	/// the held object must be a Component and not another base-component type.
	/// </summary>
	[Serializable]
	public class TComponent : TBaseComponent, Api.Model.IComponent, Api.Model.IBaseComponent, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
	{
		public TComponent() { obj = new global::Tekla.Structures.Model.Component(); }
		/// <summary>
		/// The input wrapper's Obj must hold a model ComponentInput; the cast throws for any other
		/// type.
		/// </summary>
		public TComponent(Api.Model.IComponentInput I) { obj = new global::Tekla.Structures.Model.Component((global::Tekla.Structures.Model.ComponentInput)I.Obj); }
		public TComponent(object obj) : base(obj) { }
		public override bool Delete() { return ((global::Tekla.Structures.Model.Component)obj).Delete(); }
		/// <summary>
		/// Each of these three getters wraps the model result in a new wrapper object on every
		/// call, so two calls never return the same wrapper reference.
		/// </summary>
		public virtual Api.Model.IAssembly GetAssembly() { return new TAssembly(((global::Tekla.Structures.Model.Component)obj).GetAssembly()); }
		public virtual Api.Model.IComponentInput GetComponentInput() { return new TComponentInput(((global::Tekla.Structures.Model.Component)obj).GetComponentInput()); }
		public virtual Api.Model.IModelObjectEnumerator GetComponents() { return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Component)obj).GetComponents()); }
		public override bool Insert() { return ((global::Tekla.Structures.Model.Component)obj).Insert(); }
		public override bool Modify() { return ((global::Tekla.Structures.Model.Component)obj).Modify(); }
		public override bool Select() { return ((global::Tekla.Structures.Model.Component)obj).Select(); }
		/// <summary>
		/// Takes the same unwrapping path as the ComponentInput constructor and returns the model's
		/// success flag.
		/// </summary>
		public virtual bool SetComponentInput(Api.Model.IComponentInput I) { return ((global::Tekla.Structures.Model.Component)obj).SetComponentInput((global::Tekla.Structures.Model.ComponentInput)I.Obj); }
	}
	/// <summary>
	/// Count and IsSynchronized fall back to 0 and false on a null object, but CopyTo,
	/// GetEnumerator and the Add methods cast obj directly and need it set.
	/// </summary>
	[Serializable]
	public class TComponentInput : QuavoRio.Api.Model.TComponentInput
	{
		public override int Count { get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.ComponentInput)obj).Count; } }
		public override bool IsSynchronized { get { if (obj == null) return false; return ((global::Tekla.Structures.Model.ComponentInput)obj).IsSynchronized; } }
		/// <summary>
		/// Returns null when nothing is wrapped, so callers locking on SyncRoot need a held object.
		/// </summary>
		public override object SyncRoot { get { if (obj == null) return null; return ((global::Tekla.Structures.Model.ComponentInput)obj).SyncRoot; } }
		public TComponentInput(object obj) : base(obj) { }
		public override void CopyTo(System.Array array, int index) { ((global::Tekla.Structures.Model.ComponentInput)obj).CopyTo(array, index); }
		/// <summary>
		/// The enumerator comes straight from the model input, so it yields model objects, not
		/// QuavoRio wrappers.
		/// </summary>
		public override System.Collections.IEnumerator GetEnumerator() { return ((global::Tekla.Structures.Model.ComponentInput)obj).GetEnumerator(); }
		public override bool AddInputObject(Api.Model.IModelObject M) { return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObject((global::Tekla.Structures.Model.ModelObject)M.Obj); }
		/// <summary>
		/// Builds a new list of unwrapped model objects and passes that to the model, leaving the
		/// caller's list untouched. The foreach casts every element to TModelObject, so an element
		/// of any other type throws InvalidCastException before the model call is made.
		/// </summary>
		public override bool AddInputObjects(System.Collections.ArrayList Objects) { System.Collections.ArrayList temp = new System.Collections.ArrayList(); foreach(TModelObject Object in Objects) temp.Add((global::Tekla.Structures.Model.ModelObject)Object.Obj); return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObjects(temp); }
		public override bool AddInputPolygon(Api.Model.IPolygon P) { return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputPolygon((global::Tekla.Structures.Model.Polygon)P.Obj); }
		public override bool AddOneInputPosition(Api.Geometry3d.IPoint P) { return ((global::Tekla.Structures.Model.ComponentInput)obj).AddOneInputPosition((global::Tekla.Structures.Geometry3d.Point)P.Obj); }
		public override bool AddTwoInputPositions(Api.Geometry3d.IPoint Position1, Api.Geometry3d.IPoint Position2) { return ((global::Tekla.Structures.Model.ComponentInput)obj).AddTwoInputPositions((global::Tekla.Structures.Geometry3d.Point)Position1.Obj, (global::Tekla.Structures.Geometry3d.Point)Position2.Obj); }
	}
	/// <summary>
	/// Getters fall back to AUTODIR_BASIC, 0, an empty string, MIDDLE_PLANE, STATUS_UNKNOWN and
	/// null when no connection is held; the methods below cast obj without that guard.
	/// </summary>
	[Serializable]
	public class TConnection : TBaseComponent, Api.Model.IConnection, Api.Model.IBaseComponent, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
	{
		/// <summary>
		/// AutoDirectionType and PositionType convert between the API enums and the
		/// Tekla.Structures enums by name, in both directions, through Enum.GetName and Enum.Parse.
		/// </summary>
		public virtual Api.AutoDirectionTypeEnum AutoDirectionType { get { if (obj == null) return Api.AutoDirectionTypeEnum.AUTODIR_BASIC; return (Api.AutoDirectionTypeEnum)Enum.Parse(typeof(Api.AutoDirectionTypeEnum), Enum.GetName(typeof(Api.AutoDirectionTypeEnum), ((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType)); } set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value)); } }
		public virtual int Class { get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.Connection)obj).Class; } set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).Class = value; } }
		public virtual string Code { get { if (obj == null) return string.Empty; return ((global::Tekla.Structures.Model.Connection)obj).Code; } set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).Code = value; } }
		public virtual Api.PositionTypeEnum PositionType { get { if (obj == null) return Api.PositionTypeEnum.MIDDLE_PLANE; return (Api.PositionTypeEnum)Enum.Parse(typeof(Api.PositionTypeEnum), Enum.GetName(typeof(Api.PositionTypeEnum), ((global::Tekla.Structures.Model.Connection)obj).PositionType)); } set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value)); } }
		/// <summary>
		/// Status has only a getter, so the connection status can be read but not set through this
		/// wrapper.
		/// </summary>
		public virtual Api.ConnectionStatusEnum Status { get { if (obj == null) return Api.ConnectionStatusEnum.STATUS_UNKNOWN; return (Api.ConnectionStatusEnum)Enum.Parse(typeof(Api.ConnectionStatusEnum), Enum.GetName(typeof(Api.ConnectionStatusEnum), ((global::Tekla.Structures.Model.Connection)obj).Status)); } }
		/// <summary>
		/// The getter wraps the model vector in a new TVector each time. The setter reads value.Obj
		/// before assigning, so passing null throws when a connection is held.
		/// </summary>
		public virtual Api.Geometry3d.IVector UpVector { get { if (obj == null) return null; return new V2019i.Geometry3d.TVector(((global::Tekla.Structures.Model.Connection)obj).UpVector); } set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj; } }
		public TConnection() { obj = new global::Tekla.Structures.Model.Connection(); }
		public TConnection(object obj) : base(obj) { }
		public override bool Delete() { return ((global::Tekla.Structures.Model.Connection)obj).Delete(); }
		/// <summary>
		/// Returns the primary object as a plain TModelObject wrapper, not as a wrapper of its
		/// concrete model type.
		/// </summary>
		public virtual Api.Model.IModelObject GetPrimaryObject() { return new TModelObject(((global::Tekla.Structures.Model.Connection)obj).GetPrimaryObject()); }
		/// <summary>
		/// Unlike GetPrimaryObject, this hands back the model's own ArrayList without wrapping its
		/// elements, so the items are model objects.
		/// </summary>
		public virtual System.Collections.ArrayList GetSecondaryObjects() { return ((global::Tekla.Structures.Model.Connection)obj).GetSecondaryObjects(); }
		public override bool Insert() { return ((global::Tekla.Structures.Model.Connection)obj).Insert(); }
		public override bool Modify() { return ((global::Tekla.Structures.Model.Connection)obj).Modify(); }
		public override bool Select() { return ((global::Tekla.Structures.Model.Connection)obj).Select(); }
		public virtual bool SetPrimaryObject(Api.Model.IModelObject M) { return ((global::Tekla.Structures.Model.Connection)obj).SetPrimaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj); }
		public virtual bool SetSecondaryObject(Api.Model.IModelObject M) { return ((global::Tekla.Structures.Model.Connection)obj).SetSecondaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj); }
		/// <summary>
		/// Unwraps each element the same way AddInputObjects does; any element that is not a
		/// TModelObject throws before the model is called.
		/// </summary>
		public virtual bool SetSecondaryObjects(System.Collections.ArrayList Secondaries) { System.Collections.ArrayList temp = new System.Collections.ArrayList(); foreach(TModelObject Secondary in Secondaries) temp.Add((global::Tekla.Structures.Model.ModelObject)Secondary.Obj); return ((global::Tekla.Structures.Model.Connection)obj).SetSecondaryObjects(temp); }
	}
	/// <summary>
	/// Holds a model Contour, which both TContourPlate.Contour and callers building point lists
	/// use.
	/// </summary>
	[Serializable]
	public class TContour : QuavoRio.Api.Model.TContour
	{
		/// <summary>
		/// The list passes between caller and model as is, with no wrapping of its points in either
		/// direction.
		/// </summary>
		public override System.Collections.ArrayList ContourPoints { get { if (obj == null) return null; return ((global::Tekla.Structures.Model.Contour)obj).ContourPoints; } set { if (obj != null) ((global::Tekla.Structures.Model.Contour)obj).ContourPoints = value; } }
		public TContour() { obj = new global::Tekla.Structures.Model.Contour(); }
		/// <summary>
		/// Stores the given object directly in obj instead of passing it to a base constructor as
		/// the other wrappers do.
		/// </summary>
		public TContour(object obj) { this.obj = obj; }
		public override void AddContourPoint(Api.Model.IContourPoint Point) { ((global::Tekla.Structures.Model.Contour)obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)Point.Obj); }
	}
	/// <summary>
	/// Derives from TPart, so part members come from there, while these overrides recast obj as a
	/// ContourPlate.
	/// </summary>
	[Serializable]
	public class TContourPlate : TPart, Api.Model.IContourPlate, Api.Model.IPart, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla, Api.Model.IIAssemblable
	{
		/// <summary>
		/// Reads wrap the model contour in a new TContour on every call; writes take the model
		/// Contour from value.Obj, so a null value throws when a plate is held.
		/// </summary>
		public virtual Api.Model.IContour Contour { get { if (obj == null) return null; return new TContour(((global::Tekla.Structures.Model.ContourPlate)obj).Contour); } set { if (obj != null) ((global::Tekla.Structures.Model.ContourPlate)obj).Contour = (global::Tekla.Structures.Model.Contour)value.Obj; } }
		/// <summary>
		/// Read-only; a null object reads as UNKNOWN, and otherwise the model type maps through the
		/// GetName and Parse conversion.
		/// </summary>
		public virtual QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum Type { get { if (obj == null) return QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum.UNKNOWN; return (QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TContourPlate.ContourPlateTypeEnum), ((global::Tekla.Structures.Model.ContourPlate)obj).Type)); } }
		public TContourPlate() { obj = new global::Tekla.Structures.Model.ContourPlate(); }
		public TContourPlate(object obj) : base(obj) { }
		/// <summary>
		/// Returns the model's result for adding one unwrapped contour point directly to the plate.
		/// </summary>
		public virtual bool AddContourPoint(Api.Model.IContourPoint ContourPoint) { return ((global::Tekla.Structures.Model.ContourPlate)obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)ContourPoint.Obj); }
		public override bool Delete() { return ((global::Tekla.Structures.Model.ContourPlate)obj).Delete(); }
		public override bool Insert() { return ((global::Tekla.Structures.Model.ContourPlate)obj).Insert(); }
		public override bool Modify() { return ((global::Tekla.Structures.Model.ContourPlate)obj).Modify(); }
		public override bool Select() { return ((global::Tekla.Structures.Model.ContourPlate)obj).Select(); }
	}
	/// <summary>
	/// Inherits from the point wrapper, so the held ContourPoint also serves as a geometry point
	/// through TPoint's members.
	/// </summary>
	[Serializable]
	public class TContourPoint : V2019i.Geometry3d.TPoint, Api.Model.IContourPoint, Api.Geometry3d.IPoint, Api.ITekla
	{
		/// <summary>
		/// The getter wraps the model chamfer in a new TChamfer each call, and the setter unwraps
		/// value.Obj, which must be a model Chamfer.
		/// </summary>
		public virtual Api.Model.IChamfer Chamfer { get { if (obj == null) return null; return new TChamfer(((global::Tekla.Structures.Model.ContourPoint)obj).Chamfer); } set { if (obj != null) ((global::Tekla.Structures.Model.ContourPoint)obj).Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj; } }
		public TContourPoint() { obj = new global::Tekla.Structures.Model.ContourPoint(); }
		/// <summary>
		/// Both arguments are unwrapped through Obj, so neither may be null, and they must hold a
		/// model Point and a model Chamfer.
		/// </summary>
		public TContourPoint(Api.Geometry3d.IPoint P, Api.Model.IChamfer C) { obj = new global::Tekla.Structures.Model.ContourPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj, (global::Tekla.Structures.Model.Chamfer)C.Obj); }
		public TContourPoint(object obj) : base(obj) { }
		/// <summary>
		/// Passes the unwrapped point to the model's SetPoint; the chamfer stays as it was.
		/// </summary>
		public virtual void SetPoint(Api.Geometry3d.IPoint P) { ((global::Tekla.Structures.Model.ContourPoint)obj).SetPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj); }
	}
	/// <summary>
	/// Name and IsMagnetic read as an empty string and false when no control plane is held.
	/// </summary>
	[Serializable]
	public class TControlPlane : TModelObject, Api.Model.IControlPlane, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
	{
		public virtual bool IsMagnetic { get { if (obj == null) return false; return ((global::Tekla.Structures.Model.ControlPlane)obj).IsMagnetic; } set { if (obj != null) ((global::Tekla.Structures.Model.ControlPlane)obj).IsMagnetic = value; } }
		public virtual string Name { get { if (obj == null) return string.Empty; return ((global::Tekla.Structures.Model.ControlPlane)obj).Name; } set { if (obj != null) ((global::Tekla.Structures.Model.ControlPlane)obj).Name = value; } }
		/// <summary>
		/// Reads give a new TPlane around the model plane each time; writes unwrap value.Obj, so
		/// the value must hold a model Plane.
		/// </summary>
		public virtual Api.Model.IPlane Plane { get { if (obj == null) return null; return new TPlane(((global::Tekla.Structures.Model.ControlPlane)obj).Plane); } set { if (obj != null) ((global::Tekla.Structures.Model.ControlPlane)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj; } }
		public TControlPlane() { obj = new global::Tekla.Structures.Model.ControlPlane(); }
		/// <summary>
		/// Unwraps the plane argument through its Obj property and passes IsMagnetic on unchanged
		/// to the model constructor.
		/// </summary>
		public TControlPlane(Api.Model.IPlane P, bool IsMagnetic) { obj = new global::Tekla.Structures.Model.ControlPlane((global::Tekla.Structures.Model.Plane)P.Obj, IsMagnetic); }
		public TControlPlane(object obj) : base(obj) { }
		public override bool Delete() { return ((global::Tekla.Structures.Model.ControlPlane)obj).Delete(); }
		public override bool Insert() { return ((global::Tekla.Structures.Model.ControlPlane)obj).Insert(); }
		public override bool Modify() { return ((global::Tekla.Structures.Model.ControlPlane)obj).Modify(); }
		public override bool Select() { return ((global::Tekla.Structures.Model.ControlPlane)obj).Select(); }
	}
	/// <summary>
	/// Inherits its boolean-object behaviour from TBoolean, and each override here recasts obj as a
	/// CutPlane.
	/// </summary>
	[Serializable]
	public class TCutPlane : TBoolean, Api.Model.ICutPlane, Api.Model.IBoolean, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
	{
		/// <summary>
		/// Works the same way as TControlPlane.Plane: a new TPlane on each read and an unwrapped
		/// model Plane on each write.
		/// </summary>
		public virtual Api.Model.IPlane Plane { get { if (obj == null) return null; return new TPlane(((global::Tekla.Structures.Model.CutPlane)obj).Plane); } set { if (obj != null) ((global::Tekla.Structures.Model.CutPlane)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj; } }
		public TCutPlane() { obj = new global::Tekla.Structures.Model.CutPlane(); }
		public TCutPlane(object obj) : base(obj) { }
		public override bool Delete() { return ((global::Tekla.Structures.Model.CutPlane)obj).Delete(); }
		public override bool Insert() { return ((global::Tekla.Structures.Model.CutPlane)obj).Insert(); }
		public override bool Modify() { return ((global::Tekla.Structures.Model.CutPlane)obj).Modify(); }
		public override bool Select() { return ((global::Tekla.Structures.Model.CutPlane)obj).Select(); }
	}
	/// <summary>
	/// Every property reads 0 when no deforming data is held, and writes to an empty wrapper are
	/// dropped without error.
	/// </summary>
	[Serializable]
	public class TDeformingData : QuavoRio.Api.Model.TDeformingData
	{
		public override double Angle { get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.DeformingData)obj).Angle; } set { if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Angle = value; } }
		public override double Angle2 { get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.DeformingData)obj).Angle2; } set { if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Angle2 = value; } }
		public override double Cambering { get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.DeformingData)obj).Cambering; } set { if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Cambering = value; } }
		public override double Shortening { get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.DeformingData)obj).Shortening; } set { if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Shortening = value; } }
		/// <summary>
		/// The parameterless constructor always creates fresh model deforming data, while the
		/// object constructor wraps data taken from elsewhere.
		/// </summary>
		public TDeformingData() { obj = new global::Tekla.Structures.Model.DeformingData(); }
		public TDeformingData(object obj) : base(obj) { }
	}
}
