/*
 * Wraps a data row and exposes its columns as properties, chiefly a compound key kept in
 * NUM_DETAIL as up to four '¤'-separated segments that PRF_ID, MAT_ID, TRT_ID and EXC_CLS_ID read
 * and rebuild. Each of those setters reads the other segments through their getters before writing
 * CLEPRODSP, so the current NUM_DETAIL value is the state they all share. When the row belongs to
 * a Correspo_Table, its ProfileTable, MaterialTable and TblProduit supply names and the product
 * label.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using DevComponents.Editors.DateTimeAdv;
using NormeLin;
using ZalneBex.Enums;
using ValvoNia.Base.Data;

namespace Jalvavel.Interfaces.Stock.BranoLia
{
    public class Correspo_Row : Row, IReadOnlyPropertyObject
    {
        public object CLELOG
        {
            get { return this["CLIENT_LOGIN"]; }
        }
        public object CLEPRODSP
        {
            // Each read first writes back what Correspo_Factory.CorrectCleProdSp returns for the
            // current NUM_DETAIL text, so even the segment getters below modify the row; a DBNull
            // cell is passed as an empty string.
            get { CLEPRODSP = Correspo_Factory.CorrectCleProdSp(this["NUM_DETAIL"].ToString()); return this["NUM_DETAIL"]; }
            set { this["NUM_DETAIL"] = value; }
        }

        public object CLEPRODUITS
        {
            get { return DataRow["PRO_ID"]; }
            set
            {
                // Null is stored as DBNull.Value; this setter writes the DataRow directly and
                // raises the CLEPRODUITS change notification itself.
                if (value != null) DataRow["PRO_ID"] = value;
                else DataRow["PRO_ID"] = DBNull.Value;
                NotifyPropertyChanged("CLEPRODUITS");
            }
        }

        public object PRFNAM
        {
            get { return this["PRF_NAME"]; }
            set
            {
                this["PRF_NAME"] = value;
            }
        }

        public object MATNAM
        {
            get { return this["MAT_NAME"]; }
            set
            {
                this["MAT_NAME"] = value;
            }
        }

        /// <summary>
        /// Proprietee non affecte dans la base de donnee
        /// </summary>
        public object LIBELLE_PRODUIT
        {
            get
            {
                // A non-empty in-memory label wins; otherwise the LIBELLE_PRODUIT column is used
                // when the row has one, else DBNull.
                if (!string.IsNullOrEmpty(libelleProduit))
                    return libelleProduit;
                if (ContainProperty("LIBELLE_PRODUIT"))
                    return this["LIBELLE_PRODUIT"];
                return DBNull.Value;
            }
            // Value must not be null because ToString is called on it; DBNull becomes an empty
            // string, which brings back the fallback.
            set { libelleProduit = value.ToString(); }
        }

        string libelleProduit = string.Empty;
        /// <summary>
        /// Holds a MAT_ID given while no key exists; MAT_ID returns it only when CLEPRODSP is
        /// DBNull and it is positive, so a later PRF_ID assignment folds it in as the second
        /// segment.
        /// </summary>
        int iCheckProductId = -1;
        public object PRF_ID
        {
            get
            {
                if (CLEPRODSP != DBNull.Value)
                {
                    // Split yields at least one element, so a non-null key returns its first
                    // segment, possibly an empty string.
                    string[] InfosProduit = CLEPRODSP.ToString().Split(new char[] { '¤' });
                    if (InfosProduit.Length > 0)
                        return InfosProduit[0];
                    else
                        return DBNull.Value;
                }
                else
                    return DBNull.Value;
            }
            set
            {
                if (value != null && value != DBNull.Value)
                {
                    // The other segments are read from the current key before it is overwritten,
                    // and empty placeholders keep positions: value 5 with only EXC_CLS_ID 9 gives
                    // 5¤¤¤9, with MAT_ID 7 and TRT_ID 3 gives 5¤7¤3.
                    string sCLEPRODSP = value.ToString();
                    if (MAT_ID != DBNull.Value)
                        sCLEPRODSP = sCLEPRODSP + "¤" + MAT_ID.ToString();
                    else if (TRT_ID != DBNull.Value || EXC_CLS_ID != DBNull.Value)
                        sCLEPRODSP = sCLEPRODSP + "¤";
                    if (TRT_ID != DBNull.Value)
                        sCLEPRODSP = sCLEPRODSP + "¤" + TRT_ID.ToString();
                    if (EXC_CLS_ID != DBNull.Value)
                    {
                        if (TRT_ID == DBNull.Value)
                            sCLEPRODSP = sCLEPRODSP + "¤";
                        sCLEPRODSP = sCLEPRODSP + "¤" + EXC_CLS_ID.ToString();
                    }
                    CLEPRODSP = sCLEPRODSP;

                    // The name is filled only when the DataTable has a PRF_NAME column and the
                    // row's Correspo_Table has a ProfileTable; it comes from the profile row's
                    // PRF_NAM field.
                    bool colonneExists = Table != null && ((DataTable)Table.GetTable()).Columns.Contains("PRF_NAME");
                    if (colonneExists)
                    {
                        Correspo_Table ct = Table as Correspo_Table;
                        if (ct != null)
                        {
                            if (ct.ProfileTable != null)
                                PRFNAM = ct.ProfileTable.FindPrimaryKey(value)["PRF_NAM"].ToString();
                        }
                    }
                    return;
                }
                // Null or DBNull clears the whole key, losing the other three segments too, and
                // blanks the profile name when its column exists.
                CLEPRODSP = DBNull.Value;
                bool colonneExists2 = Table != null && ((DataTable)Table.GetTable()).Columns.Contains("PRF_NAME");
                if (colonneExists2)
                    PRFNAM = DBNull.Value;
            }
        }

        public object MAT_ID
        {
            get
            {
                if (CLEPRODSP != DBNull.Value)
                {
                    string[] InfosProduit = CLEPRODSP.ToString().Split(new char[] { '¤' });
                    if (InfosProduit.Length > 1 && InfosProduit[1] != string.Empty)
                        return InfosProduit[1];
                    else
                        return DBNull.Value;
                }
                else if (iCheckProductId > 0)
                    return iCheckProductId;
                else
                    return DBNull.Value;
            }
            set
            {
                // A material needs a profile segment; the other segments are kept, so PRF_ID 5,
                // TRT_ID 3 and value 7 give 5¤7¤3.
                if (value != null && PRF_ID != DBNull.Value)
                {
                    string sCLEPRODSP = PRF_ID.ToString() + "¤" + value.ToString();
                    if (TRT_ID != DBNull.Value)
                        sCLEPRODSP = sCLEPRODSP + "¤" + TRT_ID.ToString();
                    if (EXC_CLS_ID != DBNull.Value)
                    {
                        if (TRT_ID == DBNull.Value)
                            sCLEPRODSP = sCLEPRODSP + "¤";
                        sCLEPRODSP = sCLEPRODSP + "¤" + EXC_CLS_ID.ToString();
                    }

                    CLEPRODSP = sCLEPRODSP;

                    bool colonneExists = Table != null && ((DataTable)Table.GetTable()).Columns.Contains("MAT_NAME");
                    // A DBNull value leaves the material segment empty, since it converts to an
                    // empty string, and skips the name lookup.
                    if (colonneExists && value != DBNull.Value)
                    {
                        Correspo_Table ct = Table as Correspo_Table;
                        if (ct != null)
                        {
                            if (ct.MaterialTable != null)
                                MATNAM = ct.MaterialTable.FindPrimaryKey(value)["MAT_NAME"].ToString();
                        }
                    }
                }
                else
                {
                    // Without a profile the value is stashed in iCheckProductId and the key
                    // cleared; with a profile, a null value clears the whole key.
                    if (value != null)
                        iCheckProductId = value.ToInt32();

                    CLEPRODSP = DBNull.Value;
                    bool colonneExists = Table != null && ((DataTable)Table.GetTable()).Columns.Contains("MAT_NAME");
                    if (colonneExists)
                        MATNAM = DBNull.Value;
                }
            }
        }
        public object TRT_ID
        {
            get
            {
                if (CLEPRODSP != DBNull.Value)
                {
                    string[] InfosProduit = CLEPRODSP.ToString().Split(new char[] { '¤' });
                    if (InfosProduit.Length > 2 && InfosProduit[2] != string.Empty)
                        return InfosProduit[2];
                    else
                        return DBNull.Value;
                }
                else
                    return DBNull.Value;
            }
            set
            {
                // Needs a profile; MAT_ID and EXC_CLS_ID are carried over with an empty material
                // placeholder, so PRF_ID 5 and value 3 give 5¤¤3. Null, DBNull or no profile
                // clears the whole key.
                if (value != null && value != DBNull.Value && PRF_ID != DBNull.Value)
                {
                    string sCLEPRODSP = PRF_ID.ToString() + "¤";
                    if (MAT_ID != DBNull.Value)
                        sCLEPRODSP = sCLEPRODSP + MAT_ID.ToString();
                    sCLEPRODSP = sCLEPRODSP + "¤" + value.ToString();

                    if (EXC_CLS_ID != DBNull.Value)
                        sCLEPRODSP = sCLEPRODSP + "¤" + EXC_CLS_ID.ToString();
                    CLEPRODSP = sCLEPRODSP;
                    return;
                }
                CLEPRODSP = DBNull.Value;
            }
        }

        public object EXC_CLS_ID
        {
            get
            {
                if (CLEPRODSP != DBNull.Value)
                {
                    string[] InfosProduit = CLEPRODSP.ToString().Split(new char[] { '¤' });
                    if (InfosProduit.Length > 3 && InfosProduit[3] != string.Empty)
                        return InfosProduit[3];
                    else
                        return DBNull.Value;
                }
                else
                    return DBNull.Value;
            }
            set
            {
                // The value always lands in the fourth segment: with only PRF_ID 5 set, value 9
                // gives 5¤¤¤9. Null, DBNull or no profile clears the whole key.
                if (value != null && value != DBNull.Value && PRF_ID != DBNull.Value)
                {
                    string sCLEPRODSP = PRF_ID.ToString() + "¤";
                    if (MAT_ID != DBNull.Value)
                        sCLEPRODSP = sCLEPRODSP + MAT_ID.ToString();
                    if (TRT_ID != DBNull.Value)
                        sCLEPRODSP = sCLEPRODSP + "¤" + TRT_ID.ToString();
                    else
                        sCLEPRODSP = sCLEPRODSP + "¤";
                    sCLEPRODSP = sCLEPRODSP + "¤" + value.ToString();
                    CLEPRODSP = sCLEPRODSP;
                    return;
                }
                CLEPRODSP = DBNull.Value;
            }
        }

        public object LIBELLE
        {
            get
            {
                Correspo_Table ct = Table as Correspo_Table;
                if (ct != null)
                {
                    // Finds CLEPRODUITS by TblProduit's primary key; DBNull when the row is not in
                    // a Correspo_Table or no product matches.
                    DataRow drProd = ct.TblProduit.Rows.Find(CLEPRODUITS);
                    if (drProd != null)
                        return drProd["PRO_LIB"];
                    else
                        return DBNull.Value;
                }
                return DBNull.Value;
            }
        }

        public Correspo_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        public Correspo_Row(DataTable dt)
            : base(dt)
        {
        }

        #region IReadOnlyPropertyObject
        public override void SetDefaultValue()
        {
            this["SERVEUR"] = "CSELFPROD";            
        }
        public bool IsReadOnlyProperty(string PropertyName)
        {
            // The match is exact and case-sensitive, so every other name is reported editable.
            switch (PropertyName)
            {
                case "PRO_LIB":
                    return true;
                default:
                    return false;
            }
        }

        public bool CanDeleteObject()
        {
            return true;
        }
        #endregion
    }
}
