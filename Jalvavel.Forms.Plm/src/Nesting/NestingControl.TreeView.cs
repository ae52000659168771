/*
 * Tree nodes for a DevComponents AdvTree that each label one profile, material or treatment by its
 * numeric id. Each node stores its lookup table, uses the id string as its Name and shows the
 * trimmed name column of the matching row as its Text, or an empty Text when the id is zero or
 * negative. All three are fixed, expanded, non-draggable and non-selectable, and differ only by
 * image index 1, 2 or 3 and by which table and column they read. Only ProfileNode can be
 * relabelled after construction, through UpdateNode.
 */
using DevComponents.AdvTree;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class ProfileNode : Node
    {
        private Profile_Table profileTable;

        /// <summary>
        /// A null table throws ArgumentNullException before any node property is set; the label
        /// itself is filled by UpdateNode.
        /// </summary>
        public ProfileNode(Profile_Table profileTable, int prfId)
        {
            if (profileTable == null)
            {
                throw new ArgumentNullException();
            }

            #region Initialization

            base.DragDropEnabled = false;

            #endregion

            #region ProfileNode

            this.ExpandVisibility = eNodeExpandVisibility.Hidden;
            this.Expanded = true;
            base.Selectable = false;
            base.ImageIndex = 1;
            this.profileTable = profileTable;
            UpdateNode(prfId);

            #endregion
        }

        /// <summary>
        /// Name is set even for ids that are not positive, so prfId 0 yields Name "0" and Text "".
        /// </summary>
        internal void UpdateNode(int prfId)
        {
            base.Name = prfId.ToString();
            if (prfId > 0)
            {
                if (profileTable != null)
                {
                    // A profile missing from the table is loaded through Profile_Factory.GetById
                    // and added, so the second FindPrimaryKey below finds it and later lookups
                    // reuse the cached row.
                    if (profileTable.FindPrimaryKey(prfId) == null)
                    {
                        profileTable.AddRowFromTable(Profile_Factory.GetById(prfId));
                    }
                    base.Text = profileTable.FindPrimaryKey(prfId).PRF_NAM.ToString().Trim();
                    return;
                }
            }
            base.Text = "";
        }
    }

    public class MaterialNode : Node
    {
        private Material_Table materialTable;

        /// <summary>
        /// Unlike ProfileNode, a positive matId must already have its row in the table, since
        /// nothing here loads it.
        /// </summary>
        public MaterialNode(Material_Table materialTable, int matId)
        {
            if (materialTable == null)
            {
                throw new ArgumentNullException();
            }

            #region Initialization

            base.DragDropEnabled = false;

            #endregion

            #region MaterialNode

            this.ExpandVisibility = eNodeExpandVisibility.Hidden;
            this.Expanded = true;
            base.Selectable = false;
            base.ImageIndex = 2;
            this.materialTable = materialTable;
            base.Name = matId.ToString();
            if (matId > 0)
            {
                base.Text = materialTable.FindPrimaryKey(matId).MAT_NAM.ToString().Trim();
                return;
            }
            base.Text = "";

            #endregion
        }
    }

    public class TreatmentNode : Node
    {
        private Treatment_Table treatmentTable;

        /// <summary>
        /// A positive trtId must already have its row in the table; the label comes from its
        /// TRT_NOM column.
        /// </summary>
        public TreatmentNode(Treatment_Table treatmentTable, int trtId)
        {
            if (treatmentTable == null)
            {
                throw new ArgumentNullException();
            }

            #region Initialization

            base.DragDropEnabled = false;

            #endregion

            #region TreatmentNode

            this.ExpandVisibility = eNodeExpandVisibility.Hidden;
            this.Expanded = true;
            base.Selectable = false;
            base.ImageIndex = 3;
            this.treatmentTable = treatmentTable;
            base.Name = trtId.ToString();
            if (trtId > 0)
            {
                base.Text = treatmentTable.FindPrimaryKey(trtId).TRT_NOM.ToString().Trim();
                return;
            }
            base.Text = "";

            #endregion
        }
    }
}
