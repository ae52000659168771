/*
 * Runs a set of stored procedures on the ConnexionManager.PlmMain connection that consolidate and
 * transfer feedback data, and adds up the counts they report. Each procedure call follows the same
 * pattern: build a StoredProcedure command, attach a single Int32 output parameter, apply the
 * shared timeout, execute, then add the returned value to a running total. Each call has its own
 * try/catch, so a failing procedure is logged and adds nothing while later procedures still run.
 * FeedbackProcess picks the consolidation steps by enum flags in a fixed order, and the quarantine
 * flag switches most primary procedures to a "_Quarantine" variant. ConsolidPlateNesting,
 * ActionFeedbackCustomer and TransferProcess are separate entry points.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using System;
using System.Data;
using System.Data.Common;

namespace Jalvavel.Processes.Plm.Feedback
{
    /// <summary>
    /// The class has no fields, so its methods share nothing except the constant timeout and the
    /// connection object. One step affects a later one only through the data its procedure leaves
    /// in the database.
    /// </summary>
    internal static class FeedbackConsolidator
    {
        #region Properties
        /// <summary>
        /// DbCommand.CommandTimeout is measured in seconds, so each procedure gets up to 300
        /// seconds (five minutes). The budget applies per command, not per method, so a
        /// FeedbackProcess run with every flag set and several slow procedures can take many times
        /// this long. Changing the value here changes it for every call in the class.
        /// </summary>
        public static int CommandTimeout { get => 300; }
        #endregion

        #region Methods


        /// <summary>
        /// Tests each flag in columns and runs the matching consolidation step in a fixed order:
        /// workstation, packet, project, drawing, assembly, part, profile, material, treatment,
        /// bar, fabjob, employee. It returns the sum of all counts. The default runs every step
        /// whose flag FbkConsolKind.All contains. The order matters if a later procedure reads rows
        /// that an earlier one writes, so reordering these checks can change the results.
        /// </summary>
        public static int FeedbackProcess(FbkConsolKind columns = FbkConsolKind.All, bool quarantine = false)
        {
            // Starts at zero. A return of 0 can mean no flag was selected, no procedure found
            // anything, or every step failed and was only logged.
            int quantityConsolidated = 0;
            // A nonzero bitwise AND means the flag is present. For example, columns = Workstation
            // | Part runs only WorkstationConsolidate and PartConsolidate and returns their
            // combined count.
            if ((columns & FbkConsolKind.Workstation) > 0)
                quantityConsolidated += WorkstationConsolidate(quarantine);
            // PacketConsolidate takes no quarantine argument, so this step runs the same procedure
            // whether or not quarantine is set.
            if ((columns & FbkConsolKind.Packet) > 0)
                quantityConsolidated += PacketConsolidate();
            // ProjectConsolidate, DrawingConsolidate, AssemblyConsolidate and PartConsolidate each
            // end by running the sales-order-detail required-quantities update. With All selected,
            // that update runs four times in one pass, and its count is added to the total each
            // time.
            if ((columns & FbkConsolKind.Project) > 0)
                quantityConsolidated += ProjectConsolidate(quarantine);
            if ((columns & FbkConsolKind.Drawing) > 0)
                quantityConsolidated += DrawingConsolidate(quarantine);
            if ((columns & FbkConsolKind.Assembly) > 0)
                quantityConsolidated += AssemblyConsolidate(quarantine);
            if ((columns & FbkConsolKind.Part) > 0)
                quantityConsolidated += PartConsolidate(quarantine);
            if ((columns & FbkConsolKind.Profile) > 0)
                quantityConsolidated += ProfileConsolidate(quarantine);
            if ((columns & FbkConsolKind.Material) > 0)
                quantityConsolidated += MaterialConsolidate(quarantine);
            if ((columns & FbkConsolKind.Treatment) > 0)
                quantityConsolidated += TreatmentConsolidate(quarantine);
            if ((columns & FbkConsolKind.Bar) > 0)
                quantityConsolidated += BarConsolidate(quarantine);
            // The Mef flag selects FabjobConsolidate.
            if ((columns & FbkConsolKind.Mef) > 0)
                quantityConsolidated += FabjobConsolidate(quarantine);
            // Employee consolidation runs last and has no quarantine variant.
            if ((columns & FbkConsolKind.Employee) > 0)
                quantityConsolidated += EmployeeConsolidate();
            // The total adds counts from different procedures, so one record handled by two steps
            // is counted twice. It is not a count of distinct records.
            return quantityConsolidated;
        }

        /// <summary>
        /// Runs a single nesting consolidation procedure and returns the count it reports.
        /// FeedbackProcess does not call this method, so it runs only when a caller invokes it
        /// directly.
        /// </summary>
        public static int ConsolidPlateNesting(bool quarantine = false)
        {
            int quantityConsolidated = 0;
            // Any exception from building, executing or reading the command is caught below. The
            // method then returns whatever was added before the failure, which here is 0.
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidTreatmentNesting";
                // The quarantine flag swaps in a differently named procedure. The rest of the
                // call, including the output parameter name, stays the same, so both procedures
                // must declare the same parameter.
                if (quarantine)
                    cmdTxt = "Plm_Feedback_ConsolidTreatmentNesting_Quarantine";

                // The command text is a procedure name, not SQL. Setting
                // CommandType.StoredProcedure on the next line makes the provider run it as a
                // procedure call.
                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                // The only parameter added is an Int32 output, so the procedure receives no input
                // from here. The parameter name must match the name the procedure declares, or the
                // provider cannot bind it.
                var output = command.CreateParameter();
                output.ParameterName = "@outputp";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                // Set before ExecuteNonQuery, because the timeout must be in place when the
                // command starts.
                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // The output value is read only after execution, and an exception skips this line.
                // A failed call therefore leaves quantityConsolidated unchanged instead of adding
                // a partial value.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                // Only the top-level message and the first inner exception's message are logged.
                // Deeper inner exceptions and the stack trace are dropped. The exception is
                // swallowed, so callers cannot tell a failure from a zero count.
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                // The third argument is a fixed label that identifies where the entry came from in
                // the log.
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.ConsolidTreatmentNesting", "");
            }
            return quantityConsolidated;
        }

        /// <summary>
        /// Runs one stored procedure with no parameters and returns nothing. Callers get no count
        /// and no error, because failures are only written to the log.
        /// </summary>
        public static void ActionFeedbackCustomer()
        {
            try
            {
                string cmdTxt = "Eyeshot_ActionFeedbackCustomer";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;
                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.ActionFeedback", "");
            }
        }

        /// <summary>
        /// Runs four transfer procedures in a fixed order: bar, drawing, assembly, part. It returns
        /// the sum of their counts. Each has its own try/catch, so a failure in one does not stop
        /// the rest. For example, if they report 3, throw, 2 and 0, the method returns 5 and logs
        /// one error. Only the bar transfer has a quarantine variant.
        /// </summary>
        public static int TransferProcess(bool quarantine = false)
        {
            // A single total for all four transfers, added to block by block.
            int quantityConsolidated = 0;
            {
                try
                {
                    string cmdTxt = "Plm_Feedback_TransferBar";
                    // The quarantine flag affects only this first transfer. The drawing, assembly
                    // and part transfers below always run the same procedure.
                    if (quarantine)
                        cmdTxt = "Plm_Feedback_TransferBar_Quarantine";

                    DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                    command.CommandType = CommandType.StoredProcedure;

                    var output = command.CreateParameter();
                    output.ParameterName = "@outputp";
                    output.DbType = System.Data.DbType.Int32;
                    output.Direction = System.Data.ParameterDirection.Output;
                    command.Parameters.Add(output);

                    command.CommandTimeout = CommandTimeout;
                    command.ExecuteNonQuery();

                    // The bar transfer count goes into the shared total before the drawing
                    // transfer starts.
                    quantityConsolidated += output.Value.ToInt32();
                }
                catch (Exception ex)
                {
                    // The log text is built the same way as in the other catch blocks: the message
                    // plus, if present, the first inner message on a new line.
                    string errLog = ex.Message;
                    if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                    Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.TransferBars", "");
                }
            }
            {
                try
                {
                    // This procedure name has no quarantine alternative, so it runs identically
                    // for both values of the flag.
                    string cmdTxt = "Eyeshot_Feedback_TransferDrawing";

                    DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                    command.CommandType = CommandType.StoredProcedure;

                    var output = command.CreateParameter();
                    output.ParameterName = "@outputp";
                    output.DbType = System.Data.DbType.Int32;
                    output.Direction = System.Data.ParameterDirection.Output;
                    command.Parameters.Add(output);

                    command.CommandTimeout = CommandTimeout;
                    command.ExecuteNonQuery();

                    // The drawing transfer's count is added to whatever the bar transfer
                    // contributed, which is 0 if that step failed.
                    quantityConsolidated += output.Value.ToInt32();
                }
                catch (Exception ex)
                {
                    string errLog = ex.Message;
                    if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                    Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.TransferBars", "");
                }
            }
            {
                try
                {
                    // The assembly transfer runs even if both earlier transfers threw.
                    string cmdTxt = "Eyeshot_Feedback_TransferAssembly";

                    DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                    command.CommandType = CommandType.StoredProcedure;

                    var output = command.CreateParameter();
                    output.ParameterName = "@outputp";
                    output.DbType = System.Data.DbType.Int32;
                    output.Direction = System.Data.ParameterDirection.Output;
                    command.Parameters.Add(output);

                    command.CommandTimeout = CommandTimeout;
                    command.ExecuteNonQuery();

                    quantityConsolidated += output.Value.ToInt32();
                }
                catch (Exception ex)
                {
                    string errLog = ex.Message;
                    if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                    Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.TransferBars", "");
                }
            }
            {
                try
                {
                    // The part transfer runs last, so it sees any rows the three earlier transfers
                    // changed.
                    string cmdTxt = "Eyeshot_Feedback_TransferPart";

                    DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                    command.CommandType = CommandType.StoredProcedure;

                    var output = command.CreateParameter();
                    output.ParameterName = "@outputp";
                    output.DbType = System.Data.DbType.Int32;
                    output.Direction = System.Data.ParameterDirection.Output;
                    command.Parameters.Add(output);

                    command.CommandTimeout = CommandTimeout;
                    command.ExecuteNonQuery();

                    quantityConsolidated += output.Value.ToInt32();
                }
                catch (Exception ex)
                {
                    string errLog = ex.Message;
                    if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                    Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.TransferBars", "");
                }
            }

            // Returns the combined count of every transfer that completed without an exception.
            return quantityConsolidated;
        }

        /// <summary>
        /// Runs two procedures in sequence: the assembly consolidation, which is quarantine-aware,
        /// and then the sales-order-detail required-quantities update. Their counts are summed. The
        /// update runs even if the consolidation failed, so it may work on data the first step
        /// never changed.
        /// </summary>
        internal static int AssemblyConsolidate(bool quarantine = false)
        {
            int quantityConsolidated = 0;
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidAssembly";
                // Only the consolidation procedure swaps to its quarantine variant. The update
                // procedure below never does.
                if (quarantine)
                    cmdTxt = "Plm_Feedback_ConsolidAssembly_Quarantine";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputp";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // The count is added only if ExecuteNonQuery completed and the value was read
                // without throwing.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Assembly", "");
            }
            // A separate try block, so an exception in the consolidation above does not skip this
            // update.
            try
            {
                // The same update procedure is called from ProjectConsolidate, DrawingConsolidate
                // and PartConsolidate. Each call adds its count to that method's result.
                string cmdTxt = "Plm_Feedback_UpdateSalesOrderDetailRequiredQuantities";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputp";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // For example, if the consolidation reported 7 and the update reports 4, the
                // method returns 11.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Assembly", "");
            }
            // Returns 0 only if both steps reported 0 or both failed.
            return quantityConsolidated;
        }
        /// <summary>
        /// Runs a single bar consolidation procedure, with a quarantine variant, and returns its
        /// count. It returns 0 if the call throws.
        /// </summary>
        internal static int BarConsolidate(bool quarantine = false)
        {
            int quantityConsolidated = 0;
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidBar";
                if (quarantine)
                    cmdTxt = "Plm_Feedback_ConsolidBar_Quarantine";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputp";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // There is only one step, so the return value is exactly this procedure's output.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.ConsoliBar", "");
            }
            return quantityConsolidated;
        }
        /// <summary>
        /// Consolidates drawings and then runs the sales-order-detail required-quantities update,
        /// summing both counts. Each step has its own try/catch, and the update ignores the
        /// quarantine flag.
        /// </summary>
        internal static int DrawingConsolidate(bool quarantine = false)
        {
            int quantityConsolidated = 0;
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidDrawing";
                if (quarantine)
                    cmdTxt = "Plm_Feedback_ConsolidDrawing_Quarantine";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                // This procedure's output parameter is named @outputC. The name must match what
                // the procedure declares.
                output.ParameterName = "@outputC";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // The consolidation count is added before the update is attempted.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Drawing", "");
            }
            // Runs whether or not the drawing consolidation succeeded.
            try
            {
                string cmdTxt = "Plm_Feedback_UpdateSalesOrderDetailRequiredQuantities";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputC";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // The update's count is added to the drawing total. In a full FeedbackProcess run,
                // this update also runs from the project, assembly and part steps.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Drawing", "");
            }
            // Returns the consolidation count plus the update count, each counted only if its call
            // completed.
            return quantityConsolidated;
        }

        internal static int EmployeeConsolidate()
        {
            int quantityConsolidated = 0;
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidEmployee";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputC";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // The only contribution, so the method's result equals this value when the call
                // succeeds.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Employee", "");
            }
            return quantityConsolidated;
        }
        /// <summary>
        /// Runs the fabjob consolidation procedure, or its quarantine variant, and returns the
        /// count it reports. FeedbackProcess calls it when the Mef flag is set.
        /// </summary>
        internal static int FabjobConsolidate(bool quarantine = false)
        {
            int quantityConsolidated = 0;
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidFabjob";
                if (quarantine)
                    cmdTxt = "Plm_Feedback_ConsolidFabjob_Quarantine";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputC";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // The result is this procedure's output alone, or 0 after a logged failure.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Fabjob", "");
            }
            return quantityConsolidated;
        }

        internal static int MaterialConsolidate(bool quarantine = false)
        {
            int quantityConsolidated = 0;
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidMaterial";
                if (quarantine)
                    cmdTxt = "Plm_Feedback_ConsolidMaterial_Quarantine";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputC";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // If execution throws, this line is skipped and the method returns 0.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Material", "");
            }
            return quantityConsolidated;
        }
        /// <summary>
        /// Runs the packet consolidation procedure and returns its count. There is no quarantine
        /// parameter, so the same procedure runs in both FeedbackProcess modes.
        /// </summary>
        internal static int PacketConsolidate()
        {
            int quantityConsolidated = 0;
            {
                try
                {
                    string cmdTxt = "Plm_Feedback_ConsolidPacket";

                    DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                    command.CommandType = CommandType.StoredProcedure;

                    var output = command.CreateParameter();
                    output.ParameterName = "@outputC";
                    output.DbType = System.Data.DbType.Int32;
                    output.Direction = System.Data.ParameterDirection.Output;
                    command.Parameters.Add(output);

                    command.CommandTimeout = CommandTimeout;
                    command.ExecuteNonQuery();

                    // The single step's output becomes the method's result.
                    quantityConsolidated += output.Value.ToInt32();
                }
                catch (Exception ex)
                {
                    string errLog = ex.Message;
                    if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                    Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Packet", "");
                }
            }
            return quantityConsolidated;
        }
        /// <summary>
        /// Consolidates parts, with a quarantine variant, and then runs the sales-order-detail
        /// required-quantities update. It returns the sum of both counts. Each step catches and
        /// logs its own errors, so the update is attempted even after a failed consolidation.
        /// </summary>
        internal static int PartConsolidate(bool quarantine = false)
        {
            int quantityConsolidated = 0;
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidPart";
                if (quarantine)
                    cmdTxt = "Plm_Feedback_ConsolidPart_Quarantine";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputC";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // The part count is added before the update step.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Part", "");
            }
            // The required-quantities update is the same one that follows the project, drawing and
            // assembly steps. It never uses a quarantine variant.
            try
            {
                string cmdTxt = "Plm_Feedback_UpdateSalesOrderDetailRequiredQuantities";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputC";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // For example, 10 parts consolidated plus 3 from the update gives a return value
                // of 13.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Part", "");
            }
            return quantityConsolidated;
        }
        internal static int ProfileConsolidate(bool quarantine = false)
        {
            int quantityConsolidated = 0;
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidProfile";
                if (quarantine)
                    cmdTxt = "Plm_Feedback_ConsolidProfile_Quarantine";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputProfile";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // The only step, so the result is this value, or 0 after a logged failure.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Profile", "");
            }
            return quantityConsolidated;
        }
        /// <summary>
        /// Consolidates projects, with a quarantine variant, and then runs the sales-order-detail
        /// required-quantities update. The two counts are summed. FeedbackProcess runs this step
        /// before drawings, assemblies and parts, so this is the first place the update runs in a
        /// full pass.
        /// </summary>
        internal static int ProjectConsolidate(bool quarantine = false)
        {
            int quantityConsolidated = 0;
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidProject";
                if (quarantine)
                    cmdTxt = "Plm_Feedback_ConsolidProject_Quarantine";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputp";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // The project count is added before the update runs.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Project", "");
            }
            // Independent of the step above. An exception there does not stop this update.
            try
            {
                string cmdTxt = "Plm_Feedback_UpdateSalesOrderDetailRequiredQuantities";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputp";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // The update count adds to the project count in this method's result.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Project", "");
            }
            return quantityConsolidated;
        }
        internal static int TreatmentConsolidate(bool quarantine = false)
        {
            int quantityConsolidated = 0;
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidTreatment";
                if (quarantine)
                    cmdTxt = "Plm_Feedback_ConsolidTreatment_Quarantine";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputC";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // If the call throws, nothing is added and the method returns 0.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.ConsolidTreatment", "");
            }
            return quantityConsolidated;
        }

        /// <summary>
        /// Runs four workstation procedures in order: the main consolidation, then the Temp, Send
        /// and Finalize procedures. It returns the sum of their counts. Only the first swaps to a
        /// quarantine variant. Each has its own try/catch, so the later procedures still run after
        /// an earlier failure. For example, counts of 4, 0, 2 and 1 with no errors return 7.
        /// </summary>
        internal static int WorkstationConsolidate(bool quarantine = false)
        {
            int quantityConsolidated = 0;
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidWorkstation";
                // The quarantine flag changes only this first procedure. The Temp, Send and
                // Finalize calls below use fixed names.
                if (quarantine)
                    cmdTxt = "Plm_Feedback_ConsolidWorkstation_Quarantine";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputp";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // The main consolidation count is added before the Temp procedure runs.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Workstation", "");
            }
            // The Temp procedure runs even if the main consolidation threw.
            try
            {
                // This name has no quarantine alternative, so this step is the same in both modes.
                string cmdTxt = "Plm_Feedback_ConsolidWorkstationTemp";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputp";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Workstation", "");
            }
            // The Send step comes after Temp. Any dependency between them exists only through the
            // data the procedures leave in the database.
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidWorkstationSend";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputp";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // The Send count is added to the running workstation total.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Workstation", "");
            }
            // Finalize runs last, after the other three have either completed or failed and been
            // logged.
            try
            {
                string cmdTxt = "Plm_Feedback_ConsolidWorkstationFinalize";

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                command.CommandType = CommandType.StoredProcedure;

                var output = command.CreateParameter();
                output.ParameterName = "@outputp";
                output.DbType = System.Data.DbType.Int32;
                output.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(output);

                command.CommandTimeout = CommandTimeout;
                command.ExecuteNonQuery();

                // The Finalize count completes the sum of all four workstation procedures.
                quantityConsolidated += output.Value.ToInt32();
            }
            catch (Exception ex)
            {
                string errLog = ex.Message;
                if (ex.InnerException != null) errLog += Environment.NewLine + ex.InnerException.Message;
                Log.WriteLog(LogEventType.Error, errLog, "FeedbackConsolidator.Workstation", "");
            }
            // Returns the total from all four workstation procedures. Each one that threw
            // contributes 0.
            return quantityConsolidated;
        }

        #endregion
    }
}
