/*
 * Wraps one project record as a row whose properties read and write named columns through the row
 * indexer, and exposes that row to the Cam3D layer as a drawing item. Most properties pass values
 * straight through. The treatment, material and painting id setters also refresh the matching name
 * column from a factory lookup and raise change notifications. Several getters substitute defaults
 * from Param when a column is null or DBNull, and the IsAssigned methods tell a stored value apart
 * from such a fallback. COM_PRI picks its source column according to Param.ProdPriorityMode, and
 * the weight properties combine the stored weight with a separately set part weight.
 */
namespace NormeLin.Base.Project
{
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad;
    using ValvoNia.Cad.Cam3D;
    using Material;
    using Painting;
    using System;
    using System.Data;
    using Treatment;

    public partial class Project_Base_Row : RowWithGenericProperty, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        #region Basic Properties

        /// <inheritdoc/>
        public Cam3DItemType Type
        {
            // Fixed value: every row of this class reports itself to Cam3D as a drawing, whatever
            // its data.
            get { return Cam3DItemType.Drawing; }
        }

        /// <inheritdoc/>
        public Row Row
        {
            // The row is its own Cam3D row, so callers receive this same instance rather than a
            // wrapper.
            get { return this; }
        }

        /// <inheritdoc/>
        public SOLVEVAN_Cam3DTableItem ItemTable
        {
            // Null when the table does not implement SOLVEVAN_Cam3DTableItem.
            get { return Table == null ? null : Table as SOLVEVAN_Cam3DTableItem; }
        }

        /// <inheritdoc />
        SOLVEVAN_Table SOLVEVAN_Cam3DRowItem.Table
        {
            // Explicit implementation that exposes the same Table as the base row under the
            // interface's SOLVEVAN_Table type.
            get { return Table; }
        }

        #endregion

        #region Base Properties

        public object COM_ID
        {
            get { return this[P.COM_ID]; }
            set { this[P.COM_ID] = value; }
        }

        public object CPY_ID
        {
            get { return this[P.CPY_ID]; }
            set { this[P.CPY_ID] = value; }
        }

        public object CNT_ID
        {
            get { return this[P.CNT_ID]; }
            set { this[P.CNT_ID] = value; }
        }

        public object COM_NAM
        {
            get { return this[P.COM_NAM]; }
            set { this[P.COM_NAM] = value; }
        }


        public object COM_CRE
        {
            get { return this[P.COM_CRE]; }
            set { this[P.COM_CRE] = value; }
        }

        public object COM_DES
        {
            get { return this[P.COM_DES]; }
            set { this[P.COM_DES] = value; }
        }


        public object COM_OBJ
        {
            get { return this[P.COM_OBJ]; }
            set { this[P.COM_OBJ] = value; }
        }

        public object COM_BOO_PHASE
        {
            get { return this[P.COM_BOO_PHASE]; }
            set { this[P.COM_BOO_PHASE] = value; }
        }

        public object CLI_ID
        {
            get { return this[P.CLI_ID]; }
            set { this[P.CLI_ID] = value; }
        }


        public object COM_FIN
        {
            get
            {
                // The stored value is converted twice. A DateTime is returned only when the
                // conversion gives something later than DateTime.MinValue, otherwise the raw
                // stored object (for example DBNull) is returned unchanged.
                return this[P.COM_FIN].ToDateTime() > DateTime.MinValue ? this[P.COM_FIN].ToDateTime() : this[P.COM_FIN];
            }
            set { this[P.COM_FIN] = value; }
        }

