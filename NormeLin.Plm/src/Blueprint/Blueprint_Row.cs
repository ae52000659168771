/*
 * Typed accessors over blueprint rows. BlueprintBase_Row exposes the core blueprint columns as
 * object-typed properties that read and write the underlying Row by column name. Blueprint_Row
 * adds company, document, entity and status-name values on top of them. Both classes only forward
 * their constructors to Row, so the data lives in the wrapped DataRow or DataTable.
 */
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using NormeLin.Base;

namespace NormeLin.Plm.Blueprint
{
    public class Blueprint_Row : BlueprintBase_Row
    {
        /// <summary>
        /// These extra values have getters only, except BST_NAM, so they come from query results
        /// and are not set through this class.
        /// </summary>
        public object ENTITY_NAME { get { return this[lm.iwe(1902885)]; } } 
        public object ENTITY_TYPE { get { return this[lm.iwe(1902830)]; } }
        public object COM_NAM { get { return this[lm.iwe(1902842)]; } }
        public object DOC_ID { get { return this[lm.iwe(1902834)]; } }
        public object BST_NAM { get { return this[lm.iwe(1902793)]; } set { this[lm.iwe(1902785)] = value; } }

        public Blueprint_Row(DataRow dtRow) : base(dtRow)
        {
        }
        public Blueprint_Row(DataTable dt) : base(dt)
        {
        }
    }
    
    public class BlueprintBase_Row : Row
    {
        /// <summary>
        /// BPR_ID has no setter, so the identifier cannot be changed through this class.
        /// </summary>
        public object BPR_ID { get { return this[lm.iwe(1902809)]; } }
        public object CPY_ID { get { return this[lm.iwe(1902800)]; } set { this[lm.iwe(1902807)] = value;  } }
        public object BPR_NAM { get { return this[lm.iwe(1902766)]; } set { this[lm.iwe(1902758)] = value;  } }
        public object BPR_REV { get { return this[lm.iwe(1902724)]; } set { this[lm.iwe(1902748)] = value;  } }
        public object BPR_REV_DATE { get { return this[lm.iwe(1902740)]; } set { this[lm.iwe(1902689)] = value;  } }
        public object BPR_REV_MARK { get { return this[lm.iwe(1902718)]; } set { this[lm.iwe(1903512)] = value;  }}
        public object BST_ID { get { return this[lm.iwe(1903431)]; } set { this[lm.iwe(1903304)] = value;  } }
        public object BPR_DES { get { return this[lm.iwe(1903277)]; } set { this[lm.iwe(1903159)] = value;  } }
        public object BPR_AUTH { get { return this[lm.iwe(1903119)]; } set { this[lm.iwe(1904710)] = value; } }
        public object BPR_DOC_TYP { get { return this[lm.iwe(1904735)]; } set { this[lm.iwe(1904645)] = value; } }
        public object BPR_HOLD { get { return this[lm.iwe(1915101)]; } set { this[lm.iwe(1915521)] = value; } }
        public object DOC_NUM { get { return this[lm.iwe(1915492)]; } set { this[lm.iwe(1915516)] = value; } }
        public object COM_ID { get { return this[lm.iwe(1915508)]; } set { this[lm.iwe(1915467)] = value; } }

        public BlueprintBase_Row(DataRow dtRow) : base(dtRow)
        {
        }
        public BlueprintBase_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Fills the defaults a new blueprint needs: not on hold, revision 0, and an empty document
        /// type instead of a missing value.
        /// </summary>
        public override void SetDefaultValue()
        {
            BPR_HOLD = 0;
            BPR_REV = 0;
            BPR_DOC_TYP = string.Empty;
        }
    }
}
