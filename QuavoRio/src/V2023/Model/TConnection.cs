/*
 * Wraps a Tekla Connection and maps its settings and linked objects between wrapper and Tekla
 * types. Enum properties convert by member name, object properties wrap or unwrap through Obj, and
 * with no held object the getters return fixed defaults while the setters do nothing. The usual
 * order is to set the primary and secondary objects and properties, then call Insert; Modify,
 * Select and Delete forward to the Tekla object. Secondary objects go in as wrappers but come back
 * as raw Tekla objects.
 */
using System;
using System.Collections;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	using Geometry3d = global::Tekla.Structures.Geometry3d;
	using Model = global::Tekla.Structures.Model;
	using Catalogs = global::Tekla.Structures.Catalogs;

	[Serializable]
	public class TConnection : TBaseComponent,IConnection {
		
		public virtual Api.AutoDirectionTypeEnum AutoDirectionType{
			get{
                // Tekla's AutoDirectionTypeEnum and the API enum are matched by member name; a
                // null obj returns AUTODIR_BASIC.
                if(this.obj == null) return Api.AutoDirectionTypeEnum.AUTODIR_BASIC;return (Api.AutoDirectionTypeEnum)Enum.Parse(typeof(Api.AutoDirectionTypeEnum), Enum.GetName(typeof(Api.AutoDirectionTypeEnum), ((Model.Connection)this.obj).AutoDirectionType));
			}
			set{
                if(this.obj != null) ((Model.Connection)this.obj).AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value));
			}
		}
		
		/// <summary>
		/// Class and Code pass straight through, defaulting to 0 and an empty string when no
		/// connection is held.
		/// </summary>
		public virtual int Class{
			get{
                if(this.obj == null) return 0;return ((Model.Connection)this.obj).Class;
			}
			set{
                if(this.obj != null) ((Model.Connection)this.obj).Class = (System.Int32)value;
			}
		}
		
		public virtual string Code{
			get{
                if(this.obj == null) return string.Empty;return ((Model.Connection)this.obj).Code;
			}
			set{
                if(this.obj != null) ((Model.Connection)this.obj).Code = (System.String)value;
			}
		}
		
		public virtual Api.PositionTypeEnum PositionType{
			get{
                if(this.obj == null) return Api.PositionTypeEnum.MIDDLE_PLANE;return (Api.PositionTypeEnum)Enum.Parse(typeof(Api.PositionTypeEnum), Enum.GetName(typeof(Api.PositionTypeEnum), ((Model.Connection)this.obj).PositionType));
			}
			set{
                if(this.obj != null) ((Model.Connection)this.obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value));
			}
		}
		
		public virtual Api.ConnectionStatusEnum Status{
			get{
                // Status has no setter, so it only reports the Tekla state and returns
                // STATUS_UNKNOWN when nothing is wrapped.
                if(this.obj == null) return Api.ConnectionStatusEnum.STATUS_UNKNOWN;return (Api.ConnectionStatusEnum)Enum.Parse(typeof(Api.ConnectionStatusEnum), Enum.GetName(typeof(Api.ConnectionStatusEnum), ((Model.Connection)this.obj).Status));
			}
		}
		
		public virtual Api.Geometry3d.IVector UpVector{
			get{
                // A new TVector is built on each read; a value that is assigned must be non-null
                // and hold a Tekla Vector.
                if(this.obj == null) return null;return new QuavoRio.V2023.Geometry3d.TVector(((Model.Connection)this.obj).UpVector);
			}
			set{
                if(this.obj != null) ((Model.Connection)this.obj).UpVector = (Geometry3d.Vector)value.Obj;
			}
		}
		
		public TConnection():base(){
            this.obj = new Model.Connection();
		}

		public TConnection(object obj) : base(obj){
		}
		
		public override bool Delete(){
            return ((Model.Connection)this.obj).Delete();
		}
		public virtual IModelObject GetPrimaryObject(){
            // The primary object is always wrapped as a plain TModelObject, not as a more specific
            // wrapper type.
            return new QuavoRio.V2023.Model.TModelObject(((Model.Connection)this.obj).GetPrimaryObject());
		}
		public virtual ArrayList GetSecondaryObjects(){
            // The list is returned as Tekla gives it, so its elements are Tekla ModelObjects and
            // not wrappers, unlike what SetSecondaryObjects takes.
            return ((Model.Connection)this.obj).GetSecondaryObjects();
		}
		public override bool Insert(){
            return ((Model.Connection)this.obj).Insert();
		}
		public override bool Modify(){
            return ((Model.Connection)this.obj).Modify();
		}
		public override bool Select(){
            return ((Model.Connection)this.obj).Select();
		}
		public virtual bool SetPrimaryObject(IModelObject M){
            return ((Model.Connection)this.obj).SetPrimaryObject((Model.ModelObject)M.Obj);
		}
		public virtual bool SetSecondaryObject(IModelObject M){
            return ((Model.Connection)this.obj).SetSecondaryObject((Model.ModelObject)M.Obj);
		}
		public virtual bool SetSecondaryObjects(ArrayList Secondaries){
			var bradavan = new ArrayList();
			// Each entry must be a TModelObject wrapper, which is unwrapped into the new list; a
			// non-wrapper element throws an invalid cast.
			foreach(TModelObject m in Secondaries){
				bradavan.Add((Model.ModelObject)m.Obj);
			}
            return ((Model.Connection)this.obj).SetSecondaryObjects(bradavan);
		}
		
	}
}