        public object TRT_ID
        {
            get { return this[P.TRT_ID]; }
            set
            {
                // Null and DBNull both count as clearing. Any other value goes through
                // Convert.ToInt32, which throws for text that is not a whole number.
                if (value != System.DBNull.Value && value != null)
                {
                    int id = Convert.ToInt32(value);
                    // Setting the id already held returns before any write, so no change events
                    // fire. For example, with 5 stored, assigning "5" converts to 5 and stops
                    // here.
                    if (this[P.TRT_ID] != System.DBNull.Value && (this[P.TRT_ID] != null && Convert.ToInt32(this[P.TRT_ID]) == id))
                        return;
                    this[P.TRT_ID] = id;
                    OnPropertyChanged(P.TRT_ID);
                    // The name column is refreshed only when this row carries it. If the factory
                    // finds no treatment for the id, the old name stays in place while the id has
                    // already changed.
                    if (this.ContainProperty(P.TRT_NOM))
                    {
                        Treatment_Row item = Treatment.Treatment_Factory.GetById(id).GetFirst();
                        if (item != null)
                        {
                            this[P.TRT_NOM] = item.TRT_NOM;
                            this.OnPropertyChanged(P.TRT_NOM);
                            return;
                        }
                    }
                }
                else if (this[P.TRT_ID] != System.DBNull.Value && this[P.TRT_ID] != null)
                {
                    // Only a row that currently holds an id is cleared, so assigning null to an
                    // empty id raises no events.
                    this[P.TRT_ID] = System.DBNull.Value;
                    OnPropertyChanged(P.TRT_ID);
                    if (this.ContainProperty(P.TRT_NOM))
                    {
                        this[P.TRT_NOM] = System.DBNull.Value;
                        this.OnPropertyChanged(P.TRT_NOM);
                    }
                }
            }
        }

        public object MAT_ID
        {
            get { return this[P.MAT_ID]; }
            set
            {
                if (value != System.DBNull.Value && value != null)
                {
                    int id = Convert.ToInt32(value);
                    // Same early return as TRT_ID. Both sides go through Convert.ToInt32, so 7
                    // stored and 7L assigned count as equal.
                    if (this[P.MAT_ID] != System.DBNull.Value && (this[P.MAT_ID] != null && Convert.ToInt32(this[P.MAT_ID]) == Convert.ToInt32(value)))
                        return;
                    this[P.MAT_ID] = id;
                    OnPropertyChanged(P.MAT_ID);
                    if (this.ContainProperty(P.MAT_NAM))
                    {
                        // The lookup id is rebuilt from the value's text, unlike the treatment and
                        // painting setters, which reuse the converted id.
                        Material_Row item = Material_Factory.GetById(Convert.ToInt32(value.ToString())).GetFirst();
                        if (item != null)
                        {
                            this[P.MAT_NAM] = item.MAT_NAM;
                            this.OnPropertyChanged(P.MAT_NAM);
                            return;
                        }
                    }
                }
                else if (this[P.MAT_ID] != System.DBNull.Value && this[P.MAT_ID] != null)
                {
                    // Clears the id and, when present, the material name, raising a change event
                    // for each column touched.
                    this[P.MAT_ID] = System.DBNull.Value;
                    OnPropertyChanged(P.MAT_ID);
                    if (this.ContainProperty(P.MAT_NAM))
                    {
                        this[P.MAT_NAM] = System.DBNull.Value;
                        this.OnPropertyChanged(P.MAT_NAM);
                    }
                }
            }
        }

        public object PNT_ID
        {
            get { return this[P.PNT_ID]; }
            set
            {
                if (value != System.DBNull.Value && value != null)
                {
                    int id = Convert.ToInt32(value);
                    // Same duplicate guard as the other id setters: an equal id makes no write and
                    // raises no event.
                    if (this[P.PNT_ID] != System.DBNull.Value && (this[P.PNT_ID] != null && Convert.ToInt32(this[P.PNT_ID]) == id))
                        return;
                    this[P.PNT_ID] = id;
                    OnPropertyChanged(P.PNT_ID);
                    if (this.ContainProperty(P.PNT_NOM))
                    {
                        // The painting name is copied only when the row has PNT_NOM and the
                        // factory returns a first match.
                        Painting_Row item = Painting.Painting_Factory.GetById(id).GetFirst();
                        if (item != null)
                        {
                            this[P.PNT_NOM] = item.PNT_NOM;
                            this.OnPropertyChanged(P.PNT_NOM);
                            return;
                        }
                    }
                }
                else if (this[P.PNT_ID] != System.DBNull.Value && this[P.PNT_ID] != null)
                {
                    // Clearing mirrors assignment: the id becomes DBNull, and so does PNT_NOM when
                    // the row has that column.
                    this[P.PNT_ID] = System.DBNull.Value;
                    OnPropertyChanged(P.PNT_ID);
                    if (this.ContainProperty(P.PNT_NOM))
                    {
                        this[P.PNT_NOM] = System.DBNull.Value;
                        this.OnPropertyChanged(P.PNT_NOM);
                    }
                }
            }
        }


