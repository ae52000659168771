/*
 * Builds and hosts a DotNetBar table that lists how a selected part, assembly or drawing is spread
 * over contracts, tasks, nestings, nest bars or shipments, and forwards row clicks to subscribers.
 * The static GetVentilation picks a data source and a set of column names from the ventilation
 * type and level, then stacks a header, a thin separator and a GalleryContainer whose inner
 * ItemContainer holds one VentilationRow per data row. When that GalleryContainer is added,
 * OnItemAdded hooks each data row's click, and Dispose later unhooks and disposes the same rows. A
 * row click is turned into a VentilationRowClic event carrying the row's three levels, its
 * contract element and a top level derived from the table's VentilationType.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using static ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Alridex
{
    /// <summary>
    /// Vertical container whose first sub-item is the header, second a separator label and third
    /// the GalleryContainer holding the rows, as laid out by GetVentilation.
    /// </summary>
    public class VentilationTable : ItemContainer
    {
        /// <summary>
        /// Contract element built from the selected level and element at creation; it is never
        /// reassigned afterwards.
        /// </summary>
        private ContractElement _ContractElement;
        /// <summary>
        /// Decides which TopLevel value row clicks report in OnVentilationRowClic.
        /// </summary>
        private VentilationType _VentilationType;
        /// <summary>
        /// Backing delegate for the VentilationRowClic event, kept private so OnVentilationRowClic
        /// can test it for null and invoke it directly.
        /// </summary>
        private VentilationRowClicEventHandler VentilationRowClic_Event;

        public ContractElement ContractElement { get { return _ContractElement; } }
        public VentilationType VentilationType { get { return _VentilationType; } }

        public event VentilationRowClicEventHandler VentilationRowClic
        {
            add
            {
                VentilationRowClic_Event += value;
            }

            remove
            {
                VentilationRowClic_Event -= value;
            }
        }

        /// <summary>
        /// Private, so tables are only obtained through GetVentilation, which also fills in the
        /// header, separator and rows.
        /// </summary>
        private VentilationTable(ContractElement ContractElement, VentilationType VentilationType)
        {
            _ContractElement = ContractElement;
            _VentilationType = VentilationType;
        }

        /// <summary>
        /// Only a GalleryContainer is inspected, and only its first sub-item, which must be an
        /// ItemContainer; every other item goes straight to the base class. Rows must therefore
        /// already be in that ItemContainer when the gallery is added, because rows added later are
        /// not hooked.
        /// </summary>
        protected override void OnItemAdded(BaseItem objItem)
        {
            VentilationRow SP;
            GalleryContainer GalleryContainer = objItem as GalleryContainer;
            if (GalleryContainer != null && GalleryContainer.SubItems.Count > 0)
            {
                ItemContainer ItemContainer = GalleryContainer.SubItems[0] as ItemContainer;
                if (ItemContainer != null)
                {
                    for (int n = 0; n < ItemContainer.SubItems.Count; n++)
                    {
                        SP = ItemContainer.SubItems[n] as VentilationRow;
                        // Header rows are skipped so that only data rows of type Row raise table
                        // clicks; adding the same gallery twice would subscribe each row twice.
                        if (SP != null && SP.Type == VentilationRowType.Row)
                        {
                            SP.VentilationRowClic += new VentilationRowClicEventHandler(VentilationRow_VentilationRowClic);
                        }
                    }
                }
            }
            base.OnItemAdded(objItem);
        }

        /// <summary>
        /// Maps the table's VentilationType to the reported top level: phase, nesting and shipping
        /// get their own values, while contract, nest bar and any other type fall back to Contract;
        /// the event is raised only when someone has subscribed, with this table as sender.
        /// </summary>
        protected virtual void OnVentilationRowClic(Element Level1, Element Level2, Element Level3, ContractElement ContractElement)
        {
            VentilationRowClicTopLevel TopLevel = VentilationRowClicTopLevel.Contract;
            if (VentilationType == VentilationType.PhaseVentilation)
            {
                TopLevel = VentilationRowClicTopLevel.Phase;
            }
            else if (VentilationType == VentilationType.NestingVentilation)
            {
                TopLevel = VentilationRowClicTopLevel.Nesting;
            }
            else if (VentilationType == VentilationType.ShippingVentilation)
            {
                TopLevel = VentilationRowClicTopLevel.Shipping;
            }
            if (VentilationRowClic_Event != null)
            {
                VentilationRowClic_Event(this, new VentilationRowClicEventArgs(Level1, Level2, Level3, ContractElement, TopLevel));
            }
        }

        /// <summary>
        /// Shared handler for every hooked row; it reads the levels and contract element from the
        /// clicked row itself, and a sender that is not a VentilationRow is ignored.
        /// </summary>
        private void VentilationRow_VentilationRowClic(object sender, EventArgs e)
        {
            VentilationRow VentilationRow = sender as VentilationRow;
            if (VentilationRow != null)
            {
                OnVentilationRowClic(VentilationRow.Level1, VentilationRow.Level2, VentilationRow.Level3, VentilationRow.ContractElement);
            }
        }

        /// <summary>
        /// Walks the same path as OnItemAdded, every GalleryContainer, its first ItemContainer,
        /// then rows of type Row, so each row hooked there is unsubscribed before being disposed;
        /// header rows are left to the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                GalleryContainer GalleryContainer;
                ItemContainer ItemContainer;
                VentilationRow VentilationRow;
                foreach (BaseItem GalleryContainerItem in this.SubItems)
                {
                    GalleryContainer = GalleryContainerItem as GalleryContainer;
                    if (GalleryContainer != null && GalleryContainer.SubItems.Count > 0)
                    {
                        ItemContainer = GalleryContainer.SubItems[0] as ItemContainer;
                        if (ItemContainer != null)
                        {
                            foreach (BaseItem ItemContainerItem in ItemContainer.SubItems)
                            {
                                VentilationRow = ItemContainerItem as VentilationRow;
                                if (VentilationRow != null && VentilationRow.Type == VentilationRowType.Row)
                                {
                                    VentilationRow.VentilationRowClic -= VentilationRow_VentilationRowClic;
                                    VentilationRow.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns null when the level is not Part, Assembly or Drawing, when the selected
        /// element's ID is -1, or when the chosen source yields no rows for any type but nest bars.
        /// fromArchive reaches the contract, phase and nesting queries, mefId only the nest bar
        /// query, and withShippings only the header and row builders.
        /// </summary>
        public static VentilationTable GetVentilation(ContractElementDef Element, VentilationType VentilationType, bool fromArchive = false, int? mefId = null, bool withShippings = false)
        {
            Level Level = Element.SelectedLevel;
            Element ElementSP = Element.GetSelectedElement().Element;
            ContractElement ContractElement = new ContractElement(Level, ElementSP);
            int SPId = ElementSP.ID;
            DataTable dt = null;
            int VentilationItemWidth = 0;
            // L1, PBL1, PBL2 and L2 become header captions, while ID, QRTDP, SP, PT, TI, LRTDP,
            // ST, TS and SC hold DataTable column names; each ventilation type fills them
            // differently, and names left empty are not read by that type's row code.
            string L1 = "", PBL1 = "", PBL2 = "", L2 = "", SP = "", PT = "", LRTDP = "", TI = "", ID = "", QRTDP = "", ST = "", TS = "", SC = "";
            if (Level == Level.Part || Level == Level.Assembly || Level == Level.Drawing)
            {
                if (SPId != -1)
                {
                    #region Recuperation données techniques
                    // Captions go through TradWord, but column names stay untranslated because
                    // they must match the columns returned by the factory calls.
                    if (VentilationType == VentilationType.ContractVentilation)
                    {
                        L1 = TradWord("Commande"); PBL1 = TradWord("Affaire"); L2 = TradWord("ID");
                        ID = "ID"; QRTDP = "Repère"; SP = "Nom Commande"; PT = "Nom"; TI = "Qté";
                        // Only parts and assemblies have a contract source here, so a drawing
                        // leaves dt null and ends with a null result; the width also differs, 320
                        // for parts and 230 for assemblies.
                        if (Level == Level.Part)
                        {
                            dt = Part_Factory.GetVentilation(SPId, fromArchive);
                            VentilationItemWidth = 320;
                        }
                        else if (Level == Level.Assembly)
                        {
                            dt = Assembly_Factory.GetVentilation(SPId, fromArchive);
                            VentilationItemWidth = 230;
                        }
                    }
                    else if (VentilationType == VentilationType.PhaseVentilation)
                    {
                        L1 = TradWord("Tâche"); PBL1 = TradWord("Nom"); L2 = TradWord("ID");
                        ID = "ID"; QRTDP = "Repère"; SP = "Tâche"; PT = "Nom"; TI = "Qté";
                        if (Level == Level.Part)
                        {
                            // The phase queries take the IDs of the selected element's Level3,
                            // Level4 and Level5 ancestors, except drawings, which are looked up by
                            // their own ID.
                            dt = Part_Factory.GetPhaseVentilation(Element.Level3.ID, Element.Level4.ID, Element.Level5.ID, fromArchive);
                        }
                        else if (Level == Level.Assembly)
                        {
                            dt = Assembly_Factory.GetPhaseVentilation(Element.Level3.ID, Element.Level4.ID, fromArchive);
                        }
                        else if (Level == Level.Drawing)
                        {
                            dt = Drawing_Factory.GetPhaseVentilation(SPId, fromArchive);
                        }
                        VentilationItemWidth = 320;
                    }
                    else if (VentilationType == VentilationType.NestingVentilation)
                    {
                        L1 = TradWord("Commande"); PBL1 = TradWord("Affaire"); L2 = TradWord("ID");
                        ID = "ID"; QRTDP = "Mode"; SP = "Plan Nesting"; PT = "Nom"; TI = "Qté";
                        // Nesting data exists only for parts; for other levels dt stays null and
                        // the method returns null.
                        if (Level == Level.Part)
                        {
                            dt = Part_Factory.GetNestingVentilation(Element.Level3.ID, Element.Level4.ID, Element.Level5.ID, fromArchive);
                        }
                        VentilationItemWidth = 320;
                    }
                    else if (VentilationType == VentilationType.NestbarVentilation)
                    {
                        L1 = TradWord("Chantier"); PBL1 = TradWord("Nomenclature"); L2 = TradWord("ID");
                        // For nest bars the same variables map to different columns, so ID holds
                        // "Nom" and QRTDP holds "Qté", which later feed the Element names and
                        // numbers.
                        ID = "Nom"; QRTDP = "Qté"; SP = "Nom"; PT = "Plan Nesting"; TI = "Type Découpe";
                        if (Level == Level.Part)
                        {
                            dt = NestBar_Factory.GetNestbarVentilation(Element.Level3.ID, Element.Level4.ID, Element.Level5.ID, mefId);
                        }
                        VentilationItemWidth = 320;
                    }
                    else if (VentilationType == VentilationType.ShippingVentilation)
                    {
                        // Shipping is the only type that sets LRTDP, ST, TS and SC; TS and SC
                        // supply the per-row quantity for parts and assemblies respectively.
                        L1 = TradWord("N° Expéditions"); PBL1 = TradWord("Qté Exp."); L2 = TradWord("ID");
                        ID = "ID"; QRTDP = "ID dev"; ST = "Qté Exp."; SP = "Expédition"; PT = "Tâche"; LRTDP = "Nom Pièces";
                        TS = "Qté Pièces"; SC = "Qté";
                        if (Level == Level.Part || Level == Level.Assembly)
                        {
                            dt = null;
                            // The shipping queries take a set of IDs; here it holds just the one
                            // selected part (Level5) or assembly (Level4), with Level3 as the
                            // contract.
                            HashSet<int> BP_SP = new HashSet<int>();
                            int ContractId = Element.Level3.ID;
                            if (Level == Level.Part)
                            {
                                BP_SP.Add(Element.Level5.ID);
                                dt = Part_Factory.GetShippingSubContractingPartVentilation(BP_SP, null, ContractId, null);
                            }
                            if (Level == Level.Assembly)
                            {
                                BP_SP.Add(Element.Level4.ID);
                                dt = Part_Factory.GetShippingSubContractingAssemblyVentilation(BP_SP, ContractId, null);
                            }
                            // With package management on, the extra header caption PBL2 is set as
                            // soon as one row has a positive shipped quantity; a non-empty PBL2
                            // later makes every shipping row build its third element.
                            if (Param.PackageManagement)
                            {
                                foreach (DataRow Row in dt.Rows)
                                {
                                    if (Row["Qté Exp."].ToInt32(0) > 0)
                                    {
                                        PBL2 = TradWord("Etat Pck Ch.");
                                        break;
                                    }
                                }
                            }
                        }
                        VentilationItemWidth = 320;
                    }
                    #endregion
                    #region Build the table
                    // Vertical layout with no spacing and items resized to fit, so header,
                    // separator and gallery stack tightly at the table width.
                    VentilationTable Ventilation = new VentilationTable(ContractElement, VentilationType)
                    {
                        LayoutOrientation = eOrientation.Vertical,
                        Name = "Ventilation",
                        ItemSpacing = 0,
                        ResizeItemsToFit = true,
                        MinimumSize = new System.Drawing.Size(10, 10),
                    };
                    // Contract ventilation of an assembly gets a header without the second and
                    // third captions; shipping uses its own header builder, which also receives
                    // the selected element.
                    if (VentilationType == VentilationType.ContractVentilation && Level == Level.Assembly)
                    {
                        Ventilation.SubItems.Add(VentilationRow.GetVentilationItemHeader(L1, null, null, Level, L2, false, withShippings));
                    }
                    else if (VentilationType == VentilationType.ShippingVentilation)
                    {
                        Ventilation.SubItems.Add(VentilationRow.GetExpeditionVentilationHeader(L1, PBL1, PBL2, ElementSP, Level));
                    }
                    else
                    {
                        Ventilation.SubItems.Add(VentilationRow.GetVentilationItemHeader(L1, PBL1, PBL2, Level, L2, false, withShippings));
                    }
                    // A 1-point blank label starting a new group acts as a thin divider between
                    // the header and the gallery, and it is the only item given the table width
                    // explicitly.
                    LabelItem SP0 = new LabelItem("", "") { BeginGroup = true, Font = new Font("Microsoft Sans Serif", 1F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(1))), Width = VentilationItemWidth };
                    Ventilation.SubItems.Add(SP0);
                    GalleryContainer GalleryContainer = new GalleryContainer() { EnableGalleryPopup = false };
                    GalleryContainer.Name = "GalleryContainer";
                    GalleryContainer.MinimumSize = new System.Drawing.Size(10, 10);
                    ItemContainer ItemContainer = new ItemContainer();
                    ItemContainer.LayoutOrientation = eOrientation.Vertical;
                    ItemContainer.Name = "ItemContainer";
                    ItemContainer.ItemSpacing = 0;
                    GalleryContainer.SubItems.Add(ItemContainer);
                    // A missing or empty table gives a null result for every type except nest
                    // bars, which instead show one placeholder row naming no element and an
                    // external cut.
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        if (VentilationType == VentilationType.NestbarVentilation)
                        {
                            Element EmptyElement = new Element(TradWord("Aucun"), -1);
                            Element ExternalElement = new Element("Externe", -1);
                            VentilationRow EmptyItem = VentilationRow.GetVentilationItem(EmptyElement, ExternalElement, null, null, Level.Part, "Externe", true, false, withShippings);
                            ItemContainer.SubItems.Add(EmptyItem);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        // TotalDevis sums a quantity per row for the header total; the value -1
                        // marks an external (delegated) nesting, after which no further quantities
                        // are added.
                        VentilationRow LastItem;
                        int TotalDevis = 0;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Dividers go between rows only, so three rows get two divider labels.
                            if (i != 0)
                            {
                                LabelItem SP1 = new LabelItem("", "") { BeginGroup = true, Font = new Font("Microsoft Sans Serif", 1F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(1))) };
                                ItemContainer.SubItems.Add(SP1);
                            }
                            if (VentilationType == VentilationType.ContractVentilation && Level == Level.Assembly)
                            {
                                // Assembly contract rows use the SP column as name, the ID column
                                // as number and the TI column as count, with no second or third
                                // element.
                                Element SP2 = new Element(dt.Rows[i][SP].ToString(), ProjectGuid.Null, Convert.ToInt32(dt.Rows[i][ID].ToString()));
                                int TOT = Convert.ToInt32(dt.Rows[i][TI].ToString());

                                LastItem = VentilationRow.GetVentilationItem(SP2, null, null, ElementSP, Level.Assembly, TOT, false, withShippings);
                                ItemContainer.SubItems.Add(LastItem);
                            }
                            else if (VentilationType == VentilationType.ShippingVentilation)
                            {
                                Element SP2 = new Element(dt.Rows[i][SP].ToString(), ProjectGuid.Null, Convert.ToInt32(dt.Rows[i][ID].ToString()));
                                Element SP3 = new Element(dt.Rows[i][PT].ToString(), ProjectGuid.Null, Convert.ToInt32(dt.Rows[i][QRTDP].ToString()));
                                Element SP4 = null;
                                // The third element is built only when PBL2 was set by the
                                // package-management check above.
                                if (PBL2 != "")
                                {
                                    SP4 = new Element(dt.Rows[i][LRTDP].ToString(), ProjectGuid.Null, Convert.ToInt32(dt.Rows[i][ST].ToString()));
                                }
                                string StatusString = dt.Rows[i]["Etat pack"].ToString().Trim();
                                string L3String = "";
                                string PartNomString = dt.Rows[i][SP].ToString().Trim();
                                string L2String = dt.Rows[i][PT].ToString().Trim();
                                string PartLRT = dt.Rows[i][LRTDP].ToString().Trim();
                                // An empty status stays empty; otherwise the text is parsed into
                                // PackageStatus and shown through its translation.
                                string PartStatus = StatusString.Length <= 0 ? "" : StatusString.ToEnumType<PackageStatus>().GetTrad();
                                string Coeff = dt.Rows[i]["Action"].ToString().Trim();
                                // The quantity shown in the third column comes from "Qté Pièces"
                                // for parts and "Qté" for assemblies, matching the columns used
                                // for the total below.
                                if (Level == Level.Part)
                                {
                                    L3String = dt.Rows[i][TS].ToString().Trim();
                                }
                                else if (Level == Level.Assembly) L3String = dt.Rows[i][SC].ToString().Trim();
                                // With subcontracting on, a non-empty code is appended to the task
                                // text with a space on each side, so task "T1" with code "SC"
                                // becomes "T1 SC ".
                                if (Param.SubContracting)
                                {
                                    var scString = dt.Rows[i]["Code"].ToString().Trim() ?? "";
                                    if (scString.Length > 0)
                                    {
                                        L2String = L2String + " " + scString + " ";
                                    }
                                }
                                LastItem = VentilationRow.GetExpeditionVentilationItem(SP2, SP3, SP4, ElementSP, Level, PartNomString, L2String, PartLRT, L3String, PartStatus, Coeff);
                                ItemContainer.SubItems.Add(LastItem);
                            }
                            else
                            {
                                int Count = Convert.ToInt32(dt.Rows[i][ID].ToString());
                                string Name = dt.Rows[i][SP].ToString();
                                // A zero ID is turned into -1 with an empty name, so the first
                                // element then carries no name and the -1 number.
                                if (Count == 0) { Count = -1; Name = ""; }
                                Element SP2 = new Element(Name, ProjectGuid.Null, Count);

                                Element SP3 = new Element(dt.Rows[i][PT].ToString(), ProjectGuid.Null, Convert.ToInt32(dt.Rows[i][QRTDP].ToString()));
                                Element SP4 = null;
                                // The third element needs a caption in PBL2 and both its column
                                // names, LRTDP and ST, to be non-blank.
                                if (!(string.IsNullOrWhiteSpace(PBL2) || string.IsNullOrWhiteSpace(LRTDP) || string.IsNullOrWhiteSpace(ST)))
                                {
                                    SP4 = new Element(dt.Rows[i][LRTDP].ToString(), ProjectGuid.Null, Convert.ToInt32(dt.Rows[i][ST].ToString()));
                                }
                                if (VentilationType == VentilationType.NestingVentilation)
                                {
                                    bool Day = false;
                                    // By default the label is the cut type followed by "(" and the
                                    // quantity; the two branches below replace it.
                                    string SA = dt.Rows[i]["Type Découpe"].ToTrim() + "(" + dt.Rows[i][TI].ToTrim();
                                    // A session of NestingType Calcul drops the second element and
                                    // shows only the quantity; a delegated cut ("Délégué") shows
                                    // "Externe", sets the Day flag and marks the total as
                                    // external.
                                    if (dt.Rows[i]["Session Découpe"].ToInt32(0).ToEnumType<NestingType>().Equals(NestingType.Calcul))
                                    {
                                        SP3 = null;
                                        SA = dt.Rows[i][TI].ToTrim();
                                    }
                                    else if (dt.Rows[i]["Type Découpe"].ToTrim() == "Délégué")
                                    {
                                        SA = "Externe";
                                        Day = true;
                                        TotalDevis = -1;
                                    }
                                    LastItem = VentilationRow.GetVentilationItem(SP2, SP3, null, ElementSP, Level.Part, SA, true, Day, withShippings);
                                    // The column is checked first because not every nesting table
                                    // has it; rows whose value is 60 or more are still listed but
                                    // disabled.
                                    if (dt.Columns.Contains("Snapshopte") && dt.Rows[i]["Snapshopte"].ToInt32(0) >= 60)
                                    {
                                        LastItem.Enabled = false;
                                    }
                                    ItemContainer.SubItems.Add(LastItem);
                                }
                                else
                                {
                                    // Other types carry their count in the TI column and pass the
                                    // real level, unlike nesting, which always passes Level.Part.
                                    int TOT = Convert.ToInt32(dt.Rows[i][TI].ToString());
                                    LastItem = VentilationRow.GetVentilationItem(SP2, SP3, SP4, ElementSP, Level, TOT, true, withShippings);
                                    ItemContainer.SubItems.Add(LastItem);
                                }
                            }

                            // Quantities are read with Convert.ToInt32 directly, so the total
                            // follows the same column per type as the rows: TS or SC for shipping,
                            // TI otherwise; for example TI values 2, 3 and 5 give 10.
                            if (TotalDevis != -1)
                            {
                                if (VentilationType == VentilationType.ShippingVentilation)
                                {
                                    if (Level == Level.Part)
                                    {
                                        TotalDevis = TotalDevis + Convert.ToInt32(dt.Rows[i][TS]);
                                    }
                                    else if (Level == Level.Assembly)
                                    {
                                        TotalDevis = TotalDevis + Convert.ToInt32(dt.Rows[i][SC]);
                                    }
                                }
                                else
                                {
                                    TotalDevis = TotalDevis + Convert.ToInt32(dt.Rows[i][TI]);
                                }
                            }
                        }
                        // The header's "Ventilation_Total" item gets the total appended after a
                        // space, e.g. " 10", or " Externe" when TotalDevis is -1; this line is
                        // reached only when rows exist.
                        Ventilation.SubItems[0].SubItems["Ventilation_Total"].Text = Ventilation.SubItems[0].SubItems["Ventilation_Total"].Text + " " + (TotalDevis <= -1 ? "Externe" : TotalDevis.ToString());
                        // An external total is also shown in red, provided that header item is a
                        // LabelItem.
                        if (TotalDevis == -1)
                        {
                            if (Ventilation.SubItems[0].SubItems["Ventilation_Total"] is LabelItem Devis_Total)
                            {
                                Devis_Total.ForeColor = Color.Red;
                            }
                        }
                    }
                    // Every item of the header is set to 9-point bold, which requires each of them
                    // to be a LabelItem.
                    for (int i = 0; i < Ventilation.SubItems[0].SubItems.Count; i++)
                    {
                        ((Ventilation.SubItems[0].SubItems[i] as LabelItem)).Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    }
                    // Up to three rows, the gallery is sized to fit them exactly at 28 pixels each
                    // (e.g. 2 rows give 56; an empty table still gets one row's 28); from four rows on it is
                    // capped at 150 and scrolls.
                    if (dt != null && dt.Rows.Count < 4)
                    {
                        GalleryContainer.DefaultSize = new Size(VentilationItemWidth, Math.Max(dt.Rows.Count, 1) * 28);
                        GalleryContainer.PopupGallerySize = new Size(VentilationItemWidth, Math.Max(dt.Rows.Count, 1) * 28);
                    }
                    else
                    {
                        // Four rows or more, or no table at all for the nest bar placeholder, use
                        // the fixed 150-pixel height.
                        GalleryContainer.PopupGallerySize = new Size(VentilationItemWidth, 150);
                        GalleryContainer.DefaultSize = new Size(VentilationItemWidth, 150);
                    }
                    // Adding the gallery last fires OnItemAdded, which hooks the rows already
                    // placed in the ItemContainer.
                    Ventilation.SubItems.Add(GalleryContainer);
                    // The width matches the separator and gallery width chosen for the ventilation
                    // type and level.
                    Ventilation.Size = new System.Drawing.Size(VentilationItemWidth, 0);
                    #endregion
                    return Ventilation;
                }
            }
            return null;
        }
    }
}
