using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Processes.Api.Model;
using System;
using DevComponents.AdvTree;
using System.Collections.Generic;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.LinearNesting;
using System.ComponentModel;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Controle permettant de voir le détail du plan de coupe
    /// </summary>
    public partial class CurrentNestingPreview : SpUserControl, SOLVEVANReadOnly
    {
        #region Méthodes
        /// <summary>
        /// Déclanché lorsque des propriétés de la table changent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlpFicheNestingView_PropChanged(object sender, PropertyChangedEventArgs e)
        {
            if (nestingBarRow != null && dbstbWorkstation.ValeurCleInt != null)
            {
                // The flag is raised only while BAR_FORC_PRM is reset, so that this one change
                // notifies the table.
                nestingBarRow.OptimizeCuttingViewTable.NestBarTable.bRaisePropertyChanged = true;
                // Any property change clears the forced value, but only once a workstation has
                // been chosen.
                nestingBarRow.BAR_FORC_PRM = 0;
                nestingBarRow.OptimizeCuttingViewTable.NestBarTable.bRaisePropertyChanged = false;
            }
        }

        /// <summary>
        /// Renvoi les champs à utiliser
        /// </summary>
        /// <param name="nestingType">Type de plan de coupe utilisé</param>
        /// <returns></returns>
        public static string GetFields(NestingType nestingType, bool commonCut, bool groupMillingParts, bool is3DCutting)
        {
            List<string> bradavanFields = new List<string>();
            bradavanFields.Add("WRK_COD");
            if (is3DCutting)
            {
                bradavanFields.Add("BAR_CHA_INV");
            }

            bradavanFields.Add(BAR_QTY);
            bradavanFields.Add("BDL_COD");
            bradavanFields.Add("BDL_PS_CU");
            bradavanFields.Add("PFL_PS_BA");
            bradavanFields.Add("BDL_LEN");

            // The bundle premium columns are only listed when phases are enabled.
            if (Param.bPhase)
            {
                bradavanFields.Add("BAR_PRM_BDL");
                bradavanFields.Add("BAR_FORC_PRM");
            }

            bradavanFields.Add("BDL_DIM_MAN");
            bradavanFields.Add("BDL_WDT");
            bradavanFields.Add("BDL_HEI");
            bradavanFields.Add("BAR_DRILL");
            bradavanFields.Add("DET_LEN_CAL");

            if (nestingType == NestingType.LinearNesting && commonCut)
            {
                bradavanFields.Add("COM_CTX_CUT_NAM");
            }

            if (nestingType == NestingType.LinearNesting && groupMillingParts)
            {
                bradavanFields.Add("COM_GDR");
            }

            if (nestingType == NestingType.LinearNestingJithIronLrf && commonCut)
            {
                bradavanFields.Add("PFL_COD");
            }

            // The fields are returned as one comma-separated list, in the order they were added.
            return string.Join(",", bradavanFields);
        }

        /// <summary>
        /// Déclanche la saisie manuelle de la navette
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickSaisiePointUneFois(object sender, EventArgs e)
        {
            OnChangeModePrp(true);
        }

        /// <summary>
        /// Active ou désactive la saisie manuelle des dimensions de la navette
        /// </summary>
        /// <param name="bSaisiPointUneFois"></param>
        private void OnChangeModePrp(bool bSaisiPointUneFois)
        {
            if (bSaisiPointUneFois)
            {
                // The row and column counts are seeded from the machine packet only when the
                // manual panel is first shown, so values the operator already typed are kept.
                if (btnUpdateDimPacket.Visible != bSaisiPointUneFois)
                {
                    int iColPacket = 1;
                    int iLgPacket = 1;
                    nestingBarRow.ProfileRow.GetColLgPacket(nestingBarRow.BAR_QTY.ToInt32(0), nestingBarRow.CncPacketWidth, nestingBarRow.CncPacketHeight, nestingBarRow.CncPacketImbU, out iColPacket, out iLgPacket);
                    iiColPacket.Value = iColPacket;
                    iiLgPacket.Value = iLgPacket;
                }
            }

            tbWidthPacket.ReadOnly = !bSaisiPointUneFois;
            tbHeightPacket.ReadOnly = !bSaisiPointUneFois;
            btnUpdateDimPacket.Visible = bSaisiPointUneFois;
        }

        /// <summary>
        /// Modification de l'auto contrôle. Si on change manuellement la longueur on passe en manuel de l'autocontrole
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDimChanged(object sender, EventArgs e)
        {
            if (!tbWidthPacket.ReadOnly)
            {
                // A manual width edit marks the bundle dimensions as manual. While the fields are
                // read-only, changes made by the code leave the flag unchanged.
                nestingBarRow.BundleRow.BDL_DIM_MAN = 1;
            }

            errorProvider.SetError(panelEx2, "");
        }

        /// <summary>
        /// Saisi manuel des points. Calcul si nombre de profilé peut etre atteint avec les parametres utilisé
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnValidePointUneFois_Click(object sender, EventArgs e)
        {
            errorProvider.SetError(panelEx2, "");
            // The grid must hold every bar: for example, 3 columns x 4 rows = 12 places for up to
            // 12 bars.
            if (iiColPacket.Value * iiLgPacket.Value >= iiNbBar.Value)
            {
                double dWidthPacket = 0d;
                double dHeightPacket = 0d;
                nestingBarRow.ProfileRow.GetDimPacket(nestingBarRow.BAR_QTY.ToInt32(0), iiLgPacket.Value, iiColPacket.Value, nestingBarRow.CncPacketWidth, nestingBarRow.CncPacketImbU, out dWidthPacket, out dHeightPacket);

                // The computed bundle has to stay strictly inside the machine packet. A size equal
                // to the limit is also rejected.
                if (dWidthPacket >= nestingBarRow.CncPacketWidth || dHeightPacket >= nestingBarRow.CncPacketHeight)
                {
                    errorProvider.SetError(panelEx2, ValvoNia.Base.Traduction.TradWord("Longueur trop petite"));
                    return;
                }

                nestingBarRow.BDL_WDT = dWidthPacket;
                nestingBarRow.BDL_HEI = dHeightPacket;
            }
            else
            {
                errorProvider.SetError(panelEx2, ValvoNia.Base.Traduction.TradWord("La combinaison ligne/colonne ne permet pas de coucher la totalité des profilés dans la navette."));
            }
        }

        /// <summary>
        /// Test si un pied doit etre masqué de la vue
        /// </summary>
        private static bool TestIfHide(OptimizeCuttingItem oRowOpt)
        {
            // Disposed rows are always hidden, before any of their data is read.
            if (oRowOpt.IsDisposed || oRowOpt.IsDisposing)
            {
                return true;
            }

            // Bars with control state 3 are always hidden.
            if (oRowOpt.ParentRow.NestBarRow.BAR_CTL.ToInt32(0) == 3)
            {
                return true;
            }

            LinearNestingBreakTooling oLnBck = oRowOpt.NestDetRow.FrontBreak;
            bool bBreak;
            // A break on the front end takes priority. The back end is only checked when the front
            // end has none.
            if (oLnBck.Type == PartBreakType.ChainfreinPercageIncline && oLnBck.BreakDescription.BreakType == BreakType.Break)
            {
                bBreak = true;
            }
            else
            {
                oLnBck = oRowOpt.NestDetRow.BackBreak;
                bBreak = oLnBck.Type == PartBreakType.ChainfreinPercageIncline && oLnBck.BreakDescription.BreakType == BreakType.Break;
            }

            bool bDefaultShow = oRowOpt.NestDetRow.IsT()
                || ((oRowOpt.ParentRow.BAR_SAWING_MACRO.ToInt32(0) == 1 || oRowOpt.ParentRow.BAR_NOTCH.ToInt32(0) == 3) && oRowOpt.ParentRow.HaveNotch())
                || (oRowOpt.ParentRow.BAR_NOTCH.ToInt32(0) == 2 && oRowOpt.ParentRow.HaveNotch())
                || oRowOpt.ParentRow.HaveEstx155()
                || oRowOpt.ParentRow.CommonCut
                || oRowOpt.NestDetRow.AlveolBeamDefinition != null
                || oRowOpt.NestDetRow.BOO_GUID.ToInt32(0) == 1;

            // When the finish icon flag is 1, every part is shown. Otherwise a part is shown only
            // when it has a reason to be shown and its quantity is exactly 1.
            if (oRowOpt.ParentRow.NBM_FIN_ICON.ToInt32(0) != 1)
            {
                return (bDefaultShow || bBreak) && oRowOpt.BAR_QTY.ToInt32(0) == 1;
            }

            return true;
        }

        #region Auto contrôle
#if NESTING_REPEATED_MEMBERS // repeats .advTree_AfterCellEdit's iiQuantity_ValueChanged, which also caps to the packet size; one copy is built
        /// <summary>
        /// La quantité à produire à changé
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iiQuantity_ValueChanged(object sender, EventArgs e)
        {
            if (nestingBarRow != null)
            {
                // Whatever value is entered, it is replaced by the maximum quantity the nesting
                // allows.
                iiQuantity.Value = nestingBarRow.GetMaxNestingQuantity();
            }
        }
#endif
        #endregion

        #region Ordonnancement des piedes
        /// <summary>
        /// Mise a jour de l'ordre
        /// </summary>
        private void UpDateList(SP_DataTable iOptOrder, AdvTree xLsv, bool bitRequest = false)
        {
            int iCount = xLsv.Nodes.Count;
            for (int i = 0; i < iCount; i++)
            {
                int iNbrVal = 0;
                switch (bitRequest)
                {
                    case true:
                        {
                            // Rotate the order up: the first node takes the last position and
                            // every other node keeps its index. With 4 nodes, the ITM_ORD values
                            // become 4, 1, 2, 3.
                            iNbrVal = i == 0 ? iCount : i;
                            break;
                        }

                    default:
                        {
                            // Rotate the order down: the last node takes position 1 and every
                            // other node moves one place further. With 4 nodes, the ITM_ORD values
                            // become 2, 3, 4, 1.
                            iNbrVal = i == iCount - 1 ? 1 : i + 2;
                            break;
                        }
                }

                // Every node is expected to carry an OptimizeCuttingItem as its DataKey. Any other
                // key gives null here and the assignment below throws.
                OptimizeCuttingItem oProf1 = xLsv.Nodes[i].DataKey as OptimizeCuttingItem;
                oProf1.ITM_ORD = iNbrVal;
            }
        }

        /// <summary>
        /// Avant de changer l'ordre des pieds, on suspend les calculs
        /// </summary>
        /// <param name="iOptOrder"></param>
        private void BeforeChangeOrder(SP_DataTable iOptOrder)
        {
            isLoading = true;
            isModified = false;
            // The primary key is saved and removed so the ITM_ORD values can briefly collide while
            // they are renumbered. OnChangeOrder puts it back, so these two calls must always run
            // as a pair.
            dataColumns = iOptOrder.PrimaryKey;
            iOptOrder.PrimaryKey = null;
            // Stops recalculation while the order is rewritten. OnChangeOrder turns it back on
            // before the notch update.
            nestingBarRow.SuspendComputing = true;
        }

        /// <summary>
        /// Ordonnancement des nœud/piéds après réinit ou monter/descendre
        /// </summary>
        private void OnChangeOrder(SP_DataTable iOptOrder, AdvTree xLsv, bool bitRequest = false)
        {
            int iNbVal = xLsv.SelectedIndex;
            int iCount = xLsv.Nodes.Count;
            int iNbrVal = -1;
            nestingBarRow.UpdateOrderItem();
            nestingBarRow.SuspendComputing = false;
            // Notches are only recalculated for bars whose result depends on part order (notching
            // modes 2 and 3, a sawing macro, alveolar beams or a common cut), and only when the
            // selection differs from ydq.
            if ((nestingBarRow.NestBarRow.BAR_NOTCH.ToInt32(0) == 3
                || nestingBarRow.NestBarRow.BAR_NOTCH.ToInt32(0) == 2
                || nestingBarRow.NestBarRow.BAR_SAWING_MACRO.ToInt32(0) > 0
                || (nestingBarRow.LinearNestingParameters != null && (nestingBarRow.LinearNestingParameters.AlveolBeamDefinition != null || nestingBarRow.LinearNestingParameters.CommonCut)))
                && iNbVal != stepValue)
            {
                nestingBarRow.UpdateNotchAuto();
            }

            // The primary key is restored before the selection moves, so the selection change
            // below already sees a keyed table.
            iOptOrder.PrimaryKey = dataColumns;
            dataColumns = null;
            isLoading = false;

            switch (bitRequest)
            {
                case true:
                    {
                        // Move the selection up one node, wrapping from the first node to the
                        // last: with 4 nodes, index 0 gives (0 + 3) % 4 = 3. The -1 check only
                        // applies when nothing is selected and there is a single node.
                        iNbrVal = (iNbVal + iCount - 1) % iCount;
                        if (iNbrVal == -1)
                        {
                            iNbrVal = iCount - 1;
                        }

                        xLsv.SelectedIndex = iNbrVal;
                        break;
                    }

                default:
                    {
                        // Move the selection down one node, wrapping from the last back to the
                        // first: with 4 nodes, index 3 gives 0. Nothing selected (-1) selects the
                        // first node.
                        xLsv.SelectedIndex = (iNbVal + 1) % iCount;
                        break;
                    }
            }

            OnSelectedIndexChanged(true, xLsv);
            // Lengths are recomputed last, after the new order and notches are in place.
            nestingBarRow.ComputeLength(false, false);
        }
        #endregion
        #endregion
    }
}
