/*
 * Wraps one product data row so its columns can be read and written as named properties. It builds
 * a suggested product code from a configured format string and keeps the unit and unit-category
 * columns in step with each other. Setters for the five spec columns and the treatment key raise a
 * change notification carrying the newly computed suggested code. The format parser reads spec
 * columns and resolves the treatment name, either from the owning table's treatment table or with
 * a database query. The row also computes a weight from the dimension mode and renders a
 * translated multi-line summary.
 */
using System;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums;

namespace NormeLin.Base.Product
{
    /// <summary>
    /// Catalog product row; Kind is fixed to Catalog, and the IProductKey members are computed from
    /// the row's columns.
    /// </summary>
    [DebuggerDisplay("PRD_ID={this.PRD_ID}, PRD_NAME={this.PRD_NAME}, PRD_CODE={this.PRD_CODE}, PRD_NRM={this.PRD_NRM}, FFAM_ID={this.FFAM_ID}")]
    public class Product_Row : Row, IProductKey
    {
        #region Colonne add

        /// <summary>
        /// Représente la colonne PRD_ID
        /// </summary>
        public object PRD_ID => this["PRD_ID"];

        /// <summary>
        /// Représente la colonne CODE,ne peut pas être nulle
        /// </summary>
        public object PRD_CODE
        {
            get { return this["PRD_CODE"]; }

            set { this["PRD_CODE"] = value; }
        }

        /// <summary>
        /// Représente la colonne PRD_NAME,ne peut pas être nulle
        /// </summary>
        public object PRD_NAME
        {
            get { return this["PRD_NAME"]; }

            set { this["PRD_NAME"] = value; }
        }

        /// <summary>
        /// Représente la colonne PRD_CLA
        /// </summary>
        public object PRD_CLA
        {
            get { return this["PRD_CLA"]; }

            set { this["PRD_CLA"] = value; }
        }

        /// <summary>
        /// Représente la colonne PRD_NRM
        /// </summary>
        public object PRD_NRM
        {
            get { return this["PRD_NRM"]; }

            set { this["PRD_NRM"] = value; }
        }

        /// <summary>
        /// Représente la colonne PRD_SPEC1
        /// </summary>
        public object PRD_SPEC1
        {
            get { return this["PRD_SPEC1"]; }

            set
            {
                // Values are compared as text, so a change that keeps the same string form (for
                // example 1 versus "1") is neither written nor notified. The value must be
                // non-null because ToString is called on it, so use DBNull.Value to clear the
                // column.
                if (this["PRD_SPEC1"].ToString() != value.ToString())
                {
                    this["PRD_SPEC1"] = value;
                    // SuggestedCode is read after the column is written, so the notification
                    // carries the code rebuilt from the new spec value.
                    NotifyDataColumnChanged("M01PRD_SPEC1", SuggestedCode);
                }
            }
        }

        /// <summary>
        /// Représente la colonne PRD_SPEC2
        /// </summary>
        public object PRD_SPEC2
        {
            get { return this["PRD_SPEC2"]; }

            set
            {
                if (this["PRD_SPEC2"].ToString() != value.ToString())
                {
                    this["PRD_SPEC2"] = value;
                    NotifyDataColumnChanged("M02PRD_SPEC1", SuggestedCode);
                }
            }
        }

        /// <summary>
        /// Représente la colonne PRD_SPEC3
        /// </summary>
        public object PRD_SPEC3
        {
            get { return this["PRD_SPEC3"]; }

            set
            {
                if (this["PRD_SPEC3"].ToString() != value.ToString())
                {
                    this["PRD_SPEC3"] = value;
                    NotifyDataColumnChanged("M03PRD_SPEC1", SuggestedCode);
                }
            }
        }

        /// <summary>
        /// Représente la colonne PRD_SPEC4
        /// </summary>
        public object PRD_SPEC4
        {
            get { return this["PRD_SPEC4"]; }

