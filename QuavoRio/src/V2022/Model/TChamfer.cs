using System;
using QuavoRio.Api;

namespace QuavoRio.V2022.Model
{
    /// <summary>
    /// Structure describing a chamfer. Only one chamfer type can be used in a contour.
    /// &lt;br /&gt;C# example:
    /// &lt;code&gt;
    /// Chamfer PositiveRoundedChamfer = new Chamfer(20.0, -30.0, Chamfer.ChamferTypeEnum.CHAMFER_ROUND);
    /// &lt;/code&gt;
    /// </summary>
    [Serializable]
    public class TChamfer : QuavoRio.Api.Model.TChamfer
    {

        /// <summary>
        /// Adapter over the Tekla Chamfer; the default constructor always creates a new Tekla
        /// Chamfer.
        /// </summary>
        public TChamfer ()
	    {
            this.obj = new global::Tekla.Structures.Model.Chamfer();
	    }

        /// <summary>
        /// The chamfer type is converted by member name, so each product ChamferTypeEnum member
        /// needs a Tekla member of the same name, or Enum.Parse throws.
        /// </summary>
        public TChamfer(Double X, Double Y, QuavoRio.Api.Model.TChamfer.ChamferTypeEnum Type)
        {
            this.obj = new global::Tekla.Structures.Model.Chamfer(X,Y,(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse  (typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum) ,Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum) ,Type) )   );

        }

        public TChamfer(object obj)
            : base(obj)
        {
        }
    

        /// <summary>
        /// Gets or sets the angle or cut-metal thickness of the chamfer.
        /// </summary>
        public override double DZ1
        {
            get
            {
                // With no wrapped object every numeric getter returns 0 and every setter silently
                // does nothing.
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.Chamfer)this.obj).DZ1;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.Chamfer)this.obj).DZ1 = value;
            }
        }


        /// <summary>
        /// Gets or sets the angle of the end a contour's point. Currently inactive.
        /// </summary>
        public override double DZ2
        {
             get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.Chamfer)this.obj).DZ2;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.Chamfer)this.obj).DZ2 = value;
            }
        }


        /// <summary>
        /// Gets or sets the chamfer type.
        /// </summary>
        public override QuavoRio.Api.Model.TChamfer.ChamferTypeEnum Type
        {
             get
            {
                // With no wrapped object the type reads as CHAMFER_NONE.
                if (this.obj == null) return QuavoRio.Api.Model.TChamfer.ChamferTypeEnum.CHAMFER_NONE;
                // Maps the Tekla type to the product enum by name; a Tekla name the product enum
                // lacks makes Enum.Parse throw.
                return (QuavoRio.Api.Model.TChamfer.ChamferTypeEnum) Enum.Parse(typeof(QuavoRio.Api.Model.TChamfer.ChamferTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TChamfer.ChamferTypeEnum), ((global::Tekla.Structures.Model.Chamfer)this.obj).Type));
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.Chamfer)this.obj).Type = (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), value));
            }
        }

        /// <summary>
        /// Gets or sets the x size of the chamfer
        /// </summary>
        public override double X
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.Chamfer)this.obj).X;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.Chamfer)this.obj).X = value;
            }
        }

        /// <summary>
        /// Gets or sets the y size of the chamfer
        /// </summary>
        public override double Y
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.Chamfer)this.obj).Y;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.Chamfer)this.obj).Y = value;
            }
        }

    }
}
