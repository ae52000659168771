using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Cad.Cam;
using NormeLin.Plm.Fab_Error;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

namespace NormeLin.Plm.Fabdet
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public partial class Fabdet_Row : Row, SOLVEVAN_ProgressMonitorRow, IReadOnlyPropertyObject
    {
        // Id field the single-row query (Fabdet_SELECT_BY_ID) reads by; named after itself (chosen).
        public const string S_ID_FABDET = "S_ID_FABDET";

        private Dictionary<string, ProgressMonitorData> progressMonitor;
        public Fab_Error_Row fabErrorRow;

        private string DebuggerDisplay
        {
            get
            {
                // NB_PART and LMF_MOD are passed as arguments but have no placeholder in the
                // format string, so they never appear in the display.
                string str = string.Format("DWG_ID= {0}  ASS_ID= {1} PCE_ID= {2}, ", this.DWG_ID, this.ASS_ID, this.PCE_ID, this.LMF_MOD, this.NB_PART);
                if (!this.KEYDI_ID.IsNullOrDbNull())
                    str += string.Format("KEYDI_ID={0} ", this.KEYDI_ID); // Detail Entity key
                if (!this.KEYRI_ID.IsNullOrDbNull())
                    str += string.Format("KEYRI_ID={0} ", this.KEYRI_ID); // Reference ligne entity key
                if (!this.KEYDG_GUID_INT.IsNullOrDbNull())
                    str += string.Format("KEYDG_GUID_INT={0} ", this.KEYDG_GUID_INT); // Piece GUID
                if (!this.KEYRG_GUID_INT.IsNullOrDbNull())
                    str += string.Format("KEYRG_GUID_RG={0} ", this.KEYRG_GUID_INT); // Formula Guid
                if (!this.SPA_ORD.IsNullOrDbNull())
                    str += string.Format("SPA_ORD={0} ", this.SPA_ORD); // Order in list during optimisation Gpao
                return str;
            }
        }

        /// <summary>
        /// DiffQty is a plain stored value; nothing in this class computes it.
        /// </summary>
        private int diffQty;

        /// <summary>
        /// Diff entre le niveau des qte par rapport au niveau precedent
        /// Si 0 pas besoin affichage Quantity complement
        /// Permet d'afficher les pieces hors gpao en complement avec Qte
        /// </summary>
        public int DiffQty
        {
            set => this.diffQty = value;
            get => this.diffQty;
        }

        /// <summary>
        /// -1 is the same value the LMF_QTY documentation uses for an unlimited quantity.
        /// </summary>
        public int MaxQty => -1;

        /// <summary>
        /// This filter string is built from the drawing, assembly, piece, zone and operation keys.
        /// FAS_ID is null when the column is missing from the table.
        /// </summary>
        public string JoinExpression => Fabdet_Factory.GetMonitorFilterString(this.DWG_ID, this.ASS_ID, this.PCE_ID, this.FAS_ID, this.JOB_ID);

        private int? displayQuantity;
        public int DisplayQuantity
        {
            get
            {
                // The total is computed once and cached. After attached rows are added, removed or
                // their quantities change, call ResetDisplayQuantityValue, or the old sum keeps
                // being shown.
                if (!this.displayQuantity.HasValue)
                {
                    // Calcul des pieces supplementaire ajoutees manuellement a la meme position
                    var attachedParts = ((GridTable)this.Table).GetDataTable().Select(string.Format("LMF_MOD=2 AND LMF_ID_REP={0}", this.LMF_ID));
                    if (attachedParts.Length > 0)
                    {
                        // displayQuantity = this.QTY + sum(datarow.QTY)
                        int qty = ObjectExtensions.ToInt32(this.LMF_QTY, 0);
                        foreach (DataRow dr in attachedParts)
                        {
                            qty += ObjectExtensions.ToInt32(dr["LMF_QTY"], 0);
                        }
                        this.displayQuantity = qty;
                    }
                    else
                    {
                        this.displayQuantity = ObjectExtensions.ToInt32(this.LMF_QTY, 0);
                    }
                }
                return this.displayQuantity.Value;
            }
        }

        public string Name => this["SPA_NAM"].ToString();

        public Dictionary<string, ProgressMonitorData> ProgressMonitor
        {
            get => this.progressMonitor;
            set => this.progressMonitor = value;
        }

        private Dictionary<string, bool> loaded;
        public Dictionary<string, bool> Loaded 
        {
            get => loaded;
            set => loaded = value;
        }

        /// <summary>
        /// This raises the change notification without replacing the dictionary, so that views
        /// refresh after the contents of ProgressMonitor are changed in place.
        /// </summary>
        public void UpdateProgressMonitor() => this.NotifyPropertyChanged("ProgressMonitor");

        public Fab_Error_Row FabErrorRow => this.fabErrorRow;

        public bool HaveErrorRow
        {
            get
            {
                // The answer depends on the owning table having an error table. Without one, this
                // returns false even when fabErrorRow was set directly through the public field.
                if (this.Table is Fabdet_Table table && table.FabErrorTable != null)
                    return (this.fabErrorRow != null);
                return false;
            }
            set
            {
                // When the row does not belong to a Fabdet_Table, setting this property does
                // nothing at all.
                if (this.Table is Fabdet_Table table)
                {
                    var fab_ErrorTable = table.FabErrorTable;
                    // Setting true only creates an error row when none exists yet, so repeating
                    // the call does not create a duplicate. The new row is linked through LMF_ID
                    // before NewRow adds it to the error table.
                    if (value)
                    {
                        if (this.fabErrorRow == null)
                        {
                            if (fab_ErrorTable != null)
                            {
                                this.fabErrorRow = new Fab_Error_Row(fab_ErrorTable.GetTable());
                                this.fabErrorRow.LMF_ID = this.LMF_ID;
                                fab_ErrorTable.NewRow(this.fabErrorRow);

                                NotifyPropertyChanged("FabErrorRow");
                            }
                        }
                    }
                    else if (this.fabErrorRow != null)
                    {
                        // The link is cleared and the change announced only when the error table
                        // exists. Without an error table, setting false leaves fabErrorRow in
                        // place.
                        if (fab_ErrorTable != null)
                        {
                            fab_ErrorTable.Remove(fabErrorRow);
                            this.fabErrorRow = null;
                            NotifyPropertyChanged("FabErrorRow");
                        }
                    }
                }
            }
        }

        private string internalProjectEntityId;

        /// <summary>
        /// Entity Id du projet interne
        /// </summary>
        public string InternalProjectEntityId
        {
            set => this.internalProjectEntityId = value;
            get => this.internalProjectEntityId;
        }

        /// <summary>
        /// Code tolerance
        /// </summary>
        public object TOL_CODS => this.DataRow.Table.Columns.Contains("TOL_CODS") ? this["TOL_CODS"] : DBNull.Value;

        #region Fields

        /// <summary>
        /// Description   : Position
        /// Mandatory     : True
        /// Type          : (int)
        /// </summary>
        public object LMF_ID
        {
            get { return this["LMF_ID"]; }
        }

        /// <summary>
        /// Description   : Ref Fabrication
        /// Mandatory     : 
        /// Type          : (int)
        /// </summary>
        public object MEF_ID
        {
            get { return this["MEF_ID"]; }
            set { this["MEF_ID"] = value; }
        }

        /// <summary>
        /// Description   : Ref Dessin
        /// Mandatory     : 
        /// Type          : (int)
        /// </summary>
        public object DWG_ID
        {
            get { return this["DWG_ID"]; }
            set { this["DWG_ID"] = value; }
        }

        /// <summary>
        /// Description   : Ref Assemblage
        /// Mandatory     : 
        /// Type          : (int)
        /// </summary>
        public object ASS_ID
        {
            get { return this["ASS_ID"]; }
            set { this["ASS_ID"] = value; }
        }

        /// <summary>
        /// Description   : Ref Piece
        /// Mandatory     : 
        /// Type          : (int)
        /// </summary>
        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }

        /// <summary>
        /// Description   : Ref Operation
        /// Mandatory     : 
        /// Type          : (int)
        /// </summary>
        public object JOB_ID
        {
            get { return this["JOB_ID"]; }
            set { this["JOB_ID"] = value; }
        }

        /// <summary>
        /// Description   : Langue a dominante (Reference locale)
        /// Mandatory     : 
        /// Type          : (int)
        /// </summary>
        public object LAN_ID
        {
            get { return this["LAN_ID"]; }
            set { this["LAN_ID"] = value; }
        }

        /// <summary>
        /// Description   : Quantite/Multiplicite
        /// Mandatory     : True
        /// Comment       :
        /// -----------------
        ///  Qté sur la fabrication pour chaque position dessin
        ///  = -1 si illimité
        /// Type          : (int?)
        /// </summary>
        public object LMF_QTY
        {
            get { return this["LMF_QTY"]; }
            set
            {
                // The limit is read on every set, so a change to LMF_QTYMAX applies to the next
                // assignment. Rows stored before the limit was lowered are not rechecked.
                int? max = null;
                if (this.ContainProperty("LMF_QTYMAX"))
                    if (!this["LMF_QTYMAX"].IsNullOrDbNull())
                        max = ObjectExtensions.ToInt32(this["LMF_QTYMAX"]);

                // A value at or above LMF_QTYMAX is dropped without any error, so the row keeps
                // its previous quantity. For example with a max of 10, setting 10 or 12 is ignored
                // and setting 9 is stored. When the column is absent or DBNull there is no limit.
                if (max != null && ObjectExtensions.ToInt32(value) >= max)
                    return;

                this["LMF_QTY"] = value;
            }
        }

        /// <summary>
        /// Description   : Commentaire (Attribut import DXF)
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object LMF_CMT
        {
            get { return this["LMF_CMT"]; }
            set { this["LMF_CMT"] = value; }
        }

        /// <summary>
        /// Description   : Commentaire 2
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object LMF_CMT2
        {
            get { return this["LMF_CMT2"]; }
            set { this["LMF_CMT2"] = value; }
        }

        /// <summary>
        /// Description   : Mode position (sur 3 chiffres)
        /// Comment       :
        /// -------------
        /// dizaines
        /// -1 = Indel
        /// 1 = Lie
        /// 2 = Ajoute
        /// centaines
        /// 1xx = supprime
        /// Type          : (int)
        /// </summary>
        public object LMF_MOD
        {
            get { return this["LMF_MOD"]; }
            set { this["LMF_MOD"] = value; }
        }

        /// <summary>
        /// Description   : Cle descr intégre libre
        /// Mandatory     : 
        /// Type          : (int)
        /// </summary>
        public object KEYDI_ID
        {
            get { return this["KEYDI_ID"]; }
            set { this["KEYDI_ID"] = value; }
        }

        /// <summary>
        /// Description   : Cle Réference intégre libre
        /// Mandatory     : 
        /// Type          : (int?)
        /// </summary>
        public object KEYRI_ID
        {
            get { return this["KEYRI_ID"]; }
            set { this["KEYRI_ID"] = value; }
        }

        /// <summary>
        /// Description   : Ref Prereglage
        /// Mandatory     : 
        /// Type          : (int)
        /// </summary>
        public object PREASSI_ID
        {
            get { return this["PREASSI_ID"]; }
            set { this["PREASSI_ID"] = value; }
        }

        /// <summary>
        /// Description   : Ref defaut
        /// Mandatory     : 
        /// Type          : (int)
        /// </summary>
        public object FER_ID
        {
            get { return this["FER_ID"]; }
            set { this["FER_ID"] = value; }
        }

        /// <summary>
        /// Description   : Ref position remplacement
        /// Mandatory     : 
        /// Type          : (int?)
        /// </summary>
        public object RAT_LMF_ID
        {
            get { return this["RAT_LMF_ID"]; }
            set { this["RAT_LMF_ID"] = value; }
        }

        /// <summary>
        /// Description   : Ref mode Detail
        /// Mandatory     : 
        /// Type          : (int)
        /// </summary>
        public object LMF_MOD_DET
        {
            get { return this["LMF_MOD_DET"]; }
            set { this["LMF_MOD_DET"] = value; }
        }

        /// <summary>
        /// Description   : Nom Commande
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object COM_NAM
        {
            // Text getters return null when the column is absent but return a trimmed string when
            // it is present. A DBNull value therefore comes back as an empty string, not null.
            get { return this.ContainProperty("COM_NAM") ? this["COM_NAM"].ToString().Trim() : null; }
            // Setters on optional columns silently ignore the value when the column is absent.
            set { if (this.ContainProperty("COM_NAM")) this["COM_NAM"] = value; }
        }

        /// <summary>
        /// Description   : Nom Contact
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object CNT_NAM
        {
            // CNT_NAM and CLI_NAM return DBNull when the column is missing, while most other
            // optional columns return null. Callers must handle both.
            get { return this.ContainProperty("CNT_NAM") ? this["CNT_NAM"] : DBNull.Value; }
        }

        /// <summary>
        /// Description   : Nom Client
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object CLI_NAM
        {
            get { return this.ContainProperty("CLI_NAM") ? this["CLI_NAM"] : DBNull.Value; }
            set { if (this.ContainProperty("CLI_NAM")) this["CLI_NAM"] = value; }
        }

        /// <summary>
        /// Description   : Liste des produits Commande
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object COM_STD
        {
            get { return this.ContainProperty("COM_STD") ? this["COM_STD"] : null; }
        }

        /// <summary>
        /// Description   : Nom Dessin
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object DWG_NAM
        {
            get { return this.ContainProperty("DWG_NAM") ? this["DWG_NAM"].ToString().Trim() : null; }
            set { if (this.ContainProperty("DWG_NAM")) this["DWG_NAM"] = value; }
        }

        /// <summary>
        /// Description   : Nom Assemblage
        /// Comment       :
        /// *********************
        ///  Dénomination d'un PROFIL maillé
        /// Type          : (string)
        /// </summary>
        public object ASS_NAM
        {
            get { return this.ContainProperty("ASS_NAM") ? this["ASS_NAM"].ToString().Trim() : null; }
            set { if (this.ContainProperty("ASS_NAM")) this["ASS_NAM"] = value; }
        }

        /// <summary>
        /// Description   : Nom piece
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object PCE_NAM
        {
            get { return this.ContainProperty("PCE_NAM") ? this["PCE_NAM"].ToString().Trim() : null; }
            set { if (this.ContainProperty("PCE_NAM")) this["PCE_NAM"] = value; }
        }

        /// <summary>
        /// Description   : Nom du profil Prf ou longueur x-largeur
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object PCE_CAM
        {
            get { return this.ContainProperty("PCE_CAM") ? this["PCE_CAM"].ToString().Trim() : null; }
        }

        /// <summary>
        /// Description   : Longueur de la pièce
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object PCE_LEN
        {
            get { return this.ContainProperty("PCE_LEN") ? this["PCE_LEN"].ToString().Trim() : null; }
        }

        /// <summary>
        /// Description   : Largeur de la pièce
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object PCE_WDT
        {
            get { return this.ContainProperty("PCE_WDT") ? this["PCE_WDT"].ToString().Trim() : null; }
        }

        /// <summary>
        /// Description   : Ref Profilé
        /// Mandatory     : True
        /// Type          : (int)
        /// </summary>
        public object PRF_ID
        {
            get { return this.ContainProperty("PRF_ID") ? this["PRF_ID"] : null; }
        }

        /// <summary>
        /// Description   : Catégorie profilé
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object PRF_CAT
        {
            get { return this.ContainProperty("PRF_CAT") ? this["PRF_CAT"].ToString().Trim() : null; }
        }

        /// <summary>
        /// Description   : Nom famille profilé
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object PRF_NAM
        {
            get { return this.ContainProperty("PRF_NAM") ? this["PRF_NAM"].ToString().Trim() : null; }
        }

        /// <summary>
        /// Description   : Nom variante groupe op
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object GRP_NAM
        {
            get { return this.ContainProperty("GRP_NAM") ? this["GRP_NAM"].ToString().Trim() : null; }
        }

        public object NB_PART
        {
            get { return this.ContainProperty("NB_PART") ? this["NB_PART"].ToString().Trim() : null; }
        }

        public object NB_PART_NESTED
        {
            get { return this.ContainProperty("NB_PART_NESTED") ? this["NB_PART_NESTED"].ToString().Trim() : null; }
        }

        public object NB_PART_IMBRIQ
        {
            get { return this.ContainProperty("NB_PART_IMBRIQ") ? this["NB_PART_IMBRIQ"].ToString().Trim() : null; }
        }

        public object NB_SUBASSEMBLY
        {
            get { return this.ContainProperty("NB_SUBASSEMBLY") ? this["NB_SUBASSEMBLY"].ToString().Trim() : null; }
        }


        public object MEF_NAM
        {
            get { return this.ContainProperty("MEF_NAM") ? this["MEF_NAM"].ToString().Trim() : null; }
        }

        /// <summary>
        /// Description   : Ref zone fabrication
        /// Mandatory     : 
        /// Type          : (int)
        /// </summary>
        public object FAS_ID
        {
            get { return this.ContainProperty("FAS_ID") ? this["FAS_ID"] : null; }
        }

        /// <summary>
        /// Description   : Nom zone fabrication
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object FAS_NAM
        {
            get { return this.ContainProperty("FAS_NAM") ? this["FAS_NAM"].ToString().Trim() : null; }
            set { if (this.ContainProperty("FAS_NAM")) this["FAS_NAM"] = value; }
        }

        /// <summary>
        /// Description   : Nom Operation
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object JOB_NAM
        {
            get { return this.ContainProperty("JOB_NAM") ? this["JOB_NAM"].ToString().Trim() : null; }
            set { if (this.ContainProperty("JOB_NAM")) this["JOB_NAM"] = value; }
        }

        /// <summary>
        /// Description   : Catégorie du dessin
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object DWG_CAT
        {
            get { return this.ContainProperty("DWG_CAT") ? this["DWG_CAT"].ToString().Trim() : null; }
            set { if (this.ContainProperty("DWG_CAT")) this["DWG_CAT"] = value; }
        }

        /// <summary>
        /// Description   : Catégorie depuis la library Action Loi EV_ExtractGPAO_DwgCatLib 29052023
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object DWG_CAT_LIB
        {
            get { return this.ContainProperty("DWG_CAT_LIB") ? this["DWG_CAT_LIB"].ToString().Trim() : null; }
        }
        /// <summary>
        /// Description   : Unité de mesure de la piece
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object PCE_UNI
        {
            get { return this.ContainProperty("PCE_UNI") ? this["PCE_UNI"].ToString().Trim() : null; }
        }

        /// <summary>
        /// Description   : Commentaire piece 1
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object PCE_CMT1
        {
            get { return this.ContainProperty("PCE_CMT1") ? this["PCE_CMT1"].ToString().Trim() : null; }
        }

        /// <summary>
        /// Description   : Commentaire piece 2
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object PCE_CMT2
        {
            get { return this.ContainProperty("PCE_CMT2") ? this["PCE_CMT2"].ToString().Trim() : null; }
        }

        /// <summary>
        /// Description   : Commentaire piece 3
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object PCE_CMT3
        {
            get { return this.ContainProperty("PCE_CMT3") ? this["PCE_CMT3"].ToString().Trim() : null; }
        }

        /// <summary>
        /// Description   : Ref materiau (Table materiau)
        /// Mandatory     : 
        /// Type          : (int)
        /// </summary>
        public object MAT_ID
        {
            get { return this.ContainProperty("MAT_ID") ? this["MAT_ID"] : null; }
        }

        /// <summary>
        /// Description   : Nom materiau
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object MAT_NAM
        {
            get { return this.ContainProperty("MAT_NAM") ? this["MAT_NAM"].ToString().Trim() : null; }
        }

        /// <summary>
        /// Description   : Ref traitement
        /// Mandatory     : 
        /// Type          : (int?)
        /// </summary>
        public object TRT_ID
        {
            get { return this.ContainProperty("TRT_ID") ? this["TRT_ID"] : null; }
        }

        /// <summary>
        /// Description   : Nom traitement
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object TRT_NOM
        {
            get { return this.ContainProperty("TRT_NOM") ? this["TRT_NOM"].ToString().Trim() : null; }
        }

        /// <summary>
        /// Description   : Quantité pieces imbriquées (NB_PART_NESTED du dessin correspondant)
        /// Mandatory     : 
        /// Type          : (int?)
        /// </summary>
        public object NED_QTY
        {
            get { return this.ContainProperty("NED_QTY") ? this["NED_QTY"].ToString().Trim() : null; }
        }

        /// <summary>
        /// Description   : Date de livraison de la position
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object LMF_DAT_DLV
        {

            get { return this.ContainProperty("LMF_DAT_DLV") ? this["LMF_DAT_DLV"].ToString().Trim() : null; }
            set { if (this.ContainProperty("LMF_DAT_DLV")) this["LMF_DAT_DLV"] = value; }
        }

        /// <summary>
        /// Description   : Date de prévision fabrication
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object LMF_DAT_PRD
        {
            get { return this.ContainProperty("LMF_DAT_PRD") ? this["LMF_DAT_PRD"].ToString().Trim() : null; }
            set { if (this.ContainProperty("LMF_DAT_PRD")) this["LMF_DAT_PRD"] = value; }
        }

        /// <summary>
        /// Description   : 
        /// Mandatory     : 
        /// Type          : (string)
        /// </summary>
        public object KEYDG_GUID_INT_PREASS
        {
            // The value is upper-cased so that GUID text compares the same regardless of how the
            // source stored it. A DBNull value becomes an empty string, not null.
            get { return this.ContainProperty("KEYDG_GUID_INT_PREASS") ? this["KEYDG_GUID_INT_PREASS"].ToStringValue(string.Empty).ToUpper() : null; }
            set { if (this.ContainProperty("KEYDG_GUID_INT_PREASS")) this["KEYDG_GUID_INT_PREASS"] = value; }
        }

        public object PREASSG_GUID_INT_AFF
        {
            // The formatted value is null only when the column is absent. A present but empty
            // value is still passed to FormatGUID.
            get { return this.KEYDG_GUID_INT_PREASS != null ? ProjectGuid.FormatGUID(this.KEYDG_GUID_INT_PREASS.ToString()) : null; }
        }
        public object KEYDG_GUID_INT { get { return this.ContainProperty("KEYDG_GUID_INT") ? this["KEYDG_GUID_INT"].ToStringValue(string.Empty).ToUpper() : null; } set { if (this.ContainProperty("KEYDG_GUID_INT")) this["KEYDG_GUID_INT"] = value; } }
        public object KEYDG_GUID_INT_AFF
        {
            get { return this.KEYDG_GUID_INT != null ? ProjectGuid.FormatGUID(this.KEYDG_GUID_INT.ToString()) : null; }
        }

        public object KEYRG_GUID_INT { get { return this.ContainProperty("KEYRG_GUID_INT") ? this["KEYRG_GUID_INT"].ToStringValue(string.Empty).ToUpper() : null; } set { if (this.ContainProperty("KEYRG_GUID_INT")) this["KEYRG_GUID_INT"] = value; } }
        public object KEYRG_GUID_INT_AFF
        {
            get { return this.KEYRG_GUID_INT != null ? ProjectGuid.FormatGUID(this.KEYRG_GUID_INT.ToString()) : null; }
        }


        public object PRE_ID { get { return this.ContainProperty("PRE_ID") ? this["PRE_ID"] : null; } }

        /// <summary>
        /// Ordre dans la liste apres l'optimisation gpao
        /// </summary>
        public object SPA_ORD { get { return this.ContainProperty("SPA_ORD") ? this["SPA_ORD"] : null; } set { if (this.ContainProperty("SPA_ORD")) this["SPA_ORD"] = value; } }

        #endregion

        #region Constructors

        public Fabdet_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Fabdet_Row(DataTable dt) : base(dt)
        {
        }

        #endregion

        #region Methods

        public string GetStringCam()
        {
            // PCE_CAW is indexed directly without checking that the column exists, unlike the
            // optional columns above. The cast expects a byte array.
            if (this["PCE_CAW"] != System.DBNull.Value && this["PCE_CAW"] != null)
                return CamHelper.GetCamString((byte[])this["PCE_CAW"]);
            return string.Empty;
        }

        /// <summary>
        /// New rows start with mode 0 and detail mode 0, which is none of the documented mode
        /// values.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.LMF_MOD = 0;
            this.LMF_MOD_DET = 0;

        }

        /// <summary>
        /// Call this after changing LMF_QTY or the rows attached to this position, so that
        /// DisplayQuantity sums them again on the next read.
        /// </summary>
        public void ResetDisplayQuantityValue()
        {
            this.displayQuantity = null;
        }

        #endregion Methods


        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string _s)
        {
            // A non-empty EditableFields list replaces the default rule completely: only the
            // listed property names can be edited. A null or empty list falls through to the fixed
            // set below.
            if (this.Table is Fabdet_Table table && table.EditableFields != null)
            {
                // Technicien travaux cannoteditable fields except DiffErrorString et Quantity
                if (table.EditableFields.Length > 0)
                {
                    var editableFields = new List<string>(table.EditableFields);
                    if (editableFields.Contains(_s))
                        return false;
                    return true;
                }
            }

            // By default only DiffErrorString, Quantity and DlvStringValue are editable and every
            // other property is read-only. The names are compared case-sensitively.
            if (_s != "DiffErrorString" && _s != "Quantity" && _s != "DlvStringValue")
                return true;
            return false;
        }

        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            // If the column is absent or holds DBNull, the row counts as deletable, so only an
            // explicit false value prevents deletion.
            if (this.ContainProperty("IS_DELETABLE"))
            {
                if (this["IS_DELETABLE"].IsNullOrDbNull()) return true;
                return this["IS_DELETABLE"].ToBoolean();
            }
            return true;
        }
    }
}