        public object COM_RES
        {
            get { return this[P.COM_RES]; }
            set { this[P.COM_RES] = value; }
        }

        public object COM_UNI
        {
            get { return this[P.COM_UNI]; }
            set { this[P.COM_UNI] = value; }
        }

        public object COM_CAT
        {
            get { return this[P.COM_CAT]; }
            set { this[P.COM_CAT] = value; }
        }

        public int COM_CATint
        {
            get
            {
                // Null and DBNull read as 0, so an empty category and a category stored as 0 look
                // the same through this property.
                if (this[P.COM_CAT] != null && this[P.COM_CAT] != System.DBNull.Value)
                {
                    return Convert.ToInt32(this[P.COM_CAT]);
                }
                return 0;
            }
            // Writes to the same COM_CAT column as COM_CAT, so both properties always show one
            // shared value.
            set { this[P.COM_CAT] = (object)value; }
        }


        public object COM_MAT_EQUIV
        {
            get { return this[P.COM_MAT_EQUIV]; }
            set { this[P.COM_MAT_EQUIV] = value; }
        }

        public object COM_PRF_EQUIV
        {
            get { return this[P.COM_PRF_EQUIV]; }
            set { this[P.COM_PRF_EQUIV] = value; }
        }

        public Object COM_ORI
        {
            get { return this[P.COM_ORI]; }
            set { this[P.COM_ORI] = value; }
        }

        public Object COM_ORI_NAM
        {
            get
            {
                try
                {
                    // Enum.ToObject throws for a null or DBNull COM_ORI, and the catch below turns
                    // that into the "Client" label. A number that matches no ProjectOrigin member
                    // falls to the default case with the same label.
                    switch ((ProjectOrigin)Enum.ToObject(typeof(ProjectOrigin), COM_ORI))
                    {
                        case ProjectOrigin.Client:
                            {
                                // Each case returns the label produced by Traduction.TradWord for
                                // its key, not the key itself.
                                return Traduction.TradWord("Client");
                            }
                        case ProjectOrigin.Quotation:
                            {
                                return Traduction.TradWord("Chiffré Affaire");
                            }
                        case ProjectOrigin.Visual3d:
                            {
                                return Traduction.TradWord("New Study 3D");
                            }
                        case ProjectOrigin.Filiere:
                            {
                                return Traduction.TradWord("Production en série");
                            }
                        case ProjectOrigin.Import:
                            {
                                return Traduction.TradWord("Import");
                            }
                        case ProjectOrigin.Standard:
                            {
                                return Traduction.TradWord("Bibliothèque partagée");
                            }
                        case ProjectOrigin.Standard_Private:
                            {
                                return Traduction.TradWord("Bibliothèque personnelle");
                            }
                        case ProjectOrigin.ClientRem:
                            {
                                return Traduction.TradWord("Remplaçable");
                            }
                        case ProjectOrigin.ClientFour:
                            {
                                return Traduction.TradWord("Fourni client");
                            }
                        default:
                            {
                                return Traduction.TradWord("Client");
                            }
                    }
                }
                catch
                {
                    return Traduction.TradWord("Client");
                }
            }
        }

        public object EXC_CLS_ID
        {
            get
            {
                // An unset execution class reads as Param.DefaultExecutionClassId. Use
                // IsAssignedExecutionClassId to learn whether the row itself holds a value.
                if (this[P.EXC_CLS_ID].NullOrDbNull())
                    return Param.DefaultExecutionClassId;

                return this[P.EXC_CLS_ID];
            }
            set { this[P.EXC_CLS_ID] = value; }
        }


        public object COM_CMT1
        {
            get { return this[P.COM_CMT1]; }
            set { this[P.COM_CMT1] = value; }
        }

        public object COM_CMT2
        {
            get { return this[P.COM_CMT2]; }
            set { this[P.COM_CMT2] = value; }
        }

        public object COM_CMT3
        {
            get { return this[P.COM_CMT3]; }
            set { this[P.COM_CMT3] = value; }
        }

        public object COM_ARCM
        {
            get { return this[P.COM_ARCM]; }
            set { this[P.COM_ARCM] = value; }
        }

        public object EMP_ID
        {
            get { return this[P.EMP_ID]; }
            set { this[P.EMP_ID] = value; }
        }