            set
            {
                if (this["PRD_SPEC4"].ToString() != value.ToString())
                {
                    this["PRD_SPEC4"] = value;
                    NotifyDataColumnChanged("M04PRD_SPEC1", SuggestedCode);
                }
            }
        }

        /// <summary>
        /// Représente la colonne PRD_SPEC5
        /// </summary>
        public object PRD_SPEC5
        {
            get { return this["PRD_SPEC5"]; }

            set
            {
                if (this["PRD_SPEC5"].ToString() != value.ToString())
                {
                    this["PRD_SPEC5"] = value;
                    NotifyDataColumnChanged("M05PRD_SPEC1", SuggestedCode);
                }
            }
        }

        /// <summary>
        /// Représente la colonne FK UNI_CAT
        /// </summary>
        public object UNI_CAT
        {
            get { return this["UNI_CAT"]; }

            set
            {
                int UnitId = 0;
                // UnitCompatWCat checks the new category against the current unit; when it returns
                // false, UNI_ID is overwritten with the unit it supplies. The raw column is
                // written rather than the UNI_ID property, so that property's category sync is not
                // called back into.
                if (!Product_Factory.UnitCompatWCat(value.ToString(), UNI_ID.ToInt32(0), ref UnitId))
                    this["UNI_ID"] = UnitId;
                this["UNI_CAT"] = value;
            }
        }

        /// <summary>
        /// Représente la colonne FK UNI_ID
        /// </summary>
        public object UNI_ID
        {
            get { return this["UNI_ID"]; }

            set
            {
                // The category is derived from the unit via CatOfUnit, with 0 used when the value
                // cannot be converted. The raw UNI_CAT column is written, not the property, which
                // avoids the reverse compatibility check in the UNI_CAT setter.
                string sCategory = Product_Factory.CatOfUnit(value.ToInt32(0));
                if (UNI_CAT.ToString().Trim() != sCategory.Trim())
                    this["UNI_CAT"] = sCategory.Trim();
                this["UNI_ID"] = value;
            }
        }

        /// <summary>
        /// Représente la colonne PRD_STATUS,withDefaultValue=0
        /// </summary>
        public object PRD_STATUS
        {
            get { return this["PRD_STATUS"]; }
            set { this["PRD_STATUS"] = value; }
        }

        /// <summary>
        /// Integer view of PRD_STATUS; values that do not convert are read as 0.
        /// </summary>
        public int PRD_STATUS_Int
        {
            get { return this["PRD_STATUS"].ToInt32(0); }
            set { this["PRD_STATUS"] = value; }
        }

        /// <summary>
        /// Représente la colonne PRD_UNI_WEIGHT
        /// </summary>
        public object PRD_UNI_WEIGHT
        {
            get { return this["PRD_UNI_WEIGHT"]; }
            set { this["PRD_UNI_WEIGHT"] = value; }
        }

        /// <summary>
        /// Représente la colonne Formula FK TRT_ID
        /// </summary>
        public object TRT_ID
        {
            get { return this["TRT_ID"]; }
            set
            {
                // Both sides go through ToInt32 with 0 as fallback, so values that convert to the
                // same integer count as unchanged, and no write or notification happens.
                if (this["TRT_ID"].ToInt32(0) != value.ToInt32(0))
                {
                    this["TRT_ID"] = value;
                    NotifyDataColumnChanged("M_CodeRaf", SuggestedCode);
                }
            }
        }

        #endregion Colonne add

        #region jointure

        /// <summary>
        /// Représente la colonne FK FFAM_ID
        /// </summary>
        public object FFAM_ID
        {
            get { return this["FFAM_ID"]; }
            set { this["FFAM_ID"] = value; }
        }

        /// <summary>
        /// Représente la colonne CFG_MAJO Function family
        /// </summary>
        public object PRD_MAJO
        {
            get { return this["PRD_MAJO"]; }
            set { this["PRD_MAJO"] = value; }
        }

