/*
 * Turns one semicolon-separated customer record of twelve fields into values for a customer row,
 * an address row, the row linking the two, and a metadata row. LoadData clears the fields, splits
 * the line and trims each part; each SaveData overload then copies some of those fields into one
 * target row, cutting text with Left to the length GetFieldLen gives for the column. Key columns
 * are written only when newRec is true, so updates keep the keys of existing rows. LoadData must
 * run before any SaveData, and the link and metadata overloads read CLI_ID and ADR_ID, so those
 * rows need their IDs first.
 */
using System;
using NormeLin.Base.Address;
using NormeLin.Base.Customer;
using NormeLin.Base.Customer_Address;
using NormeLin.Plm.MetaData;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Cymerel.ElleTraData
{
    internal class ClRecCLI: ClReadDataBaseClass, IBaseCodeData
    {
      /// <summary>
      /// The first field of the record, returned as MasterKey and built into the name, contact key
      /// and link name of the rows written below.
      /// </summary>
      protected string m_CodCli;
      protected string m_RagSoc;
      protected string m_IndRec;
      protected string m_CapRec;
      protected string m_LocRec;
      protected string m_PrvRec;
      protected string m_NazRec;
      protected string m_CodPag;
      protected string m_CodPor;
      protected string m_CodAge;
      protected string m_CodMez;
      protected string m_LckSog;

      public string MasterKey {
        get { return m_CodCli; }
      }

      public ClRecCLI()
      {
        Reset();
      }

      #region implIInputFromString Member

      public void Reset()
      {
        m_CodCli = String.Empty ;
        m_RagSoc = String.Empty ;
        m_IndRec = String.Empty ;
        m_CapRec = String.Empty ;
        m_LocRec = String.Empty ;
        m_PrvRec = String.Empty ;
        m_NazRec = String.Empty ;
        m_CodPag = String.Empty ;
        m_CodPor = String.Empty ;
        m_CodAge = String.Empty ;
        m_CodMez = String.Empty ;
        m_LckSog = String.Empty ;
      }

      /// <summary>
      /// Returns false unless the line splits into exactly 12 parts; for example "A;B" gives 2
      /// parts, so the result is false and every field stays empty.
      /// </summary>
      public bool LoadData(string strRow)
      {
            string[] sLocs = strRow.Split(';');
        // Reset runs before the count check, so a rejected line never leaves values from the
        // previous record in the fields.
        Reset();
            if (sLocs.Length != 12)
                return false;

            m_CodCli = sLocs[0].Trim();
            m_IndRec = sLocs[2].Trim();
            m_CapRec = sLocs[3].Trim();
            m_LocRec = sLocs[4].Trim();
            m_RagSoc = sLocs[1].Trim();
            m_PrvRec = sLocs[5].Trim();
            m_NazRec = sLocs[6].Trim();
            m_CodPag = sLocs[7].Trim();
            m_CodPor = sLocs[8].Trim();
            m_CodAge = sLocs[9].Trim();
            m_CodMez = sLocs[10].Trim();
            m_LckSog = sLocs[11].Trim();
            return true;
        }

      #endregion

      #region IBaseBarData Member

      public void SaveData(Customer_Row rowData, bool newRec=false)
      {
            // The code is written only for new rows, so an update never changes the key of a
            // stored customer.
            if (newRec)
                rowData.CLI_COD = m_CodCli;
            string strName = String.Format(c.cv(3139), MasterKey, m_RagSoc);
            // The name combines MasterKey and m_RagSoc in a pattern from c.cv, then is cut to the
            // CLI_NAM column length.
            rowData.CLI_NAM = StringExtensions.Left(strName, GetFieldLen(rowData, c.cv(3129)));
            rowData.CLI_DES = StringExtensions.Left(m_IndRec, GetFieldLen(rowData, c.cv(3105)));
            // CLI_ID1 gets a value only when m_LckSog equals the compared value; in every other
            // case it is set to DBNull, so an update also clears it.
            if (m_LckSog == c.cv(3089))
            rowData.CLI_ID1 = c.cv(3103);
      else rowData.CLI_ID1 = System.DBNull.Value;
      }

      #endregion

      #region IBaseBarData member

      public void SaveData(Address_Row rowData, bool newRec=false)
      {
            if (newRec)
                rowData.ADR_CNT = c.cv(3288) + MasterKey;
            // m_LocRec feeds both ADR_AD2 and ADR_CIT.
            rowData.ADR_AD1 = StringExtensions.Left(m_IndRec, GetFieldLen(rowData, c.cv(3255)));
            rowData.ADR_AD2 = StringExtensions.Left(m_LocRec, GetFieldLen(rowData, c.cv(4087)));
        rowData.ADR_STA = StringExtensions.Left(m_NazRec, GetFieldLen(rowData, c.cv(4037)));
            rowData.ADR_ZIP = StringExtensions.Left(m_CapRec, GetFieldLen(rowData, c.cv(4012)));
            rowData.ADR_CIT = StringExtensions.Left(m_LocRec, GetFieldLen(rowData, c.cv(3975)));
        }

      #endregion

      #region IBaseBarData member

      public void SaveData(Customer_Row row1, Address_Row row2, Customer_Address_Row rowData, bool newRec=false)
      {
            if (newRec)
            {
                // Both IDs are read from the rows passed in, so the customer and address rows must
                // already carry their IDs.
                rowData.CLI_ID = row1.CLI_ID;
                rowData.ADR_ID = row2.ADR_ID;
            }
            rowData.CUAD_NAM = c.cv(2333) + MasterKey;
            rowData.CUAD_DES = c.cv(2548);
        }

      #endregion

      #region IBaseBarData member

      public void SaveData(Customer_Row row1, MetaData_Row rowData, bool newRec=false)
      {
            if (newRec)
            {
                // Table name, ID column and CLI_ID together point the metadata row at this
                // customer.
                rowData.MDT_TBL = row1.DataRow.Table.TableName;
                rowData.MDT_ID_COL = c.cv(2537);
                rowData.MDT_ROW_ID = row1.CLI_ID;
            }
            // m_CodPag, m_CodPor, m_CodAge, m_CodMez and m_LckSog are combined with c.cv values
            // into one string through a single format pattern, and the whole string is stored in
            // MDT_C.
            string strMeta = String.Format(c.cv(2524), c.cv(2451), m_CodPag, c.cv(2163), m_CodPor, c.cv(2172), m_CodAge, c.cv(2154), m_CodMez, c.cv(2131), m_LckSog);

            rowData.MDT_TYP = c.cv(2112);
            rowData.MDT_CODE = c.cv(2080);
            rowData.MDT_C = strMeta;
        }

      #endregion
    }
}
