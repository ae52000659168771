/*
 * Shows one set of technological parameters as a row of cells on a comparison tree node. A caller
 * assigns TechnoParams and then calls UpdateCells. UpdateCells formats each numeric value through
 * the shared unit converter and writes it into a named cell, creating the cell on the first call
 * and overwriting its text afterwards. Items in the Dummy state show only their thickness, and
 * every gap and cut cell is left blank.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using TreeNode = DevComponents.AdvTree.Node;

namespace Jalvavel.Forms.Plm.Actcut
{
    /// <summary>
    /// Noeud de paramètres technologiques
    /// </summary>
    internal partial class TechnoParamsNode : ActcutCompareNode
    {
        /// <summary>
        /// Source of every displayed value; it must be set before UpdateCells, which reads it
        /// without a null check.
        /// </summary>
        private GenericTechnoParams _technoParams;
        private UnitConverter _uc = new UnitConverter();  //Convertisseur d'unité;

        #region Prop
        /// <summary>
        /// Paramètres technologiques
        /// </summary>
        public GenericTechnoParams TechnoParams
        {
            get { return _technoParams; }
            set { _technoParams = value; }
        }
        #endregion

        /// <summary>
        /// Mettre à jour les cellules du noeud
        /// </summary>
        public void UpdateCells()
        {
            // All values start empty so that the cells skipped for a Dummy item are still written,
            // which clears any text left by an earlier call.
            string thickness = string.Empty;
            string defaultGap = string.Empty;
            string leftGap = string.Empty;
            string rightGap = string.Empty;
            string topGap = string.Empty;
            string bottomGap = string.Empty;
            string commonCut = string.Empty;
            string skeletonGap = string.Empty;

            // Thickness is formatted for every state, Dummy included.
            thickness = _uc.SetVal(TechnoParams.Thickness);

            // Non-Dummy items get all seven remaining values; a Dummy keeps them as empty strings.
            if(TechnoParams.State != ItemState.Dummy)
            {
                defaultGap = _uc.SetVal(TechnoParams.DefaultGap);
                leftGap = _uc.SetVal(TechnoParams.EdgeGapLeft);
                rightGap = _uc.SetVal(TechnoParams.EdgeGapRight);
                topGap = _uc.SetVal(TechnoParams.EdgeGapTop);
                bottomGap = _uc.SetVal(TechnoParams.EdgeGapBottom);
                commonCut = _uc.SetVal(TechnoParams.CommonCut);
                skeletonGap = _uc.SetVal(TechnoParams.SkeletonGap);
            }

            // Each cell is looked up by name. A null result means the node has no such cell yet,
            // so one is created and appended; otherwise only its text changes, so repeated calls
            // never add duplicates. Cells are appended in this order on the first call, which
            // fixes their positions in the collection.
            Cell cellThickness = Cells["THICKNESS"];
            if (cellThickness == null)
            {
                cellThickness = new Cell(thickness) { Name = "THICKNESS" };
                Cells.Add(cellThickness);
            }
            else
                cellThickness.Text = thickness;

            // The gap cells follow the same create-or-update pattern, and for a Dummy item they
            // receive the empty string.
            Cell cellDefaultGap = Cells["DEFAULTGAP"];
            if (cellDefaultGap == null)
            {
                cellDefaultGap = new Cell(defaultGap) { Name = "DEFAULTGAP" };
                Cells.Add(cellDefaultGap);
            }
            else
                cellDefaultGap.Text = defaultGap;

            Cell cellLeftGap = Cells["LEFTGAP"];
            if (cellLeftGap == null)
            {
                cellLeftGap = new Cell(leftGap) { Name = "LEFTGAP" };
                Cells.Add(cellLeftGap);
            }
            else
                cellLeftGap.Text = leftGap;

            Cell cellRightGap = Cells["RIGHTGAP"];
            if (cellRightGap == null)
            {
                cellRightGap = new Cell(rightGap) { Name = "RIGHTGAP" };
                Cells.Add(cellRightGap);
            }
            else
                cellRightGap.Text = rightGap;

            Cell cellTopGap = Cells["TOPGAP"];
            if (cellTopGap == null)
            {
                cellTopGap = new Cell(topGap) { Name = "TOPGAP" };
                Cells.Add(cellTopGap);
            }
            else
                cellTopGap.Text = topGap;

            Cell cellBottomGap = Cells["BOTTOMGAP"];
            if (cellBottomGap == null)
            {
                cellBottomGap = new Cell(bottomGap) { Name = "BOTTOMGAP" };
                Cells.Add(cellBottomGap);
            }
            else
                cellBottomGap.Text = bottomGap;

            Cell cellCommonCut = Cells["COMMONCUT"];
            if (cellCommonCut == null)
            {
                cellCommonCut = new Cell(commonCut) { Name = "COMMONCUT" };
                Cells.Add(cellCommonCut);
            }
            else
                cellCommonCut.Text = commonCut;

            Cell cellSkeletonGap = Cells["SKELETONGAP"];
            if (cellSkeletonGap == null)
            {
                cellSkeletonGap = new Cell(skeletonGap) { Name = "SKELETONGAP" };
                Cells.Add(cellSkeletonGap);
            }
            else
                cellSkeletonGap.Text = skeletonGap;
        }
    }
}
