/*
 * Wraps one data row of package component data, exposing each column as a property and deciding,
 * from whether PCE_ID is null or DBNull, if the row stands for an assembly or a part. Most
 * quantity and identifier properties switch between an assembly column and a part column on that
 * test, so IsAssembly drives QTY_LFT, PKG_DET_QTY, DET_ID, Name and JoinExpression alike. QTY_LFT
 * raises the available quantity by the PCE_MAJO markup according to the row's majoration type and
 * subtracts what is already packaged, and IsAvailable builds on that result. Filter builders turn
 * the row's ids into row-filter strings, and a separate table type with an empty save step holds
 * find results.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using SOLVEVAN_ProgressMonitorRow = NormeLin.SOLVEVAN_ProgressMonitorRow;
using Tools_CompareFunctions = ValvoNia.Base.Tools.CompareFunctions;
using Tools_Math = ValvoNia.Base.Tools.Math;
using Data_IReadOnlyPropertyObject = ValvoNia.Base.Data.IReadOnlyPropertyObject;
using Data_Row = NormeLin.Row;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Base;
using NormeLin.Base.Enums;

namespace NormeLin.Plm.Ship
{
    #region DAL
    namespace PackageComponentView
    {
        /// <summary>
        /// The debugger shows the slash-joined name from GetDisplayedName next to the raw QTY_DISPO
        /// and KEYD_QTY values; the check interfaces the row implements are answered by the methods
        /// further down.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("{this.GetDisplayedName()}, QTY_DISPO={this.QTY_DISPO}, KEYD_QTY={this.KEYD_QTY}")]
        public class PackageComponentView_Row : Data_Row, IWeightCheckable, IAssPriCheckable, IComponentKind, IDetRow, Data_IReadOnlyPropertyObject,
            SOLVEVAN_ProgressMonitorRow
        {

            #region properties

            public object BOO_PRODUCT
            {
                get => this["BOO_PRODUCT"];
            }

            #region V_COMMANDE_PRODUIT products

            public object COM_ID
            {
                get => this["COM_ID"];
            }
            public object COM_NAM
            {
                get => this["COM_NAM"];
            }

            /// <summary>
            /// COM_MAJO_TYP is optional: when the column is absent this returns DBNull, which makes
            /// ProjectProductsMajorationType fall back to Unity.
            /// </summary>
            public object COM_MAJO_TYP => ContainProperty("COM_MAJO_TYP") ? this["COM_MAJO_TYP"] : System.DBNull.Value;

            public object DWG_ID
            {
                get => this["DWG_ID"];
            }
            public object DWG_NAM
            {
                get => this["DWG_NAM"];
            }

            public object KEYD_QTY => this["KEYD_QTY"];

            #region DWG_LIV
            public object DWG_LIV => this["DWG_LIV"];
            #endregion

            #endregion V_COMMANDE_PRODUIT products
            #region V_ASSEMBLY information
            public object ASS_ID
            {
                get => this["ASS_ID"];
            }
            public object ASS_NAM
            {
                get => this["ASS_NAM"];
            }

            #region ASS_LIV
            public object ASS_LIV => this["ASS_LIV"];
            #endregion

            #region ASS_PRI
            public object ASS_PRI => this["ASS_PRI"];
            #endregion

            #region ASS_MASTER_OR_FINISHED
            public object ASS_MASTER_OR_FINISHED_D => this["ASS_MASTER_OR_FINISHED_D"];
            #endregion
            #endregion V_ASSEMBLY information

            #region V_PLM_PART

            public object PCE_ID
            {
                get => this["PCE_ID"];
            }
            public object PCE_NAM
            {
                get => this["PCE_NAM"];
            }

            public object QTY
            {
                // QTY and QTY_DISPO convert the stored value to int on every read, so callers get
                // an int boxed as object rather than the raw column value.
                get => ((object)this["QTY"]).ToInt32();
            }

            public object QTY_DISPO => ((object)this["QTY_DISPO"]).ToInt32();

            /// <summary>
            /// PKG_QTY defaults to 1 and PCE_MAJO to 0 when their columns are absent; a PCE_MAJO of
            /// 0 switches the markup in QTY_LFT off.
            /// </summary>
            public object PKG_QTY => ContainProperty("PKG_QTY") ? this["PKG_QTY"] : 1;

            public object PCE_MAJO
                => ContainProperty("PCE_MAJO") ? this["PCE_MAJO"] : 0;
            #region QTY_LFT

            /// <summary>
            /// Retourne la quantité disponible majorée, diminuée de la quantité déjà colisée
            /// </summary>
            public object QTY_LFT
            {
                get
                {
                    // Starts from QTY_DISPO; the markup applies only when PCE_MAJO is strictly
                    // positive, so zero or negative values leave the quantity as it is.
                    int qintmaj = QTY_DISPO.ToInt32();
                    double PCE_MAJOint = PCE_MAJO.ToDouble();

                    if (PCE_MAJOint > 0)
                    {
                        double qintBrute = (double)qintmaj;
                        // qintBrute is the quantity raised by PCE_MAJO percent, e.g. QTY_DISPO 10
                        // with PCE_MAJO 5 gives 10 * 105 / 100 = 10.5.
                        qintBrute = qintBrute * (100 + PCE_MAJOint) / 100;

                        switch (ProjectProductsMajorationType)
                        {
                            case ProjectProductsMajorationType.None:
                                // With None the percent-raised value is rounded up, so 10.5
                                // becomes 11.
                                qintmaj = (int)System.Math.Ceiling(qintBrute);
                                break;
                            case ProjectProductsMajorationType.Percent:
                                // The Percent type passes the raised value to Tools_Math.Round
                                // instead of rounding it up.
                                qintmaj = (int)Tools_Math.Round(qintBrute, false);
                                break;
                            // Every other type, including the Unity fallback, treats PCE_MAJO as a
                            // count of extra units when QTY is under 100 (10 available with
                            // PCE_MAJO 5 gives 15) and as a percentage when QTY is 100 or more.
                            default:
                                if (QTY.ToInt32() < 100)
                                    qintmaj += ((object)PCE_MAJOint).ToInt32();
                                else
                                    qintmaj = (int)Tools_Math.Round(qintBrute, false);
                                break;
                        }
                    }

                    // The already packaged quantity is taken from the assembly or part column
                    // chosen by IsAssembly, e.g. 11 marked up minus 4 packaged gives 7; the result
                    // goes negative when more was packaged than the marked-up amount.
                    return qintmaj - (IsAssembly() ? this.PKG_DET_ASS_QTY.ToInt32() : this.PKG_DET_PCE_QTY.ToInt32());
                }
            }

            #endregion QTY_LFT

            public object PKG_DET_QTY
            {
                // Reads and writes go to PKG_DET_ASS_QTY or PKG_DET_PCE_QTY, the same columns
                // exposed directly further down, so both routes to the packaged quantity stay in
                // step.
                get => IsAssembly() ? this["PKG_DET_ASS_QTY"] : this["PKG_DET_PCE_QTY"];
                set
                {
                    if (IsAssembly())
                        this["PKG_DET_ASS_QTY"] = value;
                    else this["PKG_DET_PCE_QTY"] = value;
                }
            }
            public object PKG_DET_QTY_LFT
            {
                // Routes to the stored QTY_ASS_LFT or QTY_PCE_LFT column, which is separate from
                // the computed QTY_LFT and is not updated by it.
                get => IsAssembly() ? this["QTY_ASS_LFT"] : this["QTY_PCE_LFT"];
                set
                {
                    if (IsAssembly())
                        this["QTY_ASS_LFT"] = value;
                    else this["QTY_PCE_LFT"] = value;
                }
            }
            private int selectedQty;
            /// <summary>
            /// QTY_SELECTED lives only in this object, not in the data row, and is the one property
            /// IsReadOnlyProperty reports as editable; change notification fires only when the
            /// value actually differs.
            /// </summary>
            public int QTY_SELECTED
            {
                get => selectedQty;
                set
                {
                    if (selectedQty != value)
                    {
                        selectedQty = value;
                        NotifyPropertyChanged("QTY_SELECTED");
                    }
                }
            }
            public object PKG_ID
            {
                get => this["PKG_ID"];
                set => this["PKG_ID"] = value;
            }
            public object PKG_DET_ID
            {
                get => this["PKG_DET_ID"];
                set => this["PKG_DET_ID"] = value;
            }
            public object PKG_DET_ASS_QTY
            {
                get => this["PKG_DET_ASS_QTY"];
                set => this["PKG_DET_ASS_QTY"] = value;
            }

            public object PKG_DET_PCE_QTY
            {
                get => this["PKG_DET_PCE_QTY"];
                set => this["PKG_DET_PCE_QTY"] = value;
            }

            public object PRF_NAM => this["PRF_NAM"];

            public object PDS => this["PDS"];

            public object PDS_BRUT => this["PDS_BRUT"];

            public object LENGTH => this["LENGTH"];
            public object WIDTH => this["WIDTH"];
            public object DEPTH => this["DEPTH"];
            public object DESCRIPTION => this["DESCRIPTION"];

            public object COMMENTAIRE => this["COMMENTAIRE"];

            public object SURFACE => this["SURFACE"];

            public object JOB_ID => this["JOB_ID"];
            public object JOB_NAM => this["JOB_NAM"];

            public object FAS_ID => this["FAS_ID"];
            public object FAS_NAM => this["FAS_NAM"];

            public object REVISION => this["REVISION"];

            public object DET_ID => IsAssembly() ? ASS_ID : PCE_ID;
            public object DET_NAM => IsAssembly() ? ASS_NAM : PCE_NAM;
            public object MEF_ID => this["MEF_ID"];
            public object MEF_NAM => this["MEF_NAM"];
            #endregion V_PLM_PART

            #region fields from PLM_LOCATION_MAP
            public object LMF_ID => this["LMF_ID"];
            public object WS_ID => this["WS_ID"];
            public object WS_LIB => this["WS_LIB"];
            #endregion fields from PLM_LOCATION_MAP

            #region input
            public object WS_INPUT_DONE
            {
                // Returns 0 when the column is missing or holds DBNull, so callers never receive
                // DBNull from this property.
                get => ContainProperty("WS_INPUT_DONE") && (object)this["WS_INPUT_DONE"] != DBNull.Value ? this["WS_INPUT_DONE"] : 0;
            }
            bool inputDone;
            /// <summary>
            /// INPUT_DONE is held in a private flag rather than in the row; any state other than
            /// Checked, Indeterminate included, stores false, and the notification is raised on
            /// every assignment even when nothing changed.
            /// </summary>
            public CheckState INPUT_DONE
            {
                get => !inputDone ? CheckState.Unchecked : CheckState.Checked;
                set
                {
                    if (value == CheckState.Checked)
                        inputDone = true;
                    else inputDone = false;
                    NotifyPropertyChanged("INPUT_DONE");
                }
            }

            #endregion input

            public object MAT_NAM => this["MAT_NAM"];
            public object TRT_NOM => this["TRT_NOM"];

            #region paint props
            public object PNT_NOM => this["PNT_NOM"];
            public object PRD_ID => this["PRD_ID"];

            #region REAL_PCE
            public object REAL_PCE_NAM => this["REAL_PCE_NAM"];
            #endregion REAL_PCE


            #endregion paint

            /// <summary>
            /// COM_MAJO_TYP is converted to the enum when present; otherwise Unity is used, which
            /// lands in the default branch of the QTY_LFT switch.
            /// </summary>
            public ProjectProductsMajorationType ProjectProductsMajorationType => COM_MAJO_TYP != DBNull.Value
            ? ((object)COM_MAJO_TYP).ToEnumType<ProjectProductsMajorationType>()
            : ProjectProductsMajorationType.Unity;

            #endregion


            public PackageComponentView_Row(System.Data.DataRow dtRow) : base(dtRow) { }
            public PackageComponentView_Row(System.Data.DataTable dt) : base(dt) { }

            public bool IsAssembly()
            {
                // A row whose PCE_ID is null or DBNull is an assembly; IsPart is its exact
                // negation, so each row is exactly one of the two.
                return Tools_CompareFunctions.NullOrDbNull(PCE_ID);
            }
            public bool IsPart()
            {
                return !Tools_CompareFunctions.NullOrDbNull(PCE_ID);
            }
            public bool IsPartForSite()
            {
                // A part counts for a site only when PCE_ID, LMF_ID and WS_ID all hold values,
                // matching the extra WS_ID clause in GetPartForSiteFilter.
                return !PCE_ID.IsNullOrDbNull() && !LMF_ID.IsNullOrDbNull() && !WS_ID.IsNullOrDbNull();
            }
            public bool IsFreeProduct()
            {
                // Rows of this view never report themselves as free products or as packages.
                return false;
            }
            public bool IsPackage()
            {
                return false;
            }
            public bool IsWeightNull()
            {
                // Weight is treated as null when PDS converts to exactly 0.
                return PDS.ToDouble() == 0;
            }
            public bool HasAssPri()
            {
                return !Tools_CompareFunctions.NullOrDbNull(ASS_PRI);
            }
            public bool IsProduct()
            {
                // IsProduct requires a part row whose BOO_PRODUCT converts to true, with false
                // given as the argument to ToBoolean.
                return IsPart() && BOO_PRODUCT.ToBoolean(false);
            }
            public string GetDisplayedName()
            {
                // Each of the COM, DWG and ASS name segments stays empty when its value is null,
                // DBNull or an empty string, and trailing spaces are trimmed, so a part row reads
                // like C1/D2/A3/P4 and an assembly row stops after the third segment.
                var comstr = string.Empty;
                var dwgstr = string.Empty;
                var assstr = string.Empty;

                if (!Tools_CompareFunctions.NullOrDbNull(this.COM_NAM) && this.COM_NAM.ToString() != string.Empty)
                    comstr = this.COM_NAM.ToString().TrimEnd();
                if (!Tools_CompareFunctions.NullOrDbNull(this.DWG_NAM) && this.DWG_NAM.ToString() != string.Empty)
                    dwgstr = this.DWG_NAM.ToString().TrimEnd();
                if (!Tools_CompareFunctions.NullOrDbNull(this.ASS_NAM) && this.ASS_NAM.ToString() != string.Empty)
                    assstr = this.ASS_NAM.ToString().TrimEnd();

                return (IsAssembly()) ? string.Format("{0}/{1}/{2}", comstr, dwgstr, assstr)
                   : string.Format("{0}/{1}/{2}/{3}", comstr, dwgstr, assstr, Convert.ToString(this.PCE_NAM).TrimEnd());
            }
            public bool IsAvailable()
            {
                // Requires a positive QTY_LFT and, for an assembly, a zero PKG_DET_PCE_QTY, or for
                // a part, a zero PKG_DET_ASS_QTY.
                return IsAssembly() ? this.QTY_LFT.ToInt32() > 0 && this.PKG_DET_PCE_QTY.ToInt32() == 0 : this.QTY_LFT.ToInt32() > 0 && this.PKG_DET_ASS_QTY.ToInt32() == 0;
            }

            public override string ToString()
            {
                return GetDisplayedName();
            }

            public bool IsReadOnlyProperty(string PropertyName)
            {
                // Only QTY_SELECTED may be edited; every other property name, unknown names
                // included, is reported read-only.
                return PropertyName != "QTY_SELECTED";
            }
            public bool CanDeleteObject()
            {
                return true;
            }

            #region IPersisted


            public int MaxQty { get => -1; }

            /// <summary>
            /// The join condition compares PLM_PACKAGE with ASSEMBLY on DWG_ID and ASS_ID for
            /// assembly rows, and with PART on DWG_ID, ASS_ID and PCE_ID for part rows.
            /// </summary>
            public string JoinExpression => IsAssembly() ? string.Format(@"(PLM_PACKAGE.DWG_ID = ASSEMBLY.DWG_ID AND PLM_PACKAGE.ASS_ID = ASSEMBLY.ASS_ID)", DWG_ID, ASS_ID) :
                        string.Format(@"(PLM_PACKAGE.DWG_ID = PART.DWG_ID AND PLM_PACKAGE.ASS_ID = PART.ASS_ID AND PLM_PACKAGE.PCE_ID = PART.PCE_ID)", DWG_ID, ASS_ID, PCE_ID);
            /// <summary>
            /// Name reads ASS_NAM or PCE_NAM straight from the indexer without trimming, unlike
            /// GetDisplayedName.
            /// </summary>
            public string Name => IsAssembly() ? this["ASS_NAM"].ToString() : this["PCE_NAM"].ToString();
            #endregion

            public void UpdateProgressMonitor()
            {
                // The ProgressMonitor setter raises no notification of its own, so after replacing
                // or editing that dictionary this call is what lets bound views refresh.
                NotifyPropertyChanged("ProgressMonitor");
            }
            public string GetAssemblyFilter()
            {
                // The filter matches on DWG_ID, ASS_ID, FAS_ID and JOB_ID, each written as an
                // integer, so it selects every row of the same assembly whatever its PCE_ID.
                return $" DWG_ID = {DWG_ID.ToInt32()} and ASS_ID = {ASS_ID.ToInt32()} and FAS_ID = {FAS_ID.ToInt32()} and JOB_ID = {JOB_ID.ToInt32()}";
            }
            public string GetPartForSiteFilter()
            {
                return (
                    $"DWG_ID = {DWG_ID.ToInt32()} and " +
                    $"ASS_ID = {ASS_ID.ToInt32()} and " +
                    $"PCE_ID = {PCE_ID.ToInt32()} and " +
                    $"LMF_ID = {LMF_ID.ToInt32()} and " +
                    $"WS_ID = {WS_ID.ToInt32()} and " +
                    $"FAS_ID = {FAS_ID.ToInt32()} and " +
                    $"JOB_ID = {JOB_ID.ToInt32()}"
                    );
            }
            /// <summary>
            /// Same clauses as GetPartForSiteFilter without WS_ID, so it matches the part across
            /// all WS_ID values for the same LMF_ID.
            /// </summary>
            public string GetPartFilter()
            {
                return (
                    $"DWG_ID = {DWG_ID.ToInt32()} and " +
                    $"ASS_ID = {ASS_ID.ToInt32()} and " +
                    $"PCE_ID = {PCE_ID.ToInt32()} and " +
                    $"LMF_ID = {LMF_ID.ToInt32()} and " +
                    $"FAS_ID = {FAS_ID.ToInt32()} and " +
                    $"JOB_ID = {JOB_ID.ToInt32()}"
                    );
            }

            #region progressMonitor
            public Dictionary<string, ProgressMonitorData> ProgressMonitor { get => progressMonitor; set => progressMonitor = value; }
            Dictionary<string, ProgressMonitorData> progressMonitor;


            public Dictionary<string, bool> Loaded { get => loaded; set => loaded = value; }
            Dictionary<string, bool> loaded;

            private const int DefaultMarker = 100;

            /// <summary>
            /// AssemblyQtyRatio starts at -1 until a caller assigns it.
            /// </summary>
            private double assemblyQtyRatio = -1;
            public double AssemblyQtyRatio { get => this.assemblyQtyRatio; set => this.assemblyQtyRatio = value; }
            #endregion progressMonitor
        }

        #endregion DAL
    }

    namespace PackageFindResults
    {
        public class PackageFindResults_Table : Table<PackageFindResults_Row>
        {
            public PackageFindResults_Table(SP_DataTable dt) : base(dt) { }
            public PackageFindResults_Table() { }

            /// <summary>
            /// The save hook is overridden with an empty body, so saving this table performs no
            /// work.
            /// </summary>
            protected override void GoFactorySave() { }
        }
    }

}