        public object COM_PDS
        {
            get { return this[P.COM_PDS]; }
            set { this[P.COM_PDS] = value; }
        }

        public object COM_DLV
        {
            get { return this[P.COM_DLV]; }
            set { this[P.COM_DLV] = value; }
        }

        public object COM_ICT
        {
            get { return this[P.COM_ICT]; }
            set { this[P.COM_ICT] = value; }
        }

        public object COM_PKG_MAX_WGT
        {
            get { return this[P.COM_PKG_MAX_WGT]; }
            set { this[P.COM_PKG_MAX_WGT] = value; }
        }

        public object COM_DOC_FLG
        {
            get { return this[P.COM_DOC_FLG]; }
            set { this[P.COM_DOC_FLG] = value; }
        }

        public object COM_SHP_WEIGHT_COEF
        {
            get
            {
                // Falls back to Param.ShpWeightCoef for null or DBNull. The setter stores whatever
                // it is given, including null.
                if (this[P.COM_SHP_WEIGHT_COEF].NullOrDbNull())
                    return Param.ShpWeightCoef;

                return this[P.COM_SHP_WEIGHT_COEF];
            }
            set { this[P.COM_SHP_WEIGHT_COEF] = value; }
        }

        public object COM_SHP_AREA_COEF
        {
            get
            {
                // Same fallback pattern as the weight coefficient, using Param.ShpAreaCoef.
                if (this[P.COM_SHP_AREA_COEF].NullOrDbNull())
                    return Param.ShpAreaCoef;

                return this[P.COM_SHP_AREA_COEF];
            }
            set { this[P.COM_SHP_AREA_COEF] = value; }
        }

        public object COM_MAJO
        {
            get
            {
                // Returns a boxed int 0 when unset, so callers receive an object whose runtime
                // type can differ from the stored column type.
                if (this[P.COM_MAJO].NullOrDbNull())
                    return 0;

                return this[P.COM_MAJO];
            }
            set { this[P.COM_MAJO] = value; }
        }

        public object FAM_ID
        {
            get { return this[P.FAM_ID]; }
            set { this[P.FAM_ID] = value; }
        }

        public object CLI_NAM
        {
            // Guarded with ContainProperty so rows loaded without the client name column read
            // DBNull. The setter silently drops the value in that case.
            get { return this.ContainProperty(P.CLI_NAM) ? this[P.CLI_NAM] : System.DBNull.Value; }
            set { if (this.ContainProperty(P.CLI_NAM)) this[P.CLI_NAM] = value; }
        }

        public object COM_CAT_LIB
        {
            get { return this.ContainProperty("COM_CAT_LIB") ? this["COM_CAT_LIB"] : System.DBNull.Value; } //On fait un "Contain" au cas ou on garderai pas la colonne dans ce row (le "Surcharge" pour la requete)
        }

        public object TRT_NOM
        {
            // Read-only: TRT_NOM is written only by the TRT_ID setter.
            get { return this.ContainProperty("TRT_NOM") ? this["TRT_NOM"] : System.DBNull.Value; }
        }

        public object PNT_NOM
        {
            // Read-only: PNT_NOM is written only by the PNT_ID setter.
            get { return this.ContainProperty("PNT_NOM") ? this["PNT_NOM"] : System.DBNull.Value; }
        }

        public object MAT_NAM
        {
            // Read-only: MAT_NAM is written only by the MAT_ID setter.
            get { return this.ContainProperty("MAT_NAM") ? this["MAT_NAM"] : System.DBNull.Value; }
        }


        #endregion
        /// <summary>
        /// Caches the factory result used when the row has no COM_PRI column. It is filled on first
        /// read and not reset anywhere in this class.
        /// </summary>
        private object _COM_PRI;



