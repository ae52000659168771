/*
 * Wraps a host Weld behind Api.Model.IWeld, on top of TBaseWeld. The position is converted between
 * the host and Api enums through Enum.GetName and Enum.Parse. The database methods forward to the
 * host weld and return its flag. GetLogicalWeld passes the caller's logical weld through a local
 * host variable and wraps the result back into the ref parameter.
 */
using System;
using TS = Tekla.Structures.Model;

namespace QuavoRio.V2025.Model
{
    [Serializable()]
    public class TWeld : TBaseWeld, Api.Model.IWeld
    {
        #region constructors

        #region default constructor

        public TWeld()
        {
            this.obj = new TS.Weld();
        }

        #endregion

        public TWeld(object obj) : base(obj)
        {

        }

        #endregion

        #region public methods
        
        #region gets or sets the global position of a weld

        public virtual Api.Model.TWeld.WeldPositionEnum Position
        {
            get
            {
                // Enum.GetName looks up, in the Api enum, the name for the host value, and
                // Enum.Parse turns that name into the Api member. A host value with no such member
                // gives a null name, so Enum.Parse throws. WELD_POSITION_PLUS_X is returned only
                // when no weld is wrapped.
                if (this.obj == null) return Api.Model.TWeld.WeldPositionEnum.WELD_POSITION_PLUS_X; return (Api.Model.TWeld.WeldPositionEnum)Enum.Parse(typeof(Api.Model.TWeld.WeldPositionEnum), Enum.GetName(typeof(Api.Model.TWeld.WeldPositionEnum), ((TS.Weld)this.obj).Position));
            }
            set
            {
                // The reverse lookup runs in the host enum, with the same exception for a value
                // that enum does not define.
                if (this.obj != null) ((TS.Weld)this.obj).Position = (TS.Weld.WeldPositionEnum)Enum.Parse(typeof(TS.Weld.WeldPositionEnum), Enum.GetName(typeof(TS.Weld.WeldPositionEnum), value));
            }
        }

        #endregion

        #region marks the objects for deletion and adds the object to the undo list

        public override bool Delete()
        {
            // Needs a wrapped weld, since obj is cast without a null check; Insert, Modify and
            // Select below follow the same pattern.
            return ((TS.Weld)this.obj).Delete();
        }
        
        #endregion

        #region gets the corresponding logical weld object

        /// <summary>
        /// LogicalWeld must hold a non-null Tekla LogicalWeld; the logical weld the host leaves in
        /// the local is wrapped back into the ref.
        /// </summary>
        public virtual bool GetLogicalWeld(ref Api.Model.ILogicalWeld LogicalWeld)
        {
            TS.LogicalWeld logicalWeld = (TS.LogicalWeld)LogicalWeld.Obj;
            // The host may replace logicalWeld through its own ref; its flag is kept and returned
            // only after the ref has been rebuilt.
            bool result = ((TS.Weld)this.obj).GetLogicalWeld(ref logicalWeld);
            // A null left by the host yields null in the ref instead of a wrapper around null;
            // otherwise the caller gets a new TLogicalWeld, not the wrapper it passed in.
            LogicalWeld = logicalWeld == null ? null : new TLogicalWeld((object)logicalWeld);
            return result;
        }

        #endregion

        #region marks the objects for insertion and clears the undo list

        public override bool Insert()
        {
            return ((TS.Weld)this.obj).Insert();
        }
        
        #endregion

        #region marks the objects for modification and adds the object to the undo list

        public override bool Modify()
        {
            return ((TS.Weld)this.obj).Modify();
        }
        
        #endregion

        #region selects the object

        public override bool Select()
        {
            return ((TS.Weld)this.obj).Select();
        }
        
        #endregion
        
        #endregion
    }
}