        /// <summary>
        /// Représente la colonne PRF_NAM
        /// </summary>
        public object PRF_NAM
        {
            get { return this["PRF_NAM"]; }
            set { this["PRF_NAM"] = value; }
        }

        /// <summary>
        /// Représente la colonne PRF_PDS
        /// </summary>
        public object PRF_PDS
        {
            get { return this["PRF_PDS"]; }
            set { this["PRF_PDS"] = value; }
        }

        /// <summary>
        /// Représente la colonne PRF_CAT
        /// </summary>
        public object PRF_CAT
        {
            get { return this["PRF_CAT"]; }
            set { this["PRF_CAT"] = value; }
        }

        /// <summary>
        /// Représente la colonne TRT_NOM
        /// </summary>
        public object TRT_NOM
        {
            get { return this["TRT_NOM"]; }
            set { this["TRT_NOM"] = value; }
        }

        /// <summary>
        /// Représente la colonne MAT_NAM
        /// </summary>
        public object MAT_NAM
        {
            get { return this["MAT_NAM"]; }
            set { this["MAT_NAM"] = value; }
        }

        /// <summary>
        /// Représente la colonne MAT_DES
        /// </summary>
        public object MAT_DES => this["MAT_DES"];

        /// <summary>
        /// Représente la colonne FAM_NAM
        /// </summary>
        public object FAM_NAME
        {
            get { return this["FAM_NAME"]; }
            set { this["FAM_NAME"] = value; }
        }

        /// <summary>
        /// Représente la colonne FAM_DIM_COUNT
        /// </summary>
        public object FAM_DIM_COUNT
        {
            get { return this["FAM_DIM_COUNT"]; }
            set { this["FAM_DIM_COUNT"] = value; }
        }

        /// <summary>
        /// Représente la colonne FAM_MAJO
        /// </summary>
        public object FAM_MAJO
        {
            get { return this["FAM_MAJO"]; }
            set { this["FAM_MAJO"] = value; }
        }

        #region IProductKey Membres

        /// <summary>
        /// Constant Catalog; TableValueToString relies on it to expose the spec columns.
        /// </summary>
        public ProductKind Kind
        {
            get { return ProductKind.Catalog; }
        }

        /// <summary>
        /// SuggestedCode and SuggestedName return the same string built from the format, computed
        /// fresh on every read.
        /// </summary>
        public string SuggestedCode
        {
            get { return GetSuggestedCodeOrName(); }
        }

        public string SuggestedName
        {
            get { return GetSuggestedCodeOrName(); }
        }

        /// <summary>
        /// Functional family key as an integer, 0 when FFAM_ID does not convert.
        /// </summary>
        public int FuncFamId
        {
            get { return FFAM_ID.ToInt32(0); }
        }

        public string Class
        {
            get { return PRD_CLA.ToStringValue(); }
        }
        public string Code
        {
            get { return PRD_CODE.ToStringValue(); }
        }
        public string Name
        {
            get { return PRD_NAME.ToStringValue(); }
        }
        public string Norm
        {
            get { return PRD_NRM.ToStringValue(); }
        }
        public int TreatmentId => TRT_ID.ToInt32(0);


        #endregion

        #endregion jointure

        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe Product_Row
        /// </summary>
        /// <param name="dtRow"></param>
        public Product_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe Product_Row
        /// </summary>
        /// <param name="dt"></param>
        public Product_Row(DataTable dt)
            : base(dt)
        {
        }

        #endregion Constructeur

        #region Méthodes Public

        /// <summary>
        /// Order matters: UNI_CAT goes through its setter first, then UNI_ID's setter re-derives
        /// the category from UnitBase.None, so the category that remains is whatever CatOfUnit
        /// returns for that unit.
        /// </summary>
        public override void SetDefaultValue()
        {
            PRD_CODE = string.Empty;

            PRD_STATUS = 0;
            UNI_CAT = "K";
            UNI_ID = UnitBase.None;
            FFAM_ID = 0;
        }