        public object COM_PRI
        {
            get
            {
                // In Mef_Order mode the priority comes from COM_PRI, either the column or a
                // factory lookup. In any other mode it comes from COM_LP.
                if (Param.ProdPriorityMode == ProdPriorityMode.Mef_Order)
                {
                    if (this.ContainProperty("COM_PRI"))
                    {

                        // Starts from Param.MefDefaultPriority so a null or DBNull COM_PRI column
                        // still yields a number.
                        int _COM_pri = Param.MefDefaultPriority;

                        if(!this[P.COM_PRI].NullOrDbNull())
                             _COM_pri = (Int32)this[P.COM_PRI];
                        return _COM_pri;


                    }
                    else
                    {

                        if (_COM_PRI == null)
                        {
                            // Looks up by COM_ID, which must convert to an int. A null result is
                            // not cached, so the lookup repeats on each read.
                            _COM_PRI = Project_Factory.GetDrawingsHigherPriority(COM_ID.ToInt32());
                        }

                        return _COM_PRI;
                    }



                }
                else
                {
                    // Outside Mef_Order mode, an empty COM_LP reads as Param.MefDefaultPriority.
                    if (this[P.COM_LP] == System.DBNull.Value || this[P.COM_LP] == null)
                        return Param.MefDefaultPriority;
                    return this[P.COM_LP];
                }


            }
            // The setter always writes COM_LP, whatever the mode. In Mef_Order mode a value
            // assigned here is not what the getter reads back.
            set { this[P.COM_LP] = value; }
        }

        /// <summary>
        /// Part weight is held in this field and not in the row's columns, so it is never saved
        /// with the row and starts at 0 for every new instance.
        /// </summary>
        private double _part_PDS;
        public double PART_PDS
        {
            get
            {
                return _part_PDS;
            }
            set
            {
                _part_PDS = value;
            }
        }





        public double TheoricalWeight
        {
            get
            {
                // A weight of 0 returns 0 directly. Any other weight is rounded to two decimals
                // with midpoint away from zero, for example 1.125 becomes 1.13.
                if (COM_PDS.ToDouble() == 0)
                {
                    return 0;
                }
                else
                {
                    return System.Math.Round(COM_PDS.ToDouble(), 2, MidpointRounding.AwayFromZero);
                }

            }



        }

        public string WeightRatio
        {
            get
            {
                // An empty string stands for "no ratio" and avoids dividing by zero. A weight such
                // as 0.004 rounds to 0 in TheoricalWeight, so it also yields an empty string.
                if (TheoricalWeight == 0 || TheoricalWeight == 0)
                {
                    return string.Empty;
                }
                else
                {
                    // Divides by the unrounded COM_PDS. For example, PART_PDS 45 over COM_PDS 60
                    // gives 75, shown as "75 %". ToString uses the current culture's decimal
                    // separator.
                    return System.Math.Round(100 * PART_PDS / COM_PDS.ToDouble(), 2, MidpointRounding.AwayFromZero).ToString() + " %";
                }

            }



        }






        #region Constructor


        /// <summary>
        /// Wraps an existing DataRow. Its columns decide which optional properties, such as the
        /// name columns, answer with data.
        /// </summary>
        public Project_Base_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        /// <summary>
        /// Builds a row against the table's schema, with no values copied from anywhere.
        /// </summary>
        public Project_Base_Row(DataTable dt)
            : base(dt)
        { }

