/*
 * Wraps one plate offcut record so that grids, validation and the 3D nesting layer can use it.
 * Most properties read and write named columns through the base row indexer, while the rotation,
 * the error flags and the cached display profile live in fields of the instance. ToCam3D and
 * ToPlateContour rebuild the stored face geometry, turned by NST_ROT quarter turns, into nesting
 * and contour objects, and SetFromCAM3D writes a nesting remain back into the columns. The
 * read-only, mandatory and error checks all depend first on PLO_TYPE, and a Recalculate row is
 * treated as locked and error-free. GetManager creates the 3D manager on first use and shares it
 * until DisposeManager or RefreshManager replaces it.
 */
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using NormeLin.Base;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using static NormeLin.Plm.Plate_Offcut.PlateOffcut_Type;

namespace NormeLin.Plm.Plate_Offcut
{
    public partial class PlateOffcut_Row : Row, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem, IReadOnlyPropertyObject, IMandatoryPropertyObject, SolveVanDataErrorInfo, System.ComponentModel.IDataErrorInfo
    {
        #region Property

        public object PLO_ID { get { return this["PLO_ID"]; } set { this["PLO_ID"] = value; } }
        public object PLO_NAM { get { return this["PLO_NAM"]; } set { this["PLO_NAM"] = value; } }
        public object PRF_ID { get { return this["PRF_ID"]; } set { this["PRF_ID"] = value; } }
        public object MAT_ID { get { return this["MAT_ID"]; } set { this["MAT_ID"] = value; } }
        public object MAT_COD_ID { get { return this["MAT_COD_ID"]; } set { this["MAT_COD_ID"] = value; } }
        public object TRT_ID { get { return this["TRT_ID"]; } set { this["TRT_ID"] = value; } }
        public object BAR_ID { get { return this["BAR_ID"]; } set { this["BAR_ID"] = value; } }
        public object CPY_ID { get { return this["CPY_ID"]; } set { this["CPY_ID"] = value; } }
        public object PLO_REUSABLE { get { return this["PLO_REUSABLE"]; } set { this["PLO_REUSABLE"] = value; } }
        public object PLO_LEN { get { return this["PLO_LEN"]; } set { this["PLO_LEN"] = value; } }
        public object PLO_WDT { get { return this["PLO_WDT"]; } set { this["PLO_WDT"] = value; } }
        public object PLO_PDS { get { return this["PLO_PDS"]; } set { this["PLO_PDS"] = value; } }
        public object PLO_QTY { get { return this["PLO_QTY"]; } set { this["PLO_QTY"] = value; } }
        public object PLO_USED_QTY { get { return this["PLO_USED_QTY"]; } set { this["PLO_USED_QTY"] = value; } }
        public object PLO_CST { get { return this["PLO_CST"]; } set { this["PLO_CST"] = value; } }
        public object PLO_GEO { get { return this["PLO_GEO"]; } set { this["PLO_GEO"] = value; } }
        public object PLO_FILE_DAT { get { return this["PLO_FILE_DAT"]; } set { this["PLO_FILE_DAT"] = value; } }
        public object PLO_TYPE { get { return this["PLO_TYPE"]; } set { this["PLO_TYPE"] = value; } }

        /// <summary>
        /// Only the assembly can set these display columns, for example through SetOtherValues.
        /// </summary>
        public object MAT_COD_NAM { get { return this["MAT_COD_NAM"]; } internal set { this["MAT_COD_NAM"] = value; } }
        public object PRF_A { get { return this["PRF_A"]; } internal set { this["PRF_A"] = value; } }
        public object BOO_PB { get { return this["BOO_PB"]; } set { this["BOO_PB"] = value; } }
        public object NST_LOC { get { return this["NST_LOC"]; } set { this["NST_LOC"] = value; } }
        public object NST_STR { get { return this["NST_STR"]; } set { this["NST_STR"] = value; } }
        public object TRT_NOM { get { return this["TRT_NOM"]; } set { this["TRT_NOM"] = value; } }
        /// <summary>
        /// These two columns have no setter and can only be read here.
        /// </summary>
        public object NES_BON { get { return this["NES_BON"]; } }
        public object BAR_IDT { get { return this["BAR_IDT"]; } }
        public object MAT_NAM { get { return this["MAT_NAM"]; } internal set { this["MAT_NAM"] = value; } }

