/*
 * Turns one semicolon-separated text row into supplier data and copies it into supplier, address,
 * supplier-address link and metadata rows. LoadData must run first, because every SaveData
 * overload reads the trimmed fields it fills. Text values are cut to the length that GetFieldLen
 * reports for the target column. The link and metadata overloads take SUP_ID and ADR_ID from rows
 * passed in, so those rows must already carry their ids.
 */
using System;
using ValvoNia.Base.DataRelated;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using Data = NormeLin;
using NormeLin.Plm.MetaData;

namespace Jalvavel.Interfaces.Cymerel.ElleTraData
{
    internal class ClRecFOR: ClReadDataBaseClass,IBaseCodeData
    {
        /// <summary>
        /// The supplier code from field 0 keys the name, contact and link strings built below.
        /// </summary>
        public string MasterKey => m_CodFor;
        protected string m_CodFor; // PK

        protected string m_RagSoc;
        protected string m_IndRec; 
        protected string m_CapRec; 
        protected string m_LocRec; 
        protected string m_PrvRec; 
        protected string m_NazRec;
        protected string m_CodPag;
        protected string m_CodPor;
        protected string m_LckSog;

        public ClRecFOR()
        {
            Reset();
        }

        public void Reset()
        {
            m_CodFor = String.Empty;
            m_RagSoc = String.Empty;
            m_IndRec = String.Empty;
            m_CapRec = String.Empty;
            m_LocRec = String.Empty;
            m_PrvRec = String.Empty;
            m_NazRec = String.Empty;
            m_CodPag = String.Empty;
            m_CodPor = String.Empty;
            m_LckSog = String.Empty;
        }

        public bool LoadData(string strRow)
        {
            string[] list;

            // Resetting first means a rejected row leaves every field empty instead of keeping
            // values from an earlier row.
            Reset();

            list = strRow.Split(';');
            // Split keeps empty entries, so a row needs exactly nine separators; a trailing extra
            // ';' gives eleven parts and the row is rejected.
            if (list.Length != 10) 
                return false;

            m_CodFor = list[0].Trim();
            m_RagSoc = list[1].Trim();
            m_IndRec = list[2].Trim();
            m_CapRec = list[3].Trim();
            m_LocRec = list[4].Trim();
            m_PrvRec = list[5].Trim();
            m_NazRec = list[6].Trim();
            m_CodPag = list[7].Trim();
            m_CodPor = list[8].Trim();
            m_LckSog = list[9].Trim();

            return true;
        }

        public void SaveData(NormeLin.Base.Supplier.Supplier_Row rowData, bool newRec=false)
        {
            if (newRec)
            {
                // The external id is written only for new rows, so updates keep the key they
                // already have.
                rowData.SUP_ID_EXT = m_CodFor;
            }
            // For example, code "F01" and name "ACME" give "F01-ACME" before truncation.
            var cName = $@"{MasterKey}-{m_RagSoc}";
            rowData.SUP_NAM = cName.Left(GetFieldLen(rowData, "SUP_NAM"));
            rowData.SUP_DES = m_IndRec.Left(GetFieldLen(rowData, "SUP_DES"));
            // Only an exact "S" marks the supplier as blocked; any other value clears the comment.
            rowData.SUP_CMT1 = m_LckSog == "S" ? "BLOCCATO" : "";
        }

        public void SaveData(Data.Base.Address.Address_Row rowData, bool newRec = false)
        {
            if (newRec)
            {
                rowData.ADR_CNT =$@"FOR-{MasterKey}";
            }
            rowData.ADR_AD1 = m_IndRec.Left(GetFieldLen(rowData, "ADR_AD1"));
            rowData.ADR_AD2 = m_LocRec.Left(GetFieldLen(rowData, "ADR_AD2"));
            // The same locality value feeds both ADR_AD2 and the city column.
            rowData.ADR_CIT = m_LocRec.Left(GetFieldLen(rowData, "ADR_CIT"));
            rowData.ADR_STA = m_NazRec.Left(GetFieldLen(rowData, "ADR_STA"));
            rowData.ADR_ZIP = m_CapRec.Left(GetFieldLen(rowData, "ADR_ZIP"));
        }

        public void SaveData(Data.Base.Supplier.Supplier_Row row1, Data.Base.Address.Address_Row row2,
            Data.Base.Supplier_Address.Supplier_Address_Row rowData, bool newRec = false)
        {
            if (newRec)
            {
                // The ids are copied only for new links, so the supplier and address rows need
                // their ids assigned by then.
                rowData.SUP_ID = row1.SUP_ID;
                rowData.ADR_ID = row2.ADR_ID;
            }

            rowData.SUAD_NAM = $@"FO {MasterKey}";
        }

        public void SaveData(Data.Base.Supplier.Supplier_Row row1, MetaData_Row rowData, bool newRec = false)
        {
            if (newRec)
            {
                // The metadata row points at the supplier through its table name, id column and
                // row id.
                rowData.MDT_TBL = row1.DataRow.Table.TableName;
                rowData.MDT_ID_COL = "SUP_ID";
                rowData.MDT_ROW_ID = row1.SUP_ID;
            }

            // For example, "30", "F" and "S" give "COD_PAGAM=30;COD_PORTO=F;LCK_SOG=S".
            var cCond = $@"COD_PAGAM={m_CodPag};COD_PORTO={m_CodPor};LCK_SOG={m_LckSog}";

            rowData.MDT_TYP = MetaDataTypes.Properties;
            rowData.MDT_CODE = "MetaData:ElleTra";
            rowData.MDT_C = cCond;
        }
    }
}
