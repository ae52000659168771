/*
 * Wraps a Tekla SurfaceTreatment behind ISurfaceTreatment, on top of the QuavoRio TModelObject
 * base. Plain values copy straight through the obj field. Point, part, material, contour and
 * position values are wrapped in new V2025 objects on read and unwrapped through their Obj on
 * write. The Color and Type enums are read-only and convert by member name. Every accessor returns
 * a fixed fallback and ignores writes when nothing is wrapped; the parameterless constructor
 * creates a new Tekla SurfaceTreatment after base() runs, and the other adopts an existing one.
 */
using QuavoRio.Api.Model;
using System;
using Tekla.Structures.Model;

namespace QuavoRio.V2025.Model
{

    [System.Serializable]
    public class TSurfaceTreatment : global::QuavoRio.V2025.Model.TModelObject, 
        global::QuavoRio.Api.Model.ISurfaceTreatment
    {

        public virtual string Class
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Class : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Class = value;
            }
        }

        public virtual global::QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum Color
        {
            // Get-only. The Tekla color is mapped to the API member with the same name, so a Tekla
            // value named WHITE yields the API's WHITE. A value with no name makes Enum.Parse
            // throw, and WHITE is also the fallback when no object is wrapped.
            get { return this.obj != null ? (global::QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum)Enum.Parse(typeof(global::QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum),Enum.GetName(typeof(global::QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum), (object)((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Color)) : global::QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum.WHITE; }
        }

        public virtual bool CutByFatherBooleans
        {
            // The && short-circuits, so with no object this returns false without reaching the
            // cast.
            get { return this.obj != null && ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).CutByFatherBooleans; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).CutByFatherBooleans = value;
            }
        }

        public virtual global::QuavoRio.Api.Geometry3d.IPoint EndPoint
        {
            // Each read wraps the Tekla point in a new TPoint. Writes need a non-null value whose
            // Obj is a Tekla Point, the same rule StartPoint follows.
            get { return this.obj != null ? (global::QuavoRio.Api.Geometry3d.IPoint)new global::QuavoRio.V2025.Geometry3d.TPoint((object)((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).EndPoint) : (global::QuavoRio.Api.Geometry3d.IPoint)null; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public virtual global::QuavoRio.Api.Model.IPart Father
        {
            // The TPart is built whenever a treatment is wrapped, even if Tekla's Father is null,
            // so a non-null result can still hold no part. Writes unwrap value.Obj as a Tekla
            // Part.
            get { return this.obj != null ? (global::QuavoRio.Api.Model.IPart)new global::QuavoRio.V2025.Model.TPart((object)((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Father) : (global::QuavoRio.Api.Model.IPart)null; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Father = (global::Tekla.Structures.Model.Part)value.Obj;
            }
        }

        public virtual global::QuavoRio.Api.Model.IMaterial Material
        {
            // Wraps the Tekla Material in a new TMaterial on each read. A write stores value.Obj
            // cast to a Tekla Material, so value must not be null.
            get { return this.obj != null ? (global::QuavoRio.Api.Model.IMaterial)new global::QuavoRio.V2025.Model.TMaterial((object)((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Material) : (global::QuavoRio.Api.Model.IMaterial)null; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Material = (global::Tekla.Structures.Model.Material)value.Obj;
            }
        }

        public virtual string Name
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Name : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Name = value;
            }
        }

        public virtual global::QuavoRio.Api.Model.IContour Polygon
        {
            // The Tekla property is a Contour, so it is wrapped in TContour rather than a polygon
            // wrapper. Writes expect a Tekla Contour in value.Obj.
            get { return this.obj != null ? (global::QuavoRio.Api.Model.IContour)new global::QuavoRio.V2025.Model.TContour((object)((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Polygon) : (global::QuavoRio.Api.Model.IContour)null; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Polygon = (global::Tekla.Structures.Model.Contour)value.Obj;
            }
        }

        public virtual global::QuavoRio.Api.Model.IPosition Position
        {
            // Returns a V2025 TPosition around the Tekla Position, which gives access to its
            // name-mapped Depth, Plane and Rotation. Writes take value.Obj as a Tekla Position.
            get { return this.obj != null ? (global::QuavoRio.Api.Model.IPosition)new global::QuavoRio.V2025.Model.TPosition((object)((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Position) : (global::QuavoRio.Api.Model.IPosition)null; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Position = (global::Tekla.Structures.Model.Position)value.Obj;
            }
        }

        public virtual global::QuavoRio.Api.Geometry3d.IPoint StartPoint
        {
            get { return this.obj != null ? (global::QuavoRio.Api.Geometry3d.IPoint)new global::QuavoRio.V2025.Geometry3d.TPoint((object)((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).StartPoint) : (global::QuavoRio.Api.Geometry3d.IPoint)null; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public virtual double Thickness
        {
            // Returns 0.0 with no object, so a zero here cannot tell a zero thickness from a
            // missing wrapper.
            get { return this.obj != null ? ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Thickness : 0.0; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Thickness = value;
            }
        }

        public virtual global::QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum Type
        {
            // Get-only and mapped by name like Color. SPECIAL_MIX is returned when nothing is
            // wrapped.
            get { return this.obj != null ? (global::QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum)Enum.Parse(typeof(global::QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum),Enum.GetName(typeof(global::QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum), (object)((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).Type)) : global::QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum.SPECIAL_MIX; }
        }

        public virtual string TypeName
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).TypeName : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.SurfaceTreatment)this.obj).TypeName = value;
            }
        }

        public TSurfaceTreatment()
          : base()
        {
            // Assigned after base() completes, so obj holds this new Tekla SurfaceTreatment once
            // construction ends.
            this.obj = (object)new global::Tekla.Structures.Model.SurfaceTreatment();
        }

        public TSurfaceTreatment(object obj)
          : base(obj)
        {
        }
    }
}