        public object MAT_ID_CALC
        {
            // A null or DBNull id reads as int.MaxValue, so any numeric comparison on this
            // property treats a row without a calculated material as larger than every real id.
            get { return this["MAT_ID_CALC"].IsNullOrDbNull() ? int.MaxValue : this["MAT_ID_CALC"]; }
            set
            {
                // A null assignment is stored as DBNull, because the underlying data column can
                // hold DBNull but not a CLR null.
                if (value == null) this["MAT_ID_CALC"] = DBNull.Value;
                else this["MAT_ID_CALC"] = value;
            }
        }

        public object STR_ID { get { return this["STR_ID"]; } set { this["STR_ID"] = value; } }
        public object LOC_ID { get { return this["LOC_ID"]; } set { this["LOC_ID"] = value; } }
        public object STOCK_QTY { get { return this["STOCK_QTY"]; } set { this["STOCK_QTY"] = value; } }
        public object INV_QTY { get { return this["INV_QTY"]; } set { this["INV_QTY"] = value; } }
        public object TRK_NAM { get { return this["TRK_NAM"]; } set { this["TRK_NAM"] = value; } }

        public bool KeepFilesOnDisk { get; set; } = false;

        /// <summary>
        /// Plain in-memory value with no backing column, so it is not part of the row data.
        /// </summary>
        public double AVAILABLE_QTY { get; set; } = 0.0;

        public object PLO_ERR
        {
            get
            {
                // Recalculate rows report no error at all, so their missing files never flag them
                // as invalid.
                if (PLO_TYPE.ToInt32(0) == (int)PlateOffcutType.Recalculate)
                {
                    return DBNull.Value;
                }

                // The file check runs lazily and only while no error has been stored; since the
                // setter turns null into DBNull and both count as unset here, assigning null
                // forces a new check on the next read.
                if (m_Error.IsNullOrDbNull())
                {
                    // The expected file path comes from the offcut name; when no path can be
                    // built, nothing is stored and the unset value is returned unchanged.
                    string dprPath = SolrozoPathHelper.GetDprOffcutFilePath(PLO_NAM.ToStringValue(null));
                    if (!string.IsNullOrWhiteSpace(dprPath))
                    {
                        if (!File.Exists(dprPath))
                        {
                            // The result goes through the setter, so the outcome of the disk check
                            // is cached in m_Error and File.Exists is not called again on later
                            // reads.
                            PLO_ERR = PlateOffcutError.NoDprFile;
                        }
                        else
                        {
                            PLO_ERR = PlateOffcutError.None;
                        }
                    }
                }

                return m_Error;
            }

            set
            {
                if (value == null) m_Error = DBNull.Value;
                else m_Error = value;
            }
        }
        /// <summary>
        /// Starts as null, which the getter reads as "not yet checked".
        /// </summary>
        private object m_Error = null;
        /// <summary>
        /// Kept in a field rather than a column; ToCam3D and ToPlateContour read it as a whole
        /// number of 90 degree turns about the Z axis, with null meaning no turn.
        /// </summary>
        public object NST_ROT { get { return m_Rotation; } set { m_Rotation = value; } }
        private object m_Rotation = null;

        public object SCRAP
        {
            get
            {
                // Any non-zero IS_SCRAP value, not just 1, shows as the translated yes word.
                if (this["IS_SCRAP"].ToInt32(0) != 0)
                {
                    return Traduction.TradWord("WORD_YES");
                }
                else
                {
                    return Traduction.TradWord("WORD_NO");
                }
            }
        }

