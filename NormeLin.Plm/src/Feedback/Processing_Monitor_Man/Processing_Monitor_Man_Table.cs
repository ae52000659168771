/*
 * Describes how rows of the VIEW_PROCESSING_MONITORING_MANUAL view, keyed on PARENT_ID, are read
 * and written. Saving goes to Processing_Monitor_Man_Factory.Save. When that save builds the SQL
 * for a row, the update and delete commands are extended with statements on the REES_MFT_PTA_TP
 * traceability table. On update, the traceability statements are added only when the row allows
 * its tracking id to be edited and its @TRP_NUMBER field has changed. Three helpers set or flip
 * the validation state of every row in the table.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.Processing_Monitor_Man
{
#region "Table"


    public class Processing_Monitor_Man_Table : Table<Processing_Monitor_Man_Row>
    {

        public Processing_Monitor_Man_Table(SP_DataTable dt)
            : base(dt)
        {
        }
        public Processing_Monitor_Man_Table()
            : base()
        {
        }
        protected override void SetDescription()
        {
            // The view name and PARENT_ID serve both as the key and as sChampId, so rows are
            // identified by PARENT_ID alone.
            nomTable = "VIEW_PROCESSING_MONITORING_MANUAL";
            //Cree les champs par défaut 
            CreateStandardColumn("CRE_DATE", "CRE_USER", "MOD_DATE", "MOD_USER");
            //Remplir la clé
            CreateKey("PARENT_ID");
            sChampId = "PARENT_ID" ;
            //Liste des champs
            CreateColumn("ITEM_MARK", "MF_STATUS", "USER_NAME", "PMM_COMMENT", "MFW_BEG_DATE", "MFW_END_DATE", "MFW_COMMENT", "MFR_LAST_DATE_TIME", "WS_ID", "WSS_IDENT", "AGD_OPERATION", "AGD_NAME", "WC_BEG_DATE", "WC_END_DATE", "WCT_DESCRIPTION", "WST_DESCRIPTION", "MF_NAME", "MF_MARK", "MF_GENERIC_ID", "MF_SUBASS_ID", "MF_FABRIC_PROCESS_ID", "TRAC_NUMBER", "TRAC_SUPPLIER");
        }

        protected override void GoFactorySave()
        {
            // Saving goes through the factory rather than the base implementation, and null is
            // passed as the second argument.
            Processing_Monitor_Man_Factory.Save(this, null);
        }

        protected override System.Data.Common.DbCommand BuildUpdateCommand(NormeLin.SP_DataRow row)
        {
            System.Data.Common.DbCommand cmd = null;
            // The generic row is converted to the typed row so that its traceability helpers can
            // be called.
            Processing_Monitor_Man_Row curRow = row.ToSpRow<Processing_Monitor_Man_Row>();

            // Traceability statements are added only when the row allows its tracking id to be
            // edited and @TRP_NUMBER is marked as updated; every other path returns the plain base
            // update.
            if (curRow.IsAssPPTrackingIdEditable())
            {
                if (curRow.IsFieldUpdate("@TRP_NUMBER"))
                {
                    List<AssemblyTrackingInfo> traceabilityList = curRow.GetTraceabilityList();
                    // The extra text always starts with a DELETE on REES_MFT_PTA_TP, followed by
                    // one INSERT per tracking entry, so the traceability rows are rewritten from
                    // the list inside the same command.
                    string cmdTraceabilityNumberAdd = "DELETE FROM REES_MFT_PTA_TP" + System.Environment.NewLine;
                                                      
                    if (traceabilityList != null && traceabilityList.Count>0)
                    {
                        int traceIndex = 0;
                        foreach (AssemblyTrackingInfo trackingInfo in traceabilityList)
                        {
                            // Placeholder names carry the entry's position. For example, two
                            // entries give INSERTs using @TRP_NUMBER_0/@TRP_SUPPLIER_0 and
                            // @TRP_NUMBER_1/@TRP_SUPPLIER_1; an empty or null list leaves only the
                            // DELETE.
                            cmdTraceabilityNumberAdd = cmdTraceabilityNumberAdd
                                + " INSERT INTO REES_MFT_PTA_TP (TRP_NUMBER, TRP_SUPPLIER) VALUES "
                                + "(@TRP_NUMBER_" + traceIndex + ", @TRP_SUPPLIER_" + traceIndex + ");"
                                + System.Environment.NewLine;
                            traceIndex++;
                        }

                    }

                    
                    cmd = base.BuildUpdateCommand(row);
                    // The traceability text is appended after the base update text, so one command
                    // runs the update first and then the DELETE and INSERTs.
                    cmd.CommandText = cmd.CommandText + System.Environment.NewLine + cmdTraceabilityNumberAdd;

                    if (traceabilityList != null)
                    {
                        // Parameters are created in the same order and with the same indexes as
                        // the INSERT placeholders, and both values are trimmed with ToTrim before
                        // binding.
                        for (int i = 0; i < traceabilityList.Count; i++)
                        {
                            System.Data.Common.DbParameter numberParameter = cmd.CreateParameter();
                            numberParameter.ParameterName = "@TRP_NUMBER_" + i;
                            numberParameter.Value = traceabilityList[i].TrackingNumber.ToTrim();
                            cmd.Parameters.Add(numberParameter);

                            System.Data.Common.DbParameter supplierParameter = cmd.CreateParameter();
                            supplierParameter.ParameterName = "@TRP_SUPPLIER_" + i;
                            supplierParameter.Value = traceabilityList[i].Supplier.ToTrim();
                            cmd.Parameters.Add(supplierParameter);
                        }
                    }

                    // This relies on the base command already holding a parameter named
                    // @TRP_NUMBER; that parameter is sent as DBNull, while the numbers travel in
                    // the indexed parameters.
                    cmd.Parameters["@TRP_NUMBER"].Value = DBNull.Value;
                }
                else
                {
                    cmd = base.BuildUpdateCommand(row);
                }
            }
            else
            {
                cmd = base.BuildUpdateCommand(row);
            }


            return cmd;
        }
        protected override System.Data.Common.DbCommand BuildDeleteCommand(NormeLin.SP_DataRow row)
        {

            System.Data.Common.DbCommand cmd = base.BuildDeleteCommand(row);

            string deleteTrace = "DELETE FROM REES_MFT_PTA_TP" + System.Environment.NewLine;
            // The trace DELETE is placed before the base delete text, so it runs first within the
            // same command.
            cmd.CommandText = deleteTrace + cmd.CommandText;

            return cmd;
        }


        public void ValidateAll()
        {
            foreach (Processing_Monitor_Man_Row row in this)
                row.Validate();
        }

        public void InvalidateAll()
        {
            foreach (Processing_Monitor_Man_Row row in this)
                row.Invalidate();
        }

        public void InvertValidation()
        {
            // Each row is flipped on its own: validated rows become invalidated and the rest
            // become validated, so a mixed table stays mixed with every state swapped.
            foreach (Processing_Monitor_Man_Row row in this)
                if (row.IsValidated())
                    row.Invalidate();
                else
                    row.Validate();
        }
    }


#endregion
}