        private string GetSuggestedCodeOrName()
        {
            int length = 0;
            // Because Kind returns Catalog here, the catalog code format is the one parsed; the
            // consumed-length output is not used.
            if (Kind == ProductKind.Profile)
                return SuggestedCodeTypeString(ValvoNia.Base.Param.ProductProgarlaVelFormat, out length);
            else
                return SuggestedCodeTypeString(ValvoNia.Base.Param.ProductCatalogCodeFormat, out length);
        }

        /// <summary>
        /// Template interpreter. Ordinary characters are copied, '$' followed by a character
        /// inserts the value TableValueToString returns for it, and '[' opens a group that is
        /// parsed recursively. A group is dropped entirely when its first looked-up value is empty.
        /// Example: "AB[-$1]" with PRD_SPEC1 "X" yields "AB-X"; with PRD_SPEC1 empty the group
        /// yields "" and the result is "AB".
        /// </summary>
        private string SuggestedCodeTypeString(string format, out int length)
        {
            var result = string.Empty;
            // Set once any '$' lookup in this call has produced text; later empty lookups are then
            // skipped instead of cancelling the group. For "[$1$2]", SPEC1 "X" with SPEC2 empty
            // gives "X", but SPEC1 empty gives "" whatever SPEC2 holds.
            var isdedo = false;
            var pos = 0;
            var nl = format.Length;
            // Counts every format character this call consumed, including its closing ']', so the
            // caller can advance past the group. In the "AB[-$1]" example the inner call reports
            // 4.
            length = 0;
            while (pos < nl)
            {
                if (format[pos] == '[')
                {
                    length++;
                    pos++;
                    // The recursive call starts just after '['. Its consumed count is added to
                    // both pos and length, so this level resumes after the group's ']'.
                    result += SuggestedCodeTypeString(format.Substring(pos), out var including);
                    pos += including;
                    length += including;
                }
                else if (format[pos] == '$')
                {
                    pos++;
                    length++;
                    if (pos < nl)
                    {
                        // Lookup character after '$'. A '$' at the very end of the format adds
                        // nothing and ends the loop.
                        var str = TableValueToString(format[pos]);
                        if (!str.Equals(string.Empty))
                        {
                            result += str;
                            length++;
                            pos++;
                            isdedo = true;
                            continue;
                        }
                        if (!isdedo)
                        {
                            //no more valid element to fond suggested string
                            var over = 0;
                            pos++;
                            length++;
                            // Skips to the ']' that closes this group, with 'over' tracking nested
                            // brackets so an inner ']' does not end the skip. The group's literal
                            // text collected so far is discarded.
                            while (pos < nl)
                            {
                                if (format[pos] == '[')
                                    over++;
                                else if (format[pos] == ']')
                                {
                                    if (over > 0)
                                    {
                                        over--;
                                        pos++;
                                        length++;
                                        continue;
                                    }
                                    length++;
                                    return string.Empty;
                                }
                                pos++;
                                length++;
                            }
                            // If no ']' found in suggested Code Format
                            return string.Empty;
                        }
                        //jump the 'or' if a previous value was found
                        pos++;
                        length++;
                    }
                }
                else
                {
                    // A ']' ends the current group and returns its text. At top level it also
                    // stops parsing, and any characters after it are ignored.
                    if (format[pos] == ']')
                    {
                        length++;
                        return result;
                    }
                    result += format[pos];
                    pos++;
                    length++;
                }
            }

            return result;
        }