        public object NES_BON_IDT
        {
            get
            {
                // The column is checked first so that tables loaded without it return null instead
                // of reading a missing column.
                if (ContainProperty("NES_BON_IDT"))
                {
                    return this["NES_BON_IDT"];
                }

                return null;
            }
        }
        #endregion

        #region Helper

        /// <summary>
        /// Cached profile shown in place of PRF_ID when the offcut profile is kept in a unit other
        /// than the default stock unit.
        /// </summary>
        private Profile_Row m_ProfileRow = null;

        public PlateOffcutStatus PlateOffcutStatus
        {
            get
            {
                // Null, DBNull or an unreadable PLO_REUSABLE value maps to PlateOffcutStatus.None.
                return PLO_REUSABLE.ToEnumType<PlateOffcutStatus>(PlateOffcutStatus.None);
            }
            set
            {
                PLO_REUSABLE = (int)value;
            }
        }

        public object PRF_ID_DISPLAY
        {
            get
            {
                int? equalityId = default(int?);

                // The lookup only works when the row belongs to a PlateOffcut_Table that can
                // supply the profile and equality tables; otherwise the raw PRF_ID is returned.
                if (Table is PlateOffcut_Table profileOffcutTable)
                {
                    if (m_ProfileRow == null)
                    {
                        var profileEqualityTable = profileOffcutTable.ProfileEqualityTable;

                        // Without any equality entries no substitute can exist, so the cache stays
                        // empty and PRF_ID is shown.
                        if (profileEqualityTable != null && profileEqualityTable.Count > 0)
                        {
                            if (profileOffcutTable.ProfileTable != null)
                            {
                                Profile_Row offcutProfileRow = profileOffcutTable.ProfileTable.FindPrimaryKey(PRF_ID);

                                if (offcutProfileRow != null)
                                {
                                    // If the offcut profile is already in the default stock unit
                                    // it is cached as it is, and the display id then equals
                                    // PRF_ID.
                                    if (Param.DefaultStockUnit == offcutProfileRow.PRF_UNI.ToEnumType<Unite>())
                                    {
                                        m_ProfileRow = offcutProfileRow;
                                    }
                                    else
                                    {
                                        // Otherwise the equality table is asked for the equivalent
                                        // profile id; for example, if profile 12 is in another
                                        // unit and its equality maps to 40, profile row 40 is
                                        // cached and 40 is displayed.
                                        equalityId = profileOffcutTable.ProfileEqualityTable.FindEquality(PRF_ID.ToInt32(0));

                                        if (equalityId.HasValue)
                                        {
                                            m_ProfileRow = profileOffcutTable.ProfileTable.FindPrimaryKey(equalityId.Value);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // When the default stock unit has changed since the cache was filled, the
                        // cache is dropped; this read still returns PRF_ID and the next read
                        // searches again.
                        if (m_ProfileRow != null && Param.DefaultStockUnit != m_ProfileRow.PRF_UNI.ToEnumType<Unite>())
                        {
                            m_ProfileRow = null;
                        }
                    }
                }

                // Falls back to the stored PRF_ID whenever no substitute profile was found or
                // cached.
                return m_ProfileRow?.PRF_ID ?? PRF_ID;
            }
        }

        public override void SetDefaultValue()
        {
            // New rows start as good, non-typed offcuts with zero sizes and zero quantities; the
            // chained assignment writes the same 0 into all four columns.
            PLO_REUSABLE = (int)PlateOffcutStatus.Good;
            PLO_TYPE = (int)PlateOffcutType.None;
            PLO_LEN = PLO_WDT = PLO_QTY = PLO_USED_QTY = 0;
        }

        /// <summary>
        /// Copies display values supplied by the caller, where an empty name or a thickness of
        /// exactly -1.0 means "leave the current column value as it is".
        /// </summary>
        public void SetOtherValues(string matCodeName, double profileThickness)
        {
            if (!string.IsNullOrEmpty(matCodeName))
            {
                MAT_COD_NAM = matCodeName;
            }

            if (profileThickness != -1.0)
            {
                PRF_A = profileThickness;
            }
        }

        public bool IsWeightNeedRecalc()
        {
            // Returns true as soon as any one of the five weight fields has been updated.
            return IsFieldUpdate("WEIGHT_FIELD_1")
                || IsFieldUpdate("WEIGHT_FIELD_2")
                || IsFieldUpdate("WEIGHT_FIELD_3")
                || IsFieldUpdate("WEIGHT_FIELD_4")
                || IsFieldUpdate("WEIGHT_FIELD_5");
        }

        #endregion

        #region Ctor

        /// <summary>
        /// Wraps an existing data row.
        /// </summary>
        public PlateOffcut_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        /// <summary>
        /// Builds a new row bound to the given table's schema.
        /// </summary>
        public PlateOffcut_Row(DataTable dt)
            : base(dt)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Personnalise l'accès aux propriété de la ligne en fonction du type
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public bool IsReadOnlyProperty(string propertyName)
        {
            // A Recalculate row is locked completely, whatever property is asked about.
            if (PLO_TYPE.ToInt32(0) == (int)PlateOffcutType.Recalculate)
            {
                return true;
            }

            if (propertyName == "TRT_ID")
            {
                // Traitement sur une chute de tole
                // Le traitement sur la barre lié => ReadOnly
                return TRK_NAM != DBNull.Value || BAR_ID != DBNull.Value;
            }
            else if (propertyName == "WEIGHT_PLATE" || propertyName == "WEIGHT_EACH")
            {
                // Le poids de la chute est lié au poids d'une barre => ReadOnly
                return BAR_ID != DBNull.Value;
            }
            else if (propertyName == "PLO_WDT" || propertyName == "PRF_ID" || propertyName == "PRF_ID_DISPLAY")
            {
                // Chute déjà utilisée => ReadOnly
                return PLO_USED_QTY.ToInt32(0) != 0;
            }
            else if (propertyName == "PLO_LEN")
            {
                // *************** Etat des chutes ***************
                return BAR_ID != DBNull.Value || PLO_USED_QTY.ToInt32(0) != 0;
            }
            else if (propertyName == "PLO_QTY" || propertyName == "NST_ROT")
            {
                // These fields can be edited only while the offcut status is Scrap; for any other
                // status they are read-only.
                return !(PLO_REUSABLE.ToInt32(0) == (int)PlateOffcutStatus.Scrap);
            }
            else if (propertyName == "NST_ROT_DISPLAY")
            {
                // *************** Sens des chutes ***************
                return !(PLO_REUSABLE.ToInt32(0) == (int)PlateOffcutStatus.Scrap);
            }

            // Any property not listed above is read-only by default.
            return true;
        }

        /// <summary>
        /// Permet de savoir si un objet est supprissable
        /// </summary>
        /// <returns> </returns>
        public bool CanDeleteObject()
        {
            // Deletion is refused once any quantity has been used, and also when PLO_REUSABLE
            // holds the value 3.
            return PLO_USED_QTY.ToInt32(0) == 0 && PLO_REUSABLE.ToInt32(0) != 3;
        }

        #endregion

        #region IMandatoryPropertyObject

        public bool IsMandatoryField(string columnName)
        {
            if (columnName == "PLO_NAM")
            {
                // The name is required only for offcuts of type None; typed offcuts may stay
                // unnamed.
                if (PLO_TYPE.ToInt32(0) == (int)PlateOffcutType.None)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Get an error message, indicating what is wrong with this object.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.Error
        {
            get
            {
                // The indexer returns null for "All", so the row-level error in practice comes
                // from the PLO_NAM check unless the table is set to ignore missing files.
                string valAll = ((System.ComponentModel.IDataErrorInfo)this)["All"];

                if (valAll == null)
                {
                    var table = Table as PlateOffcut_Table;

                    if (table == null || !table.IgnoreMissingFiles)
                    {
                        valAll = ((System.ComponentModel.IDataErrorInfo)this)["PLO_NAM"];
                    }
                }

                return valAll;
            }
        }

        /// <summary>
        /// Get the error message for the property with this name.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                // Only MAT_COD_ID and PLO_NAM are checked, and only for rows of type None; every
                // other column and type yields null, meaning no error.
                if (columnName == "MAT_COD_ID")
                {
                    if (PLO_TYPE.ToInt32(0) == (int)PlateOffcutType.None)
                    {
                        if (MAT_COD_ID == DBNull.Value)

                            return Traduction.TradWord("needMatCodeQuality");
                    }
                }
                else if (columnName == "PLO_NAM")
                {
                    if (PLO_TYPE.ToInt32(0) == (int)PlateOffcutType.None)
                    {
                        // Reading PLO_ERR may run the file check and cache its result as a side
                        // effect.
                        if (PLO_ERR.ToEnumType<PlateOffcutError>(PlateOffcutError.None) != PlateOffcutError.None)
                        {
                            string sz = null;

                            // PLO_ERR is a flag set, so each flag other than None that is present
                            // adds its translated message on its own line; flags without a
                            // translation key are skipped, and if none has one the result stays
                            // null.
                            foreach (PlateOffcutError posy in Enum.GetValues(typeof(PlateOffcutError)))
                            {
                                if (posy != PlateOffcutError.None)
                                {
                                    if (PLO_ERR.ToEnumType<PlateOffcutError>().HasFlag(posy))
                                    {
                                        string pos = Traduction.GetTradEnumKeyWord(posy);

                                        if (!string.IsNullOrWhiteSpace(pos))
                                        {
                                            sz += Traduction.TradWord(pos) + Environment.NewLine;
                                        }
                                    }
                                }
                            }

                            return sz;
                        }
                    }
                }

                return null;
            }
        }


        /// <summary>
        /// Return whether to allow saving or not when there is an error
        /// </summary>
        public bool AllowSavingIfError
        {
            // Rows with validation errors can never be saved.
            get { return false; }
        }

        #endregion

        #region IManager

        public bool HasError
        {
            get
            {
                // Only modified rows are reported, and only when their material code is missing;
                // added or unchanged rows always return false here.
                return State == DataRowState.Modified ? MAT_COD_ID == DBNull.Value : false;
            }
        }

        #endregion

        #region Cam3DPlateRemain

        /// <summary>
        /// Remplace les valeurs de cet élément par celles d'un remain dans un nesting
        /// Les infos : Id, Cuttings, Save path ne sont pas copier.
        /// </summary>
        /// <param name="remain">PlateNestingRemain source</param>
        public void SetFromCAM3D(PlateNestingRemain remain)
        {
            // The remain's Guid becomes the offcut name, which is also the base of the file name
            // that ToCam3D builds.
            PLO_NAM = remain.Guid;
            // Sizes are copied only when the remain refers to a profile item (id above -1);
            // otherwise the current length and width are kept.
            if (remain.ProfileItemId > -1)
            {
                var profileItem = remain.GetNestingRemainProfileItem();
                PLO_LEN = profileItem.Length;
                PLO_WDT = profileItem.Width;
            }
            PLO_REUSABLE = !remain.IsScrap;

            // Geometry is stored as serialized face bytes, or DBNull when the remain has no face,
            // which ToCam3D and ToPlateContour later read as "no contour".
            if (remain.Face != null)
                PLO_GEO = FaceSerializer.GetBytesFromFace3D(remain.Face);
            else PLO_GEO = DBNull.Value;
        }

        /// <summary>
        /// Convertie en Cam3dPlateRemain
        /// </summary>
        /// <returns></returns>
        public ICam3DItem ToCam3D(params object[] args)
        {
            // Builds a fresh remain from the columns on every call, so changes to it do not flow
            // back to the row unless SetFromCAM3D is called.
            var result = new PlateNestingRemain();

            result.Guid = PLO_NAM.ToString();

            if (!string.IsNullOrEmpty(result.Guid))
            {
                // The file path is set only for a non-empty name: the offcuts folder plus the name
                // with a .dpr extension.
                result.Filename = System.IO.Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(-1), result.Guid + ".dpr");
            }

            object rotationVar = NST_ROT;
            int rotationInt = rotationVar?.ToInt32(0) ?? 0;
            if (rotationInt != 0)
            {
                if (rotationInt != 0)
                {
                    // The rotation count modulo 4 is put into the file name; with rotation 5,
                    // "abc.dpr" becomes "abc._Y1.dpr", because Path.ChangeExtension adds its own
                    // dot before "_Y1.dpr".
                    result.Filename = System.IO.Path.ChangeExtension(result.Filename, $"_Y{((rotationInt) % 4)}" + System.IO.Path.GetExtension(result.Filename));
                }
            }

            // The remain is not linked to any cutting nesting, and -1 marks that.
            result.CuttingNestingId = -1;
            result.Width = PLO_WDT.ToDouble(0.0);
            result.Type = NestingRemainType.Mesures;
            // Only a PLO_REUSABLE value of 0 counts as scrap here.
            result.IsScrap = PLO_REUSABLE.ToInt32(0) == 0;
            result.Length = PLO_LEN.ToDouble(0.0);
            if (!CompareFunctions.NullOrDbNull(PLO_GEO))
            {
                result.Face = FaceSerializer.GetFace3DFromBytes((byte[])PLO_GEO);

                // The face is turned by the full rotation count times 90 degrees, for example 2
                // gives 180 degrees, while the file name uses only the count modulo 4.
                if (rotationInt != 0)
                {
                    var rot = new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(rotationInt * 90));
                    result.Face.TransformBy(rot);
                }
            }
            else
            {
                result.Face = null;
            }

            return result;
        }
        #endregion

        #region SOLVEVAN_Cam3DRowItem

        /// <summary>
        /// Exposes the same shared manager that GetManager creates.
        /// </summary>
        public SOLVEVAN_Cam3DRowManager GetCam3DRowManager()
        {
            return GetManager();
        }

        #endregion
        /// <summary>
        /// Explicit interface member that hands the row's table to the 3D row item interface.
        /// </summary>
        SOLVEVAN_Table SOLVEVAN_Cam3DRowItem.Table => this.Table;

        public void NotifyCam3DManagerUpdated()
        {
        }

        public void NotifyCam3DPropertyChanged()
        {
        }

        /// <summary>
        /// The manager is created once and reused, but OnMetaDataLoaded is raised on every call,
        /// including calls made only to read Graphics.
        /// </summary>
        public Cam3DNestingRemainRowManager GetManager()
        {
            if (manager == null)
            {
                manager = new Cam3DNestingRemainRowManager(this);
            }

            // Raising the default metadata status here keeps row metadata marked as loaded each
            // time the manager is requested.
            this.OnMetaDataLoaded(NormeLin.MetaData.MetaDataRowStatus.Default);

            return manager;
        }
        protected Cam3DNestingRemainRowManager manager;

        /// <summary>
        /// Obtient la representation graphique de la chute de tôle
        /// </summary>
        public Jalvavel.Graphics.NestingRemainObject Graphics => GetManager().Graphics as Jalvavel.Graphics.NestingRemainObject;

        /// <summary>
        /// Rebuilds the manager only when one already exists, so a row that never showed 3D data
        /// stays without one.
        /// </summary>
        public void RefreshManager()
        {
            if (manager != null)
            {
                // The old manager is disposed first so its resources are released before the
                // replacement is built.
                DisposeManager();
                manager = new Cam3DNestingRemainRowManager(this);
            }
        }

        /// <summary>
        /// Permet de nettoyer les objets en mémoire
        /// </summary>
        public void DisposeManager()
        {
            // Resets the field to null so the next GetManager call builds a new manager instead of
            // returning the disposed one.
            if (manager != null)
            {
                manager.Dispose();
                manager = null;
            }
        }
        public Cam3DItemType Type => Cam3DItemType.NestingRemain;

        public Row Row => this;

        /// <summary>
        /// Null when the owning table does not implement the 3D table item interface.
        /// </summary>
        public SOLVEVAN_Cam3DTableItem ItemTable => Table as SOLVEVAN_Cam3DTableItem;



        #region Contour
        /// <summary>
        /// Convertit la chute de tôle en PlateResult afin d'afficher le contour avec la connections Eyeshot
        /// </summary>
        /// <returns></returns>
        public PlateResult ToPlateContour()
        {
            // Without stored geometry there is nothing to draw, so the method returns null instead
            // of an empty result.
            if (!CompareFunctions.NullOrDbNull(PLO_GEO))
            {
                var pltResult = new PlateResult();
                pltResult.Contours = new List<PlateContour>();
                // The face is rebuilt from the bytes on every call and PLO_GEO is never
                // reassigned, so the stored geometry stays unrotated and each call applies the
                // rotation again.
                var face3D = FaceSerializer.GetFace3DFromBytes((byte[])PLO_GEO);

                object rotationVar = NST_ROT;
                int rotationInt = rotationVar?.ToInt32(0) ?? 0;
                if (rotationInt != 0)
                {
                    var rot = new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(rotationInt * 90));
                    face3D.TransformBy(rot);
                }

                var ctr = new PlateContour();
                ctr.Type = PartContourType.Outline;
                // The outer boundary is added first, so it is always the first entry in Contours.
                ctr.Path = face3D.Outline;
                pltResult.Contours.Add(ctr);

                // Each inner loop (hole) of the face is added as a further contour after the outer
                // boundary.
                foreach (var inlines in face3D.Inlines)
                {
                    ctr = new PlateContour();
                    ctr.Type = PartContourType.Outline;
                    ctr.Path = inlines;
                    pltResult.Contours.Add(ctr);
                }
                return pltResult;
            }
            return null;
        }
        #endregion

        #region Weight

        public void UpdateWeight(double materialDensity, double thickness)
        {
            // Weight can only be derived from stored geometry, so a null PLO_GEO is rejected
            // before the face is read.
            if (PLO_GEO == null) throw new ArgumentNullException("PLO_GEO");
            // Weight is computed from the real face area, holes and irregular edges included, not
            // from length times width.
            var area = EyeshotHelper.GetArea(FaceSerializer.GetFace3DFromBytes(PLO_GEO as byte[]));
            PLO_PDS = PlateNestingHelper.GetPlateWeight(materialDensity, thickness, area);
        }

        public void UpdateBarWeight(double materialDensity, double thickness)
        {
            if (PLO_GEO == null) throw new ArgumentNullException("PLO_GEO");
            // Uses the same area and weight rule as UpdateWeight, so both methods give the same
            // PLO_PDS for the same inputs.
            var area = EyeshotHelper.GetArea(FaceSerializer.GetFace3DFromBytes(PLO_GEO as byte[]));

            PLO_PDS = PlateNestingHelper.GetPlateWeight(materialDensity, thickness, area);
        }

        public void UpdateWeight()
        {
            // Density and thickness come from the MAT_MAS and PRF_A columns, which exist only when
            // the table was loaded with them; a DBNull value in either column is read as 0, giving
            // a weight based on 0.
            if (!ContainProperty("MAT_MAS")) throw new ArgumentNullException("MAT_MAS");
            if (!ContainProperty("PRF_A")) throw new ArgumentNullException("PRF_A");
            UpdateWeight(this["MAT_MAS"].ToDouble(0), this["PRF_A"].ToDouble(0));
        }

        #endregion
    }

}
