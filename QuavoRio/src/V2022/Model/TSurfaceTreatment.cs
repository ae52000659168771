/*
 * Adapts a Tekla SurfaceTreatment to QuavoRio's ISurfaceTreatment. Scalar and string properties
 * forward to the inner object, with defaults when it is null. Point, part, material, contour and
 * position properties wrap the API's objects on read and unwrap value.Obj on write. Color and Type
 * can only be read here, each translated from the Tekla enum. A default-constructed instance
 * starts from a new Tekla SurfaceTreatment.
 */
namespace QuavoRio.V2022.Model
{
    using QuavoRio.Api.Geometry3d;
    using QuavoRio.Api.Model;
    using System;

    [Serializable]
    public class TSurfaceTreatment : TModelObject, QuavoRio.Api.Model.ISurfaceTreatment, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla
    {
        public virtual string Class
        {
            get
            {
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.SurfaceTreatment).Class;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.SurfaceTreatment).Class = value;
                }
            }
        }

        public virtual QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum Color
        {
            get
            {
                // This property is get-only, so the colour cannot be set through this class. The
                // Tekla value is matched by number to a SurfaceColorEnum member and parsed back,
                // which throws if none matches. WHITE is returned when there is no inner object.
                return obj == null ? QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum.WHITE : (QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum), (obj as global::Tekla.Structures.Model.SurfaceTreatment).Color));
            }
        }

        public virtual bool CutByFatherBooleans
        {
            get
            {
                // The && short-circuit gives false when there is no inner object, before the cast
                // is touched.
                return obj != null && (obj as global::Tekla.Structures.Model.SurfaceTreatment).CutByFatherBooleans;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.SurfaceTreatment).CutByFatherBooleans = value;
                }
            }
        }

        public virtual IPoint EndPoint
        {
            get
            {
                // Points are wrapped in QuavoRio.Api.Geometry3d.TPoint, and StartPoint below does
                // the same.
                return obj == null ? null : new QuavoRio.Api.Geometry3d.TPoint((object)(obj as global::Tekla.Structures.Model.SurfaceTreatment).EndPoint);
            }
            set
            {
                // value.Obj is read without a check, so assigning null throws. The same holds for
                // every object-valued setter in this class.
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.SurfaceTreatment).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
                }
            }
        }

        public virtual QuavoRio.Api.Model.IPart Father
        {
            get
            {
                // The null check covers only this wrapper's obj. Whatever the API returns as
                // Father is handed to a new TPart without a check of its own.
                return obj == null ? null : new TPart((object)(obj as global::Tekla.Structures.Model.SurfaceTreatment).Father);
            }
            set
            {
                // The cast requires value.Obj to be a Tekla Part, so any other wrapped type fails
                // with InvalidCastException.
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.SurfaceTreatment).Father = (global::Tekla.Structures.Model.Part)value.Obj;
                }
            }
        }

        public virtual QuavoRio.Api.Model.IMaterial Material
        {
            get
            {
                return obj == null ? null : new TMaterial((object)(obj as global::Tekla.Structures.Model.SurfaceTreatment).Material);
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.SurfaceTreatment).Material = (global::Tekla.Structures.Model.Material)value.Obj;
                }
            }
        }

        public virtual string Name
        {
            get
            {
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.SurfaceTreatment).Name;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.SurfaceTreatment).Name = value;
                }
            }
        }

        public virtual QuavoRio.Api.Model.IContour Polygon
        {
            get
            {
                // Polygon holds a Tekla Contour, so it is wrapped as TContour.
                return obj == null ? null : new TContour((object)(obj as global::Tekla.Structures.Model.SurfaceTreatment).Polygon);
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.SurfaceTreatment).Polygon = (global::Tekla.Structures.Model.Contour)value.Obj;
                }
            }
        }

        public virtual QuavoRio.Api.Model.IPosition Position
        {
            get
            {
                // The returned object is this assembly's TPosition, so its enum properties go
                // through the number-matched conversion defined there.
                return obj == null ? null : new TPosition((object)(obj as global::Tekla.Structures.Model.SurfaceTreatment).Position);
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.SurfaceTreatment).Position = (global::Tekla.Structures.Model.Position)value.Obj;
                }
            }
        }

        public virtual IPoint StartPoint
        {
            get
            {
                return obj == null ? null : new QuavoRio.Api.Geometry3d.TPoint((object)(obj as global::Tekla.Structures.Model.SurfaceTreatment).StartPoint);
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.SurfaceTreatment).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
                }
            }
        }

        public virtual double Thickness
        {
            get
            {
                return obj == null ? 0.0 : (obj as global::Tekla.Structures.Model.SurfaceTreatment).Thickness;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.SurfaceTreatment).Thickness = value;
                }
            }
        }

        public virtual QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum Type
        {
            get
            {
                // Like Color, this property is get-only. It uses the same number-matched
                // conversion and falls back to SPECIAL_MIX when there is no inner object.
                return obj == null ? QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum.SPECIAL_MIX : (QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum), (obj as global::Tekla.Structures.Model.SurfaceTreatment).Type));
            }
        }

        public virtual string TypeName
        {
            get
            {
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.SurfaceTreatment).TypeName;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.SurfaceTreatment).TypeName = value;
                }
            }
        }

        public TSurfaceTreatment()
        {
            // Assigned after the base default constructor has run, so the instance wraps a new
            // Tekla SurfaceTreatment.
            obj = new global::Tekla.Structures.Model.SurfaceTreatment();
        }

        /// <summary>
        /// If obj is not a Tekla SurfaceTreatment, the as casts yield null, and members reached
        /// with a non-null obj throw NullReferenceException.
        /// </summary>
        public TSurfaceTreatment(object obj) : base(obj)
        {
        }
    }
}