        /// <summary>
        /// Gives the text for a format code; an empty result means "no value" to the parser, which
        /// can drop the enclosing group.
        /// </summary>
        private string TableValueToString(char value)
        {
            switch (value)
            {
                case '1':
                    // Codes '1' to '5' read the spec columns trimmed; DBNull renders as "", so an
                    // unset spec counts as having no value.
                    return Kind == ProductKind.Catalog ? PRD_SPEC1.ToString().Trim() : string.Empty;
                case '2':
                    return Kind == ProductKind.Catalog ? PRD_SPEC2.ToString().Trim() : string.Empty;
                case '3':
                    return Kind == ProductKind.Catalog ? PRD_SPEC3.ToString().Trim() : string.Empty;
                case '4':
                    return Kind == ProductKind.Catalog ? PRD_SPEC4.ToString().Trim() : string.Empty;
                case '5':
                    return Kind == ProductKind.Catalog ? PRD_SPEC5.ToString().Trim() : string.Empty;
                case 'T':
                    // 'T' resolves the treatment name. A loaded treatment table on the owning
                    // table is searched first, and a missing key there gives "" without querying
                    // the database. The cast assumes the owning table is a Product_Table.
                    if (TRT_ID != DBNull.Value)
                    {
                        if (Table != null && ((Product_Table)Table).TreatmentTable != null)
                        {
                            var fRow = ((Product_Table)Table).TreatmentTable.FindPrimaryKey(TRT_ID);
                            if (fRow != null)
                                return fRow.TRT_NOM.ToString().Trim();
                            return string.Empty;

                        }
                        // Without a loaded treatment table, the name is fetched with a scalar
                        // query keyed on the integer treatment id.
                        var trReader = ConnexionManager.PlmMain.GetCommand(Properties.Resources.QFindFormulaNameByKey);
                        ConnexionManager.PlmMain.AddParameter(trReader, "pKey", DbType.Int32, TRT_ID.ToInt32(0));
                        var result = trReader.ExecuteScalar();
                        // A null result (no row) gives ""; a DBNull result also gives "", since
                        // its ToString is empty.
                        if (result != null)
                            return result.ToString().Trim();
                        return string.Empty;
                    }
                    return string.Empty;

                case 'P':
                    return string.Empty;

                case 'N':
                    return string.Empty;

                case 'M':
                    return string.Empty;

                // Any other code, including 'P', 'N' and 'M', has no value and so cancels a group
                // it starts.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Weight from the unit weight scaled by the given dimensions. The optional dimensions
        /// default to 0, so in Width or Length mode a call without them returns 0.
        /// </summary>
        public double CalculPoidsProduct(double length = 0d, double width = 0d)
        {
            // The dimension count stored for this product is converted to a management mode, with
            // Unity used when it cannot be converted.
            var mod = Product_Factory.GetDimCount(PRD_ID.ToInt32(0)).ToEnumType(ManagementMode.Unity);
            switch (mod)
            {
                case ManagementMode.Width:
                    // Area-based: for example 1000 × 2000 × 5 / 1000000 = 10.
                    return length * width * PRD_UNI_WEIGHT.ToDouble(0) / 1000000;
                case ManagementMode.Length:
                    // Length-based: for example 2500 × 4 / 1000 = 10; in any other mode the unit
                    // weight is returned unchanged.
                    return length * PRD_UNI_WEIGHT.ToDouble(0) / 1000;
                default:
                    return PRD_UNI_WEIGHT.ToDouble(0);
            }
        }


        public override String ToString()
        {
            // Four lines: code and name, property name with category, material, and treatment. The
            // labels are translated, and fallback texts are passed to ToStringValue for material
            // and treatment.
            var hdsmsg = string.Format("Code : {0} - Designation : {1}", PRD_CODE.ToString(), PRD_NAME.ToString()) +
                         Environment.NewLine;
            hdsmsg += string.Format("Prop : {0} -> {1} ({2})", PRF_NAM.ToString(), PRF_CAT.ToString(),
                Traduction.TradWord("(Category)")) + Environment.NewLine;
            hdsmsg += Traduction.TradWord("Material") + " : " + MAT_NAM.ToStringValue("Material not define") +
                      Environment.NewLine;
            hdsmsg += Traduction.TradWord("Treatment") + " : " + TRT_NOM.ToStringValue("Any treatment") +
                      Environment.NewLine;
            return hdsmsg;
        }
        #endregion
    }
}