        /// <summary>
        /// Copies the source row's Original values, so the source must have an original version or
        /// DataRow throws VersionNotFoundException. Values still pending on the source are ignored.
        /// </summary>
        public Project_Base_Row(DataTable dt, Project_Base_Row obj)
            : base(dt)
        {
            // Each assignment runs the property setter. The TRT_ID, MAT_ID and PNT_ID lines
            // therefore also query the factories, fill the name columns and raise change events on
            // the new row.
            COM_ID = obj.DataRow[P.COM_ID, DataRowVersion.Original];
            CPY_ID = obj.DataRow[P.CPY_ID, DataRowVersion.Original];
            CNT_ID = obj.DataRow[P.CNT_ID, DataRowVersion.Original];
            COM_NAM = obj.DataRow[P.COM_NAM, DataRowVersion.Original];
            COM_CRE = obj.DataRow[P.COM_CRE, DataRowVersion.Original];
            COM_DES = obj.DataRow[P.COM_DES, DataRowVersion.Original];
            COM_OBJ = obj.DataRow[P.COM_OBJ, DataRowVersion.Original];
            COM_BOO_PHASE = obj.DataRow[P.COM_BOO_PHASE, DataRowVersion.Original];
            CLI_ID = obj.DataRow[P.CLI_ID, DataRowVersion.Original];
            COM_FIN = obj.DataRow[P.COM_FIN, DataRowVersion.Original];
            TRT_ID = obj.DataRow[P.TRT_ID, DataRowVersion.Original];
            MAT_ID = obj.DataRow[P.MAT_ID, DataRowVersion.Original];
            PNT_ID = obj.DataRow[P.PNT_ID, DataRowVersion.Original];
            COM_RES = obj.DataRow[P.COM_RES, DataRowVersion.Original];
            COM_UNI = obj.DataRow[P.COM_UNI, DataRowVersion.Original];
            COM_CAT = obj.DataRow[P.COM_CAT, DataRowVersion.Original];
            COM_ORI = obj.DataRow[P.COM_ORI, DataRowVersion.Original];
            // Copied straight from the DataRow, so an unset source stays unset here rather than
            // taking the Param default.
            EXC_CLS_ID = obj.DataRow[P.EXC_CLS_ID, DataRowVersion.Original];
            COM_CMT1 = obj.DataRow[P.COM_CMT1, DataRowVersion.Original];
            COM_CMT2 = obj.DataRow[P.COM_CMT2, DataRowVersion.Original];
            COM_CMT3 = obj.DataRow[P.COM_CMT3, DataRowVersion.Original];
            EMP_ID = obj.DataRow[P.EMP_ID, DataRowVersion.Original];
            COM_DOC_FLG = obj.DataRow[P.COM_DOC_FLG, DataRowVersion.Original];
            COM_SHP_WEIGHT_COEF = obj.DataRow[P.COM_SHP_WEIGHT_COEF, DataRowVersion.Original];
            COM_SHP_AREA_COEF = obj.DataRow[P.COM_SHP_AREA_COEF, DataRowVersion.Original];
            COM_MAJO = obj.DataRow[P.COM_MAJO, DataRowVersion.Original];
            FAM_ID = obj.DataRow[P.FAM_ID, DataRowVersion.Original];
            // The source's COM_PRI column lands in this row's COM_LP through the COM_PRI setter.
            // COM_PDS, COM_DLV, COM_ICT, COM_PKG_MAX_WGT, COM_ARCM and the two equivalence columns
            // are not copied.
            COM_PRI = obj.DataRow[P.COM_PRI, DataRowVersion.Original];

        }




        #endregion

        #region Custom Property

        public bool IsAssignedExecutionClassId()
        {
            // True only when the column exists and holds a real value. That separates a stored
            // value from the fallback the EXC_CLS_ID getter returns.
            return ContainProperty(P.EXC_CLS_ID) && !this[P.EXC_CLS_ID].NullOrDbNull();
        }

        public bool IsAssignedShpWeightCoef()
        {
            return ContainProperty(P.COM_SHP_WEIGHT_COEF) && !this[P.COM_SHP_WEIGHT_COEF].NullOrDbNull();
        }

        public bool IsAssignedShpAreaCoef()
        {
            return ContainProperty(P.COM_SHP_AREA_COEF) && !this[P.COM_SHP_AREA_COEF].NullOrDbNull();
        }


        public bool IsAssignedProjectMajoCoef()
        {
            // Unlike COM_MAJO, which reads 0 when empty, this shows whether the row holds its own
            // coefficient.
            return ContainProperty(P.COM_MAJO) && !this[P.COM_MAJO].NullOrDbNull();
        }

        public bool IsAssignedProjectFunctionalFamily()
        {
            return ContainProperty(P.FAM_ID) && !this[P.FAM_ID].NullOrDbNull();
        }


        public bool IsAssignedPreparationDegree()
        {
            // Checks COM_ICT, the column exposed by the COM_ICT property, which has no fallback of
            // its own.
            return ContainProperty(P.COM_ICT) && !this[P.COM_ICT].NullOrDbNull();

        }




        #endregion


        #region Cam3D Provider
        public SOLVEVAN_Cam3DRowManager GetCam3DRowManager()
        {
            // Delegates to GetManager, so both methods return the same result, currently null.
            return GetManager();
        }
        public SOLVEVAN_Cam3DRowManager GetManager()
        {
            // Returns null, so Cam3D callers must handle a row without a manager.
            return null;
        }
        /// <summary>
        /// Empty body: the Cam3D notifications do nothing for this row type.
        /// </summary>
        public void NotifyCam3DPropertyChanged()
        {
        }
        public void NotifyCam3DManagerUpdated()
        {
        }


        #endregion
    }

}
