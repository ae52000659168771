/*
 * Gives named access to one FED_FeedbackEquivDrawing record. Each property reads or writes the
 * column of the same name through the base Row indexer and returns it untyped as object, so
 * callers must cast the values themselves.
 */
namespace NormeLin.Plm.Feedback.FeedbackEquivDrawing
{
    using System.Data;
    using NormeLin;

    /// <summary>
    /// Summary description for FeedbackEquivDrawing_Row.
    /// </summary>
    public class FeedbackEquivDrawing_Row : Row
    {
       public object FED_ID
       {
          get
          {
             return this["FED_ID"];
          }
          set
          {
             this["FED_ID"] = value;
          }
       }
       public object FED_NAM
       {
          get
          {
             return this["FED_NAM"];
          }
          set
          {
             this["FED_NAM"] = value;
          }
       }
       public object COM_ID
       {
          get
          {
             return this["COM_ID"];
          }
          set
          {
             this["COM_ID"] = value;
          }
       }
       public object DWG_ID
       {
          get
          {
             return this["DWG_ID"];
          }
          set
          {
             this["DWG_ID"] = value;
          }
       }
       public object FED_LIB
       {
          get
          {
             return this["FED_LIB"];
          }
          set
          {
             this["FED_LIB"] = value;
          }
       }
       /// <summary>
       /// GetValidatedByCpyId tests this flag against 1 when it picks the chosen drawings for a
       /// company.
       /// </summary>
       public object FED_CHOSEN
       {
          get
          {
             return this["FED_CHOSEN"];
          }
          set
          {
             this["FED_CHOSEN"] = value;
          }
       }
       public object FED_STA
       {
          get
          {
             return this["FED_STA"];
          }
          set
          {
             this["FED_STA"] = value;
          }
       }
       public object FED_DATV
       {
          get
          {
             return this["FED_DATV"];
          }
          set
          {
             this["FED_DATV"] = value;
          }
       }

        /// <summary>
        /// Wraps an existing DataRow by passing it to the base.
        /// </summary>
        public FeedbackEquivDrawing_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Takes a table rather than a row and leaves it to the base constructor to decide which
        /// row it works on.
        /// </summary>
        public FeedbackEquivDrawing_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Sets no default values, so a new row gets none from this class.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
