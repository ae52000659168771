/*
 * Wraps host model, UI and welding objects from the Tekla Structures API behind the QuavoRio API
 * types. Each wrapper keeps the host instance in the inherited obj field, casts it to the concrete
 * host type on every call and forwards the call. Host objects that come back are wrapped again in
 * this version's types, such as TMatrix, TView or TModelViewEnumerator. Arguments go the other
 * way: their Obj is cast to the host type before the call. Property getters check obj against
 * default and return a fixed fallback, setters then do nothing, and enum values cross between the
 * two sides by member name.
 */
using System;
using System.Collections;
using ValvoNia.Base;
using ValvoNia.Cad;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.Api.Model.UI;
using QuavoRio.Api.Model.Welding;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2024.Model
{
    #region Model
    /// <summary>
    /// Wraps a host TransformationPlane and exposes its two transformation matrices as IMatrix
    /// wrappers.
    /// </summary>
    [Serializable]
    public class TTransformationPlane : QuavoRio.Api.Model.TTransformationPlane
    {
        /// <summary>
        /// Returns null when no host plane is held; otherwise each read builds a new TMatrix around
        /// the host's matrix, so two reads give two distinct wrapper objects.
        /// </summary>
        public override IMatrix TransformationMatrixToGlobal
        {
            get
            {
                if (obj == default)
                    return null;
                return new TMatrix(((global::Tekla.Structures.Model.TransformationPlane)obj).TransformationMatrixToGlobal);
            }
        }

        /// <summary>
        /// Same pattern as TransformationMatrixToGlobal, reading the host's matrix for the opposite
        /// direction.
        /// </summary>
        public override IMatrix TransformationMatrixToLocal
        {
            get
            {
                if (obj == default)
                    return null;
                return new TMatrix(((global::Tekla.Structures.Model.TransformationPlane)obj).TransformationMatrixToLocal);
            }
        }

        /// <summary>
        /// Builds a fresh host plane for this wrapper to forward to.
        /// </summary>
        public TTransformationPlane()
        {
            obj = new global::Tekla.Structures.Model.TransformationPlane();
        }

        /// <summary>
        /// CoordinateSystem.Obj must be a host CoordinateSystem; any other type throws
        /// InvalidCastException, and a null argument throws NullReferenceException before the host
        /// is reached.
        /// </summary>
        public TTransformationPlane(ICoordinateSystem CoordinateSystem)
        {
            obj = new global::Tekla.Structures.Model.TransformationPlane((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordinateSystem.Obj);
        }

        /// <summary>
        /// Each argument's Obj must hold the matching host type, Point for Origo and Vector for
        /// both axes, or the cast throws.
        /// </summary>
        public TTransformationPlane(IPoint Origo, IVector Xvector, IVector Yvector)
        {
            obj = new global::Tekla.Structures.Model.TransformationPlane((global::Tekla.Structures.Geometry3d.Point)Origo.Obj, (global::Tekla.Structures.Geometry3d.Vector)Xvector.Obj, (global::Tekla.Structures.Geometry3d.Vector)Yvector.Obj);
        }

        /// <summary>
        /// Adopts an existing host plane, as done when the work plane handler wraps its result.
        /// </summary>
        public TTransformationPlane(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Text comes from the host plane unchanged.
        /// </summary>
        public override string ToString()
        {
            return ((global::Tekla.Structures.Model.TransformationPlane)obj).ToString();
        }
    }

    /// <summary>
    /// Weld wrapper that adds a position property and logical-weld lookup on top of TBaseWeld, and
    /// forwards Insert, Modify, Select and Delete to the host Weld.
    /// </summary>
    [Serializable]
    public class TWeld : TBaseWeld, IWeld
    {
        /// <summary>
        /// Converts between the host enum and the API enum by name, so members match by spelling
        /// rather than by number.
        /// </summary>
        public virtual QuavoRio.Api.Model.TWeld.WeldPositionEnum Position
        {
            get
            {
                // Falls back to WELD_POSITION_PLUS_X when no host weld is held.
                if (obj == default)
                    return QuavoRio.Api.Model.TWeld.WeldPositionEnum.WELD_POSITION_PLUS_X;
                // Example: a host value named WELD_POSITION_PLUS_X gives the name
                // "WELD_POSITION_PLUS_X", which Enum.Parse turns into the API member of that name.
                // A name missing from the API enum makes Enum.Parse throw ArgumentException, and a
                // value with no name gives null, which throws ArgumentNullException.
                return (QuavoRio.Api.Model.TWeld.WeldPositionEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TWeld.WeldPositionEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TWeld.WeldPositionEnum),
                    ((global::Tekla.Structures.Model.Weld)obj).Position));
            }
            // Mirrors the getter: the API value's name is parsed into the host enum; without a
            // host weld the assignment is dropped.
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Model.Weld)obj).Position = (global::Tekla.Structures.Model.Weld.WeldPositionEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Weld.WeldPositionEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Weld.WeldPositionEnum), value));
            }
        }

        /// <summary>
        /// Creates a fresh host Weld for this wrapper to forward to.
        /// </summary>
        public TWeld()
        {
            obj = new global::Tekla.Structures.Model.Weld();
        }

        public TWeld(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Deletes the Object. After deleting the object the obj can't be used.
        /// </summary>
        /// <returns>True if deleted successfully, False if failed</returns>
        public override bool Delete()
        {
            // The cast requires obj to be a host Weld; the host's boolean result is returned as
            // is.
            return ((global::Tekla.Structures.Model.Weld)obj).Delete();
        }

        /// <summary>
        /// The caller must pass a wrapper around a host LogicalWeld; the logical weld the host
        /// leaves in the ref local is wrapped back into the caller's ref.
        /// </summary>
        public virtual bool GetLogicalWeld(ref ILogicalWeld LogicalWeld)
        {
            // A null LogicalWeld argument throws here, because its Obj is read before the host
            // call.
            global::Tekla.Structures.Model.LogicalWeld l = (global::Tekla.Structures.Model.LogicalWeld)LogicalWeld.Obj;
            // The host receives the unwrapped value by ref and may replace it.
            bool result = ((global::Tekla.Structures.Model.Weld)obj).GetLogicalWeld(ref l);
            // A non-null result always gets a new TLogicalWeld, so the caller's ref ends up on a
            // different wrapper from the one passed in.
            LogicalWeld = l == null ? null : new TLogicalWeld((object)l);
            // The host's result is returned even when the ref came back null.
            return result;
        }

        /// <summary>
        /// Inserts the Object.
        /// </summary>
        /// <returns>True if inserted successfully, False if failed</returns>
        public override bool Insert()
        {
            // Same forwarding and cast rule as Delete.
            return ((global::Tekla.Structures.Model.Weld)obj).Insert();
        }

        /// <summary>
        /// Modifies the Object.
        /// </summary>
        /// <returns>True if modified successfully, False if failed</returns>
        public override bool Modify()
        {
            // Same forwarding and cast rule as Delete.
            return ((global::Tekla.Structures.Model.Weld)obj).Modify();
        }

        /// <summary>
        /// Selects the Object.
        /// </summary>
        /// <returns>True if selected successfully, False if failed</returns>
        public override bool Select()
        {
            // Same forwarding and cast rule as Delete.
            return ((global::Tekla.Structures.Model.Weld)obj).Select();
        }
    }

    /// <summary>
    /// Only adopts an existing host WorkPlaneHandler; there is no constructor that creates one.
    /// </summary>
    [Serializable]
    public class TWorkPlaneHandler : QuavoRio.Api.Model.TWorkPlaneHandler
    {
        /// <summary>
        /// The object given must be a host WorkPlaneHandler, as both methods cast obj to it.
        /// </summary>
        public TWorkPlaneHandler(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Get the currently used working plane.
        /// </summary>
        /// <returns>ITransformationPlane, default transformation plane in case of otherwise unknown error</returns>
        public override ITransformationPlane GetCurrentTransformationPlane()
        {
            // The cast to object binds the call to the adopting constructor, so the host plane is
            // wrapped instead of being used to build a new one.
            return new TTransformationPlane((object)((global::Tekla.Structures.Model.WorkPlaneHandler)obj).GetCurrentTransformationPlane());
        }

        /// <summary>
        /// Set the current working plane. To set a working plane relative to the model the origin or any of the axis has to be given in the model coordinate system.
        /// </summary>
        /// <param name="TransformationPlane">Defines the current working plane.</param>
        /// <returns></returns>
        public override bool SetCurrentTransformationPlane(ITransformationPlane TransformationPlane)
        {
            // TransformationPlane.Obj must be a host TransformationPlane; the host's result is
            // returned unchanged.
            return ((global::Tekla.Structures.Model.WorkPlaneHandler)obj).SetCurrentTransformationPlane((global::Tekla.Structures.Model.TransformationPlane)TransformationPlane.Obj);
        }
    }
    #endregion
}

