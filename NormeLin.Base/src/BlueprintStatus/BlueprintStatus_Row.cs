/*
 * Typed row over one BLUEPRINT_STATUS record, with each property reading or writing the same-named
 * column through the base Row indexer.
 */
using System.Data;

namespace NormeLin.Base.BlueprintStatus
{
    public class BlueprintStatus_Row : Row
    {
        /// <summary>
        /// Has no setter, so the key column can only be written through the base indexer.
        /// </summary>
        public object BST_ID { get => this["BST_ID"]; }
        public object CPY_ID { get => this["CPY_ID"]; set => this["CPY_ID"] = value; }
        public object BST_NAM { get => this["BST_NAM"]; set => this["BST_NAM"] = value; }
        public object BST_DES { get => this["BST_DES"]; set => this["BST_DES"] = value; }
        public object BST_SYS { get => this["BST_SYS"]; set => this["BST_SYS"] = value; }

        
        public BlueprintStatus_Row(DataRow dtRow) 
            : base(dtRow)
        { }
        
        public BlueprintStatus_Row(DataTable dt) 
            : base(dt)
        {}
    }
}
