/*
 * Gives named access to one FEM_FeedbackEquivMaterial record, with each property reading or
 * writing its column untyped through the base Row indexer. Unlike the drawing row, it holds CPY_ID
 * directly, which lets GetByCpyId filter without a join, and MAT_ID in place of an order and
 * drawing pair.
 */
namespace NormeLin.Plm.Feedback.FeedbackEquivMaterial
{
    using System.Data;
    using NormeLin;
    
    /// <summary>
    /// Summary description for FeedbackEquivMaterial_Row.
    /// </summary>
    public class FeedbackEquivMaterial_Row : Row
    {
       public object FEM_ID
       {
          get
          {
             return this["FEM_ID"];
          }
          set
          {
             this["FEM_ID"] = value;
          }
       }
       public object FEM_NAM
       {
          get
          {
             return this["FEM_NAM"];
          }
          set
          {
             this["FEM_NAM"] = value;
          }
       }
       public object FEM_STA
       {
          get
          {
             return this["FEM_STA"];
          }
          set
          {
             this["FEM_STA"] = value;
          }
       }
       public object FEM_LIB
       {
          get
          {
             return this["FEM_LIB"];
          }
          set
          {
             this["FEM_LIB"] = value;
          }
       }
       public object FEM_CHOSEN
       {
          get
          {
             return this["FEM_CHOSEN"];
          }
          set
          {
             this["FEM_CHOSEN"] = value;
          }
       }
       /// <summary>
       /// This column is the one that FeedbackEquivMaterial_Factory.GetByCpyId compares with the
       /// requested company id.
       /// </summary>
       public object CPY_ID
       {
          get
          {
             return this["CPY_ID"];
          }
          set
          {
             this["CPY_ID"] = value;
          }
       }
       public object MAT_ID
       {
          get
          {
             return this["MAT_ID"];
          }
          set
          {
             this["MAT_ID"] = value;
          }
       }
       public object FEM_DATV
       {
          get
          {
             return this["FEM_DATV"];
          }
          set
          {
             this["FEM_DATV"] = value;
          }
       }

        /// <summary>
        /// Wraps an existing DataRow by passing it to the base.
        /// </summary>
        public FeedbackEquivMaterial_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Takes a table rather than a row and leaves it to the base constructor to decide which
        /// row it works on.
        /// </summary>
        public FeedbackEquivMaterial_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Sets no default values, so a new material row gets none from this class.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
