/*
 * Turns one semicolon-separated record of eight fields into values for an address row and for the
 * row linking that address to a customer. The second field is returned as MasterKey and the first
 * as CodCli. Both are built into the keys of the rows written. LoadData must run first; the
 * constructor leaves the fields null until LoadData or Reset sets them.
 */
using System;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Address;
using NormeLin.Base.Customer;
using NormeLin.Base.Customer_Address;

namespace Jalvavel.Interfaces.Cymerel.ElleTraData
{
    internal class ClRecFIL: ClReadDataBaseClass, IBaseCodeData
    {
      #region implIeditData Member

      private string m_CodCli;
      private string m_CodFil;
      private string m_RagSoc;
      private string m_IndRec;
      private string m_CapRec;
      private string m_LocRec;
      private string m_PrvRec;
      private string m_NazRec;
      #endregion

      #region BarBaseData Member

      public string MasterKey {
        get { return m_CodFil; }
      }

      public string CodCli
      {
        get { return m_CodCli; }
      }
      #endregion

      #region implIInputFromString Member

      /// <summary>
      /// Returns false unless the line splits into exactly 8 parts; Reset runs first, so a rejected
      /// line leaves every field empty.
      /// </summary>
      public bool LoadData(string strRow)
      {
            string[] sLocs = strRow.Split(';');
        Reset();
            if (sLocs.Length != 8)
                return false;

            m_CodCli = sLocs[0].Trim();
            m_CodFil = sLocs[1].Trim();
            m_RagSoc = sLocs[2].Trim();
            m_IndRec = sLocs[3].Trim();
            m_CapRec = sLocs[4].Trim();
            m_LocRec = sLocs[5].Trim();
            m_PrvRec = sLocs[6].Trim();
            m_NazRec = sLocs[7].Trim();
            return true;
        }
      #endregion

      #region implIInputFromString Member

      public void Reset()
      {
        m_CodCli = String.Empty;
        m_CodFil = String.Empty;
        m_RagSoc = String.Empty;
        m_IndRec = String.Empty;
        m_CapRec = String.Empty;
        m_LocRec = String.Empty;
        m_PrvRec = String.Empty;
        m_NazRec = String.Empty;
      }
      #endregion

      #region implIBarBaseData Member

      public void SaveData(Address_Row rowData, bool newRec = false)
      {
            // The contact key joins CodCli and MasterKey with c.cv parts, so two records with the
            // same CodCli still get different keys when their MasterKey differs; it is set only
            // for new rows.
            if (newRec) rowData.ADR_CNT = c.cv(3702) + CodCli + c.cv(3680) + MasterKey;
            rowData.ADR_AD1 = StringExtensions.Left(m_IndRec, GetFieldLen(rowData, c.cv(3694)));
          rowData.ADR_AD2 = StringExtensions.Left(m_LocRec, GetFieldLen(rowData, c.cv(3654)));
        rowData.ADR_STA = StringExtensions.Left(m_NazRec, GetFieldLen(rowData, c.cv(3678)));
          rowData.ADR_ZIP = StringExtensions.Left(m_CapRec, GetFieldLen(rowData, c.cv(3635)));
          // As in the customer record, m_LocRec fills both ADR_AD2 and ADR_CIT.
          rowData.ADR_CIT = StringExtensions.Left(m_LocRec, GetFieldLen(rowData, c.cv(3670)));
        }
      #endregion

      #region implIBarBaseData Member

      public void SaveData(Customer_Row row1, Address_Row row2, Customer_Address_Row rowData, bool newRec=false)
      {
            if (newRec)
            {
                // The customer and address rows must already have their IDs, since both are copied
                // from them here.
                rowData.CLI_ID = row1.CLI_ID;
                rowData.ADR_ID = row2.ADR_ID;
            }
            rowData.CUAD_NAM =c.cv(3600)+CodCli+c.cv(3589)+MasterKey;
            // The description comes from m_RagSoc, cut to the CUAD_DES column length.
            rowData.CUAD_DES = StringExtensions.Left(m_RagSoc, GetFieldLen(rowData, c.cv(3587)));
        }
      #endregion

        public ClRecFIL()
        {
        }
    }
}
