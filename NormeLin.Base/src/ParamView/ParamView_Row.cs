/*
 * Wraps one parameter record (Param_Row) for display and editing. Its columns are exposed as
 * trimmed strings, plus a typed Val chosen by the type code. Each instance builds a tree by
 * recursively creating child rows for every table row whose PRM_RAT_NAM matches its PRM_NAM within
 * the same PRM_CAT. Each child listens to its parent's PropertyChanged and recomputes Enabled from
 * the parent's Enabled and Val against its own PRM_RAT_VAL list, raising "Enabled" when it flips
 * so the change cascades down. Rows of type "X" hold a DataTable built from an XML schema and
 * written back into PRM_X whenever a row changes or is deleted.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;

using ValvoNia.Base.Tools;
using ValvoNia.Base.Collections;
using ValvoNia.Base;

using NormeLin.Base.Param;

namespace NormeLin.Base.ParamView
{
    /// <summary>
    /// Represents a DataRow in ParamView_Table.
    /// </summary>
    public class ParamView_Row: INotifyPropertyChanged, SOLVEVAN_PropertyRow<ParamView_Row>
    {
        /// <summary>
        /// Owning table; supplies the enum lookup table and the DataView scanned to find child rows
        /// during construction.
        /// </summary>
        private ParamView_Table paramView_Table;

        /*-------------------------------------------------------------------------*/

        private SortableBindingList<ParamView_Row> subParameter = new SortableBindingList<ParamView_Row>();

        /// <summary>
        /// Parametres filles.
        /// </summary> 
        public SortableBindingList<ParamView_Row> SubParameter
        {
            get
            {
                // Filled only in the constructor, in the order of the table's DataView; each child
                // already holds this row as its parent and listens to it.
                return subParameter;
            }
        }

        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Parametre pere.
        /// </summary> 
        private ParamView_Row paramViewRowPere;

        /*-------------------------------------------------------------------------*/

        private Param_Row paramRow;

        /*-------------------------------------------------------------------------*/

        private ParamEnum paramEnum;

        /// <summary>
        /// Collection Libéllé/Valeur de l'enum.
        /// </summary>
        public ParamEnum ParamEnum
        {
            get
            {
                // Null unless the record has a non-null ENUM_ID; otherwise holds that enum's items
                // in the order the filtered DataView returns them.
                return paramEnum;
            }
        }

        /*-------------------------------------------------------------------------*/

        private bool enabled = true;
        
        /// <summary>
        /// Activé=True ou désactivé=False.
        /// </summary>
        public bool Enabled
        {
            get
            {
                // Starts true and changes only through SubParam_EnabledEvaluate; there is no
                // setter, so callers cannot force it.
                return enabled;
            }
        }

        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Ordre d'appartition.
        /// </summary>
        public int Ord
        {
            get
            {
                // Convert.ToInt32 on the raw column accepts numeric or numeric-text values, and a
                // double such as 2.5 rounds to even, giving 2.
                return (System.Convert.ToInt32(paramRow.PRM_ORD));
            }
        }
        
        /*-------------------------------------------------------------------------*/
   
        /// <summary>
        /// Clef unique mais pas l'identifiant.
        /// </summary>
        public string Nam
        {
            get
            {
                // Trim removes padding from fixed-width text; this trimmed value is used for the
                // literal name checks below and the "AngleFlanc" propagation, while the child
                // lookup in the constructor compares the untrimmed columns.
                return (paramRow.PRM_NAM.ToString().Trim());
            }
        }

        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Libeller.
        /// </summary>
        public string Des
        {
            get
            {
                return (paramRow.PRM_DES.ToString().Trim());
            }
         }
     
        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Libeller réduit.
        /// </summary>
        public string Cmt
        {
            get
            {
                return (paramRow.PRM_CMT.ToString().Trim());
            }
        }

        /*-------------------------------------------------------------------------*/

        public string Cat
        {
            get
            {
                return (paramRow.PRM_CAT.ToString().Trim());
            }
        }

        /*-------------------------------------------------------------------------*/
        
        /// <summary>
        /// Peut-être 0 pour un scalaire ou 1 pour un vecteur de scalaires.
        /// </summary>
        public object Dim
        {
            get
            {
                // Returned raw, so a missing value comes back as DBNull rather than null.
                return (paramRow.PRM_DIM);
            }
        }

        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Type:booléen='B', numérique_entier='I', numérique_double'F', text_court='C', text_long='L'
        ///      Enumeration='E':PRM_N<->ENUM_ITEM_ORD
        ///      Calculatrice='G', vecteur 'V'.
        /// </summary>
        public string Typ
        {
            get
            {
                // Val upper-cases this code before switching, so "f" and "F" behave the same.
                return (paramRow.PRM_TYP.ToString().Trim());
            }
        }

        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Rend suivant le type de la valeur du paramètre la valeur lue.
        /// </summary>
        public object Val
        {
            get
            {
                // Each branch returns only when its column is neither DBNull nor null; anything
                // else, including the E, G and H codes and unlisted codes, falls through to
                // DBNull.Value at the end. Example: type "I" with PRM_N 3.5 returns 4, since
                // Convert rounds half to even, and type "B" with PRM_N 1 returns the string "1".
                switch (Typ.ToUpper())
                {
                    case "F":
                        if (paramRow.PRM_N != System.DBNull.Value)
                        {
                            if (paramRow.PRM_N != null)
                            {
                                return (System.Convert.ToDouble(paramRow.PRM_N));
                            }
                        }
                        break;
                    case "I":
                        if (paramRow.PRM_N != System.DBNull.Value)
                        {
                            if (paramRow.PRM_N != null)
                            {
                                return (System.Convert.ToInt32(paramRow.PRM_N));
                            }
                        }
                        break;
                    case "B":
                        if (paramRow.PRM_N != System.DBNull.Value)
                        {
                            if (paramRow.PRM_N != null)
                            {
                                // Booleans are kept numeric in PRM_N but returned as text such as
                                // "0" or "1", the form a child compares with its PRM_RAT_VAL
                                // entries.
                                return (System.Convert.ToInt32(paramRow.PRM_N).ToString());
                            }
                        }
                        break;
                    case "C":
                        if (paramRow.PRM_C != System.DBNull.Value)
                        {
                            if (paramRow.PRM_C != null)
                            {
                                return (paramRow.PRM_C.ToString().Trim());
                            }
                        }
                        break;
                    case "D":
                        if (paramRow.PRM_D != System.DBNull.Value)
                        {
                            if (paramRow.PRM_D != null)
                            {
                                // Dates come back as trimmed text, not DateTime; the format is
                                // whatever ToString of the stored column value produces.
                                return (paramRow.PRM_D.ToString().Trim());
                            }
                        }
                        break;
                    case "E":
                        break;
                    case "G":
                        break;
                    case "H":
                        break;
                    case "M":
                        if (paramRow.PRM_C != System.DBNull.Value)
                        {
                            if (paramRow.PRM_C != null)
                            {
                                return (paramRow.PRM_C.ToString().Trim());
                            }
                        }
                        break;
                    case "S":
                        if (paramRow.PRM_C != System.DBNull.Value)
                        {
                            if (paramRow.PRM_C != null)
                            {
                                // Unlike C, M and P, the S type is returned untrimmed, so leading
                                // and trailing spaces survive.
                                return (paramRow.PRM_C.ToString());
                            }
                        }
                        break;
                    case "P":
                        if (paramRow.PRM_C != System.DBNull.Value)
                        {
                            if (paramRow.PRM_C != null)
                            {
                                return (paramRow.PRM_C.ToString().Trim());
                            }
                        }
                        break;
                    case "X":
                        // Returns the live DataTable built in the constructor; edits to its rows
                        // are written back to PRM_X by the RowChanged and RowDeleted handlers.
                        return (paramDataTable);
                    default:
                        break;
                }

                return System.DBNull.Value;
            }

            set
            {
                // Mirrors the getter: DBNull clears the target column, null leaves it unchanged,
                // and any other value is converted and stored. Types E, G, H, X and unlisted codes
                // store nothing, yet "Val" is still raised below.
                switch (Typ.ToUpper())
                {
                    case "F":
                        if (value != System.DBNull.Value)
                        {
                            if(value!=null)
                            {
                                paramRow.PRM_N = System.Convert.ToDouble((object)value);
                            }
                        }
                        else
                        {
                            paramRow.PRM_N = System.DBNull.Value;
                        }
                        break;
                    case "I":
                        if (value != System.DBNull.Value)
                        {
                            if (value != null)
                            {
                                // Convert.ToInt32 rounds, so assigning 7.5 stores 8, and a
                                // non-numeric string throws FormatException before anything is
                                // stored or raised.
                                paramRow.PRM_N = System.Convert.ToInt32((object)value);
                            }
                        }
                        else
                        {
                            paramRow.PRM_N = System.DBNull.Value;
                        }
                        break;
                    case "B":
                        if (value != System.DBNull.Value)
                        {
                            if (value != null)
                            {
                                // Stores the trimmed text of the value in the numeric column, e.g.
                                // " 1 " becomes "1".
                                paramRow.PRM_N = value.ToString().Trim();
                            }
                        }
                        else
                        {
                            paramRow.PRM_N = System.DBNull.Value;
                        }
                        break;
                    case "C":
                        if (value != System.DBNull.Value)
                        {
                            if (value != null)
                            {
                                paramRow.PRM_C = value.ToString().Trim();
                            }
                        }
                        else
                        {
                            paramRow.PRM_C = System.DBNull.Value;
                        }
                        break;
                    case "D":
                        if (value != System.DBNull.Value)
                        {
                            if (value != null)
                            {
                                paramRow.PRM_D = value.ToString().Trim();
                            }
                        }
                        else
                        {
                            paramRow.PRM_D = System.DBNull.Value;
                        }
                        break;
                    case "E":
                        break;
                    case "G":
                        break;
                    case "H":
                        break;
                    case "M":
                        if (value != System.DBNull.Value)
                        {
                            if (value != null)
                            {
                                paramRow.PRM_C = value.ToString().Trim();
                            }
                        }
                        else
                        {
                            paramRow.PRM_C = System.DBNull.Value;
                        }
                        break;
                    case "S":
                        if (value != System.DBNull.Value)
                        {
                            if (value != null)
                            {
                                paramRow.PRM_C = value.ToString();
                            }
                        }
                        else
                        {
                            paramRow.PRM_C = System.DBNull.Value;
                        }
                        break;
                    case "P":
                        if (value != System.DBNull.Value)
                        {
                            if (value != null)
                            {
                                paramRow.PRM_C = value.ToString().Trim();
                            }
                        }
                        else
                        {
                            paramRow.PRM_C = System.DBNull.Value;
                        }
                        break;
                    default:
                        break;
                }

                // Raised after every assignment, even when nothing was stored; child rows
                // re-evaluate Enabled on it, and a parent named "AngleFlanc" copies its value to
                // matching children.
                OnPropertyChanged("Val");
            }
        }

        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Libellé de la table ou la valeur du paramètre est stockée.
        /// </summary>
        public string Tbl
        {
            get
            {
                // DBNull and null both map to null here and in the following column accessors, so
                // callers need test only for null.
                if (paramRow.PRM_TBL != System.DBNull.Value)
                {
                    if (paramRow.PRM_TBL != null)
                    {
                        return (paramRow.PRM_TBL.ToString());
                    }
                }

                return null;
            }
        }

        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Libellé de le champ de la table ou la valeur du paramètre est stockée.
        /// </summary>
        public string Chp
        {
            get
            {
                if (paramRow.PRM_CHP != System.DBNull.Value)
                {
                    if (paramRow.PRM_CHP != null)
                    {
                        return (paramRow.PRM_CHP.ToString());
                    }
                }

                return null;
            }
        }

        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Libellé de la vue du champ de la table ou la valeur du paramètre est stockée.
        /// </summary>
        public string ChpAff
        {
            get
            {
                if (paramRow.PRM_CHP_AFF != System.DBNull.Value)
                {
                    if (paramRow.PRM_CHP_AFF != null)
                    {
                        return (paramRow.PRM_CHP_AFF.ToString());
                    }
                }

                return null;
            }
        }

        /*-------------------------------------------------------------------------*/

        public string ValidationRequest
        {
            get
            {
                if (paramRow.PRM_REQ_VALID!= System.DBNull.Value)
                {
                    if (paramRow.PRM_REQ_VALID != null)
                    {
                        return (paramRow.PRM_REQ_VALID.ToString());
                    }
                }

                return null;
            }
        }

        /*-------------------------------------------------------------------------*/

        public string TableRequest
        {
            get
            {
                if (paramRow.PRM_TBL_REQ != System.DBNull.Value)
                {
                    if (paramRow.PRM_TBL_REQ != null)
                    {
                        return (paramRow.PRM_TBL_REQ.ToString());
                    }
                }

                return null;
            }
        }

        public double MinValue
        {
            get
            {
                // Bounds are keyed by the exact trimmed name; every other name gets 0.
                switch (Nam)
                {
                    case "DiametreMini":
                        return 1; 
                    default:
                        return 0; 
                }
            }
        }

        public double MaxValue
        {
            get
            {
                // Only two names get a maximum; all others return 0, as with MinValue.
                switch (Nam)
                {
                    case "AngleDeCoupe":
                        return 90;
                    case "AngleDeCoupeAutre":
                        return 100;
                    default:
                        return 0;
                }
            }
        }

        public bool AllowNegatif
        {
            get
            {
                // Constant false for every row.
                return false;
            }
        }

        public bool AutoSelectProfileAuto
        {
            get
            {
                // Exact, case-sensitive matches against nine indexed names plus "SectionTaquet";
                // indices not listed, e.g. "Section_Rainure[4]", return false.
                if (
                    Nam == "Section_Rainure[0]" ||
                    Nam == "Section_Rainure[1]" ||
                    Nam == "Section_Rainure[2]" ||
                    Nam == "Section_Rainure[3]" ||

                    Nam == "Section_Onglet[0]" ||
                    Nam == "Section_Onglet[1]" ||
                    Nam == "Section_Onglet[2]" ||
                    Nam == "Section_Onglet[3]" ||

                    Nam == "Section_Onglet[4]" ||

                    Nam == "SectionTaquet"
                )
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Slot for an attached object; the code here only stores and returns it.
        /// </summary>
        private object linkedNode = null;

        public object LinkedNode
        {
            get
            {
                return (linkedNode);
            }
            set
            {
                linkedNode = value;
            }
        }

        public string NamRat
        {
            get
            {
                // Trimmed parent name; compared with the parent's Nam when "AngleFlanc" values are
                // propagated.
                return (paramRow.PRM_RAT_NAM.ToString().Trim());
            }
        }

        /*-------------------------------------------------------------------------*/

        public bool IsLocalValue
        {
            get
            {
                // Fixed value, independent of the record, as are Visible, Trad and CpyId below.
                return (false);
            }
        }

        /*-------------------------------------------------------------------------*/

        public bool Visible
        {
            get
            {
                return (true);
            }
        }

        /*-------------------------------------------------------------------------*/

        public bool Trad
        {
            get
            {
                return (true);
            }
        }

        /*-------------------------------------------------------------------------*/

        public int CpyId
        {
            get
            {
                return (-1);
            }
        }

        /*-------------------------------------------------------------------------*/

        public event PropertyChangedEventHandler PropertyChanged = null;

        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Construit la ligne de paramètre sans père.
        /// </summary>
        internal ParamView_Row(
            ParamView_Table wsParamViewTable,
            Param_Row wsParamRow
        ) :
            this(
                wsParamViewTable,
                null,
                wsParamRow
            )
        {
        
        }

        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Construit la ligne de paramètre et ses paramètres fils.
        /// </summary>
        internal ParamView_Row(
            ParamView_Table paramViewTable,
            ParamView_Row paramViewRowPere,
            Param_Row paramRow
        )
        {
            /*--------------------------------------*/

            DataView view;
            int index;
            DataRow row;

            ParamEnumItem paramEnumItem;

            // Parent and record are assigned first because the enum, XML and child sections below,
            // and each child's Enabled evaluation through this row's Val, read them.
            this.paramViewRowPere = paramViewRowPere;

            paramView_Table = paramViewTable;

            this.paramRow = paramRow;

            // Relays changes to the record's value columns as "RawValue" notifications from this
            // row.
            this.paramRow.PropertyChanged += new PropertyChangedEventHandler(ParamRow_PropertyChanged);

            /*- paramEnum -------------*/

            if (this.paramRow.ENUM_ID != System.DBNull.Value)
            {
                if (this.paramRow.ENUM_ID != null)
                {
                    this.paramEnum = new ParamEnum();

                    // A fresh DataView over the shared enum table keeps the filter from affecting
                    // other views of it; the filter text is "ENUM_ID=" followed by the id's text,
                    // e.g. "ENUM_ID=12".
                    view = new DataView(paramViewTable.ParamEnumDataTable);

                    /*--------------------------------------*/

                    view.RowFilter = "ENUM_ID=" + this.paramRow.ENUM_ID.ToString();

                    /*--------------------------------------*/

                    for (index = 0; index < view.Count; index++)
                    {
                        row = view[index].Row;

                        // ENUM_ITEM_VAL must convert to int; each item pairs that value with its
                        // display label.
                        paramEnumItem = new ParamEnumItem(
                            Convert.ToInt32(row["ENUM_ITEM_VAL"]),
                            row["ENUM_ITEM_LIB"].ToString()
                        );

                        this.paramEnum.Add(paramEnumItem);
                    }
                }
            }

            /*- paramDataTable -------------*/

            if (this.paramRow.PRM_TYP.ToString().Trim() == "X")
            {
                // Built before the child loop, so Val of an "X" row is already available when
                // children evaluate Enabled.
                this.paramDataTable = new DataTable();
    
                UTF8Encoding utF8 = new UTF8Encoding();

                // The schema text is encoded as UTF-8 and read from memory; if PRM_XML_SCHEMA is
                // not a valid schema, ReadXmlSchema throws and construction fails.
                MemoryStream stream = new MemoryStream(utF8.GetBytes(this.paramRow.PRM_XML_SCHEMA.ToString()));

                this.paramDataTable.ReadXmlSchema(stream);

                // The handlers are attached before ReadXml, so any row events raised while loading
                // also rewrite PRM_X.
                this.paramDataTable.RowDeleted += new DataRowChangeEventHandler(ParamDataTable_RowDeleted);
                this.paramDataTable.RowChanged += new DataRowChangeEventHandler(ParamDataTable_RowChanged);

                if (this.paramRow.PRM_X != System.DBNull.Value)
                {
                    if (this.paramRow.PRM_X != null)
                    {
                        // Stored rows are loaded only when PRM_X holds a value; otherwise the
                        // table starts empty with the schema's columns.
                        MemoryStream streamXml = new MemoryStream(utF8.GetBytes(this.paramRow.PRM_X.ToString()));

                        this.paramDataTable.ReadXml(streamXml);
                    }
                }

            }

            /*- SubParam -------------*/

            for (index = 0; index < paramViewTable.DataView.Count; index++)
            {
                // Every row of the table's DataView is scanned for each row constructed, so
                // building the tree costs one full scan per node.
                row = paramViewTable.DataView[index].Row;

                // A row is a child when its PRM_RAT_NAM equals this PRM_NAM and its PRM_CAT
                // matches, both compared untrimmed; the child is built recursively before the next
                // row is checked, so grandchildren exist before this constructor returns.
                if (((Param_Row)((SP_DataRow)row).Row).PRM_RAT_NAM.ToString() == ((Param_Row)this.paramRow).PRM_NAM.ToString())
                {
                    if (((Param_Row)((SP_DataRow)row).Row).PRM_CAT.ToString() == ((Param_Row)this.paramRow).PRM_CAT.ToString())
                    {
                        ParamView_Row paramViewRow = new ParamView_Row(paramViewTable, this, ((Param_Row)((SP_DataRow)row).Row));

                        this.subParameter.Add(paramViewRow);
                    }
                }
            }

            /*- PropertyChanged -------------*/

            if (this.paramViewRowPere != null)
            {
                // Only rows with a parent subscribe and evaluate; a root keeps the initial Enabled
                // of true. At this point the parent's own Enabled is still its default true, so
                // the first result depends only on the parent's Val; if the parent later evaluates
                // and flips, its "Enabled" event re-runs this evaluation.
                this.paramViewRowPere.PropertyChanged += new PropertyChangedEventHandler(ParamViewRowPere_PropertyChanged);

                SubParam_EnabledEvaluate();
            }
        }

        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Définit le paramètre père.
        /// </summary>
        public void SetParamViewRowPere(
            ParamView_Row rowPere
        )
        {
            // Detaches from the old parent first; removing a newly created delegate works because
            // delegates for the same method and target compare equal.
            if (paramViewRowPere != null)
            {
                paramViewRowPere.PropertyChanged -= new PropertyChangedEventHandler(ParamViewRowPere_PropertyChanged);
            }

            // Passing null only detaches; the field is left as it was and nothing is re-evaluated.
            if (rowPere != null)
            {
                paramViewRowPere = rowPere;

                paramViewRowPere.PropertyChanged += new PropertyChangedEventHandler(ParamViewRowPere_PropertyChanged);

                // Re-evaluates at once so Enabled reflects the new parent without waiting for its
                // next change; this row is not added to the new parent's SubParameter.
                SubParam_EnabledEvaluate();
            }
        }

        /*-------------------------------------------------------------------------*/

        private void ParamRow_PropertyChanged(
            object sender,
            PropertyChangedEventArgs e
        )
        {
            // Only the value and type columns matter, and they are reported under the single name
            // "RawValue" rather than the column name.
            switch (e.PropertyName)
            {
                case "PRM_C":
                case "PRM_N":
                case "PRM_D":
                case "PRM_TYP":
                    OnPropertyChanged("RawValue");

                    break;

                default:
                    break;
            }
        }

        /*-------------------------------------------------------------------------*/
        /// <summary>
        /// Gérer le paramètre XML enregistrement effectué.
        /// </summary>
        private DataTable paramDataTable;


        /// <summary>
        /// Serializes the whole DataTable to XML in memory and stores the UTF-8 decoded text in
        /// PRM_X, replacing its previous content; because it runs on every row change or deletion,
        /// its cost grows with table size.
        /// </summary>
        private void ParamXML_PropertyChanged()
        {
            UTF8Encoding utF8 = new UTF8Encoding();

            MemoryStream ms = new MemoryStream();

            try
            {
                this.paramDataTable.WriteXml((System.IO.Stream)ms);

                // ToArray copies all written bytes regardless of the stream position, so no rewind
                // is needed.
                this.paramRow.PRM_X = utF8.GetString(ms.ToArray()); 
            }
            finally
            {
                // The finally block disposes the stream even if WriteXml or the assignment throws.
                if (ms != null)
                {
                    ms.Dispose();
                }
            }
        }

        /// <summary>
        /// Deletion and change both trigger a full rewrite of PRM_X.
        /// </summary>
        private void ParamDataTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            ParamXML_PropertyChanged();
        }

        private void ParamDataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            ParamXML_PropertyChanged();
        }
        /*-------------------------------------------------------------------------*/

        private void ParamViewRowPere_PropertyChanged(
            object sender,
            PropertyChangedEventArgs e
        )
        {
            // Sender is the parent; a change to its Val, Enabled or "NamEssence" re-evaluates this
            // row, which may raise this row's own "Enabled" and so cascade to grandchildren.
            if (
                e.PropertyName == "Val" ||
                e.PropertyName == "NamEssence" ||
                e.PropertyName == "Enabled"
            )
            {
                SubParam_EnabledEvaluate();
            }

            /*- Trapézoïdale -------------*/

            if (e.PropertyName == "Val")
            {
                // For a parent named "AngleFlanc", each child whose NamRat equals that name
                // receives the parent's Val through the setter, so the value is converted by that
                // child's type and the child raises "Val". Every subscribed child runs this
                // handler, so the copy loop runs once per child.
                if (sender is ParamView_Row)
                {
                    ParamView_Row p = (ParamView_Row)sender;

                    if (p.Nam.ToString() == "AngleFlanc")
                    {
                        foreach (ParamView_Row m in p.SubParameter)
                        {
                            if (!String.IsNullOrEmpty(m.NamRat.ToString()))
                            {
                                if (m.NamRat.ToString() == p.Nam.ToString())
                                {
                                    m.Val = p.Val;
                                }
                            }
                        }
                    }
                }
            }
        }

        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Gérer le paramètre en fonction de la désactivation du pére.
        /// </summary>
        private bool enabledOld;

        /// <summary>
        /// Splits PRM_RAT_VAL on commas; "ALL" enables unconditionally, a row without a parent is
        /// enabled, and otherwise the row is enabled only when its parent is enabled and the
        /// parent's Val text is in the list. Example: PRM_RAT_VAL "1,2" with an enabled parent
        /// whose Val is "2" gives true, with Val "3" gives false, and with a disabled parent gives
        /// false whatever its value.
        /// </summary>
        private void SubParam_EnabledEvaluate()
        {
            // The previous state is kept so that "Enabled" is raised only on a real change, which
            // stops the cascade at subtrees whose state did not change.
            enabledOld = this.enabled;

            // Les paramètres sont désactivés si le paramétre PRM_RAT_VAL change.

            List<string> list = ConversionFunctions.StringToListString(this.paramRow.PRM_RAT_VAL.ToString().Trim(), ',');

            if (list.IndexOf("ALL") >= 0)
            {
                this.enabled = true;
            }
            else
            {
                // A parent Val of DBNull becomes the empty string; IndexOf compares whole entries
                // exactly and case-sensitively, with the parent value trimmed and the list entries
                // used as StringToListString returns them.
                this.enabled = (this.paramViewRowPere != null ? (this.paramViewRowPere.Enabled ? list.IndexOf(this.paramViewRowPere.Val.ToString().Trim()) >=0 : false): true);
            }

            // Notification.

            if (enabledOld != this.enabled)
            {
                // Children listen to this row's PropertyChanged and re-evaluate on "Val",
                // "NamEssence" and "Enabled".
                OnPropertyChanged("Enabled");
            }
        }

        /*-------------------------------------------------------------------------*/

        /// <summary>
        /// Convenience method for the PropertyChanged event.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Raises synchronously on the calling thread and is skipped when there are no
            // subscribers; the sender is always this row, which ParamViewRowPere_PropertyChanged
            // relies on when it casts sender.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /*-------------------------------------------------------------------------*/
    }
  
}