namespace QuavoRio.V2024.Model.UI
{
    #region UI
    /// <summary>
    /// Exposes a host ClipPlaneCollection through the API collection members, forwarding count,
    /// synchronisation and enumeration.
    /// </summary>
    [Serializable]
    public class TClipPlaneCollection : QuavoRio.Api.Model.UI.TClipPlaneCollection
    {
        /// <summary>
        /// Reports 0 when no host collection is held.
        /// </summary>
        public override int Count
        {
            get
            {
                if (obj == default)
                    return 0;
                return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).Count;
            }
        }

        /// <summary>
        /// Reports false when no host collection is held.
        /// </summary>
        public override bool IsSynchronized
        {
            get
            {
                if (obj == default)
                    return false;
                return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).IsSynchronized;
            }
        }

        /// <summary>
        /// Returns null when no host collection is held.
        /// </summary>
        public override object SyncRoot
        {
            get
            {
                if (obj == default)
                    return null;
                return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).SyncRoot;
            }
        }

        /// <summary>
        /// Leaves obj null, so the three property getters return their fallbacks.
        /// </summary>
        protected TClipPlaneCollection()
        {
            obj = null;
        }

        public TClipPlaneCollection(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Array and index go straight to the host, so the array receives the host's own elements,
        /// not wrappers.
        /// </summary>
        public override void CopyTo(Array array, int index)
        {
            ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).CopyTo(array, index);
        }

        /// <summary>
        /// The enumerator is the host's own, so it yields host objects rather than API wrappers.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).GetEnumerator();
        }
    }

    /// <summary>
    /// Wraps a host ModelObjectSelector for reading and setting the model selection.
    /// </summary>
    [Serializable]
    public class TModelObjectSelector : QuavoRio.Api.Model.UI.TModelObjectSelector
    {
        public TModelObjectSelector()
        {
            // Builds a fresh host selector.
            obj = new global::Tekla.Structures.Model.UI.ModelObjectSelector();
        }

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="obj"></param>
        public TModelObjectSelector(object obj) : base(obj)
        {
        }

        /// <summary>
        /// The host's enumerator is wrapped in TModelObjectEnumerator before being returned.
        /// </summary>
        public override IModelObjectEnumerator GetSelectedObjects()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.UI.ModelObjectSelector)obj).GetSelectedObjects());
        }

        /// <summary>
        /// Unwraps the caller's list into host objects before passing it to the host.
        /// </summary>
        public override bool Select(ArrayList ModelObjects)
        {
            // A separate list is built, so the caller's ArrayList is left unchanged.
            ArrayList nModelObjects = new ArrayList();
            // Each element must be a TModelObject whose Obj is a host ModelObject, or the cast
            // throws; an empty list passes an empty list to the host.
            foreach (TModelObject o in ModelObjects)
                nModelObjects.Add((global::Tekla.Structures.Model.ModelObject)o.Obj);
            // The host decides success for the whole list and its result is returned unchanged.
            return ((global::Tekla.Structures.Model.UI.ModelObjectSelector)obj).Select(nModelObjects);
        }
    }

    /// <summary>
    /// Wraps a host ModelViewEnumerator, as returned by each TViewHandler query.
    /// </summary>
    [Serializable]
    public class TModelViewEnumerator : QuavoRio.Api.Model.UI.TModelViewEnumerator
    {
        /// <summary>
        /// Reports 0 when no host enumerator is held.
        /// </summary>
        public override int Count
        {
            get
            {
                if (obj == default)
                    return 0;
                return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Count;
            }
        }

        /// <summary>
        /// Returns the host's current item as it is, a host View rather than a TView, or null
        /// without a host enumerator.
        /// </summary>
        public override object Current
        {
            get
            {
                if (obj == default)
                    return null;
                return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Current;
            }
        }

        /// <summary>
        /// The given object must be a host ModelViewEnumerator, since every member casts to it.
        /// </summary>
        public TModelViewEnumerator(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Advances the host enumerator; Current follows its position.
        /// </summary>
        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).MoveNext();
        }

        /// <summary>
        /// Resets the host enumerator to its start.
        /// </summary>
        public override void Reset()
        {
            ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Reset();
        }
    }

    /// <summary>
    /// Wraps a host UI View, mapping its coordinate systems, enums, depths and filter, and
    /// forwarding its insert, modify, select and delete calls.
    /// </summary>
    [Serializable]
    public class TView : QuavoRio.Api.Model.UI.TView
    {

        /// <summary>
        /// Each read wraps the host's coordinate system in a new TCoordinateSystem; the setter
        /// needs value.Obj to be a host CoordinateSystem.
        /// </summary>
        public override ICoordinateSystem DisplayCoordinateSystem
        {
            get
            {
                if (obj == default)
                    return null;
                return new TCoordinateSystem(((global::Tekla.Structures.Model.UI.View)obj).DisplayCoordinateSystem);
            }
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Model.UI.View)obj).DisplayCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
            }
        }

        /// <summary>
        /// Uses the same name-based enum mapping as TWeld.Position, with DISPLAY_3D as the
        /// fallback.
        /// </summary>
        public override DisplayOrientationType DisplayType
        {
            get
            {
                if (obj == default)
                    return DisplayOrientationType.DISPLAY_3D;
                return (DisplayOrientationType)Enum.Parse(typeof(DisplayOrientationType), Enum.GetName(typeof(DisplayOrientationType), ((global::Tekla.Structures.Model.UI.View)obj).DisplayType));
            }
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Model.UI.View)obj).DisplayType = (global::Tekla.Structures.Model.UI.View.DisplayOrientationType)Enum.Parse(typeof(global::Tekla.Structures.Model.UI.View.DisplayOrientationType), Enum.GetName(typeof(global::Tekla.Structures.Model.UI.View.DisplayOrientationType), value));
            }
        }

        /// <summary>
        /// Wraps the host Identifier; the setter requires value.Obj to be a host Identifier.
        /// </summary>
        public override IIdentifier Identifier
        {
            get
            {
                if (obj == default)
                    return null;
                return new TIdentifier(((global::Tekla.Structures.Model.UI.View)obj).Identifier);
            }
            set
            {
                if (obj != default)
                    (((global::Tekla.Structures.Model.UI.View)obj).Identifier) = (global::Tekla.Structures.Identifier)value.Obj;
            }
        }

        /// <summary>
        /// An empty string stands in for the name when no host view is held.
        /// </summary>
        public override string Name
        {
            get
            {
                if (obj == default)
                    return string.Empty;
                return ((global::Tekla.Structures.Model.UI.View)obj).Name;
            }
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Model.UI.View)obj).Name = value;
            }
        }

        /// <summary>
        /// Same wrapping and cast rules as DisplayCoordinateSystem.
        /// </summary>
        public override ICoordinateSystem ViewCoordinateSystem
        {
            get
            {
                if (obj == default)
                    return null;
                return new TCoordinateSystem(((global::Tekla.Structures.Model.UI.View)obj).ViewCoordinateSystem);
            }
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Model.UI.View)obj).ViewCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
            }
        }

        /// <summary>
        /// Reads 0 when no host view is held; writes are dropped in that case.
        /// </summary>
        public override double ViewDepthDown
        {
            get
            {
                if (obj == default)
                    return 0;
                return ((global::Tekla.Structures.Model.UI.View)obj).ViewDepthDown;
            }
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Model.UI.View)obj).ViewDepthDown = value;
            }
        }

        /// <summary>
        /// Reads 0 when no host view is held; writes are dropped in that case.
        /// </summary>
        public override double ViewDepthUp
        {
            get
            {
                if (obj == default)
                    return 0;
                return ((global::Tekla.Structures.Model.UI.View)obj).ViewDepthUp;
            }
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Model.UI.View)obj).ViewDepthUp = value;
            }
        }

        /// <summary>
        /// An empty string stands in for the filter when no host view is held.
        /// </summary>
        public override string ViewFilter
        {
            get
            {
                if (obj == default)
                    return string.Empty;
                return ((global::Tekla.Structures.Model.UI.View)obj).ViewFilter;
            }
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Model.UI.View)obj).ViewFilter = value;
            }
        }

        /// <summary>
        /// Read-only here; maps by name with ORTHOGONAL_PROJECTION as the fallback.
        /// </summary>
        public override ViewProjectionType ViewProjection
        {
            get
            {
                if (obj == default)
                    return ViewProjectionType.ORTHOGONAL_PROJECTION;
                return (ViewProjectionType)Enum.Parse(typeof(ViewProjectionType), Enum.GetName(typeof(ViewProjectionType), ((global::Tekla.Structures.Model.UI.View)obj).ViewProjection));
            }
        }

        /// <summary>
        /// Read-only here; maps by name with RENDERED_VIEW as the fallback.
        /// </summary>
        public override ViewRenderingType ViewRendering
        {
            get
            {
                if (obj == default)
                    return ViewRenderingType.RENDERED_VIEW;
                return (ViewRenderingType)Enum.Parse(typeof(ViewRenderingType), Enum.GetName(typeof(ViewRenderingType), ((global::Tekla.Structures.Model.UI.View)obj).ViewRendering));
            }
        }

        /// <summary>
        /// Builds a fresh host View for this wrapper.
        /// </summary>
        public TView()
        {
            obj = new global::Tekla.Structures.Model.UI.View();
        }

        public TView(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Deletes the Object. After deleting the object the obj can't be used.
        /// </summary>
        /// <returns>True if deleted successfully, False if failed</returns>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.UI.View)obj).Delete();
        }

        public override IClipPlaneCollection GetClipPlanes()
        {
            // The host's clip planes are wrapped in TClipPlaneCollection, whose enumeration still
            // yields host objects.
            return new TClipPlaneCollection(((global::Tekla.Structures.Model.UI.View)obj).GetClipPlanes());
        }

        /// <summary>
        /// Inserts the Object.
        /// </summary>
        /// <returns>True if inserted successfully, False if failed</returns>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.UI.View)obj).Insert();
        }

        /// <summary>
        /// Forwarded to the host view; obj must be a host View.
        /// </summary>
        public override bool IsPerspectiveViewProjection()
        {
            return ((global::Tekla.Structures.Model.UI.View)obj).IsPerspectiveViewProjection();
        }

        /// <summary>
        /// Forwarded to the host view; obj must be a host View.
        /// </summary>
        public override bool IsVisible()
        {
            return ((global::Tekla.Structures.Model.UI.View)obj).IsVisible();
        }

        /// <summary>
        /// Modifies the Object.
        /// </summary>
        /// <returns>True if modified successfully, False if failed</returns>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.UI.View)obj).Modify();
        }

        /// <summary>
        /// Selects the Object.
        /// </summary>
        /// <returns>True if selected successfully, False if failed</returns>
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.UI.View)obj).Select();
        }
    }

    /// <summary>
    /// Every method calls static host ViewHandler members, so results do not depend on the instance
    /// held in obj.
    /// </summary>
    [Serializable]
    public class TViewHandler : QuavoRio.Api.Model.UI.TViewHandler
    {
        public TViewHandler()
        {
            obj = new global::Tekla.Structures.Model.UI.ViewHandler();
        }

        public TViewHandler(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Returns the active view.
        /// If there are no open views, returns a view with the predefined settings.
        /// </summary>
        /// <returns></returns>
        public override IView GetActiveView()
        {
            // The host view is adopted through TView's object constructor.
            return new TView(global::Tekla.Structures.Model.UI.ViewHandler.GetActiveView());
        }

        /// <summary>
        /// Returns all views.
        /// </summary>
        /// <returns></returns>
        public override IModelViewEnumerator GetAllViews()
        {
            // Each query returns a new TModelViewEnumerator around the host's result; its items
            // are host View objects.
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetAllViews());
        }

        /// <summary>
        /// Returns all permanent views.
        /// </summary>
        /// <returns></returns>
        public override IModelViewEnumerator GetPermanentViews()
        {
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetPermanentViews());
        }

        /// <summary>
        /// Returns all the selected views.
        /// </summary>
        /// <returns></returns>
        public override IModelViewEnumerator GetSelectedViews()
        {
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetSelectedViews());
        }

        /// <summary>
        /// Returns all temporary views.
        /// </summary>
        /// <returns></returns>
        public override IModelViewEnumerator GetTemporaryViews()
        {
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetTemporaryViews());
        }

        /// <summary>
        /// Returns all visible views.
        /// </summary>
        /// <returns></returns>
        public override IModelViewEnumerator GetVisibleViews()
        {
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews());
        }

        /// <summary>
        /// Hides the view.
        /// </summary>
        /// <param name="V"></param>
        /// <returns></returns>
        public override bool HideView(IView V)
        {
            // V.Obj must be a host View; the host's boolean is returned unchanged.
            return global::Tekla.Structures.Model.UI.ViewHandler.HideView((global::Tekla.Structures.Model.UI.View)V.Obj);
        }

        /// <summary>
        /// Redraws the view.
        /// </summary>
        /// <param name="V"></param>
        /// <returns></returns>
        public override bool RedrawView(IView V)
        {
            // V.Obj must be a host View; the host's boolean is returned unchanged.
            return global::Tekla.Structures.Model.UI.ViewHandler.RedrawView((global::Tekla.Structures.Model.UI.View)V.Obj);
        }

        /// <summary>
        /// Sets the representation of the application.
        /// </summary>
        /// <param name="Representation"></param>
        /// <returns></returns>
        public override bool SetRepresentation(string Representation)
        {
            // The representation string reaches the host unchanged.
            return global::Tekla.Structures.Model.UI.ViewHandler.SetRepresentation(Representation);
        }

        /// <summary>
        /// Shows the view.
        /// </summary>
        /// <param name="V"></param>
        /// <returns></returns>
        public override bool ShowView(IView V)
        {
            // V.Obj must be a host View; the host's boolean is returned unchanged.
            return global::Tekla.Structures.Model.UI.ViewHandler.ShowView((global::Tekla.Structures.Model.UI.View)V.Obj);
        }
    }
    #endregion
}

namespace QuavoRio.V2024.Model.Welding
{
    #region Welding
    /// <summary>
    /// Read-only wrapper over a host WeldGeometry, exposing its polygons and seam position.
    /// </summary>
    public class TWeldGeometry : QuavoRio.Api.Model.Welding.TWeldGeometry
    {


        /// <summary>
        /// Returns the host's list as the host gives it, without wrapping its elements, or null
        /// without a host object.
        /// </summary>
        public override ArrayList Polygons
        {
            get
            {
                if (obj == default)
                    return null;
                return ((global::Tekla.Structures.Model.Welding.WeldGeometry)obj).Polygons;
            }

        }

        /// <summary>
        /// Maps the host seam position by name, with SEAM_ABOVE as the fallback.
        /// </summary>
        public override WeldSeamPositionEnum Position
        {
            get
            {
                if (obj == default)
                    return WeldSeamPositionEnum.SEAM_ABOVE;
                return (WeldSeamPositionEnum)Enum.Parse(typeof(WeldSeamPositionEnum), Enum.GetName(typeof(WeldSeamPositionEnum), ((global::Tekla.Structures.Model.Welding.WeldGeometry)obj).Position));
            }
        }

        /// <summary>
        /// Creates no host object.
        /// </summary>
        public TWeldGeometry()
        {
        }

        /// <summary>
        /// Stores the given host object in obj directly instead of passing it to a base
        /// constructor.
        /// </summary>
        public TWeldGeometry(object obj)
        {
            this.obj = obj;
        }
    }
    #endregion
}
