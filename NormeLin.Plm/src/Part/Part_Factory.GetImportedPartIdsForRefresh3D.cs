/*
 * Each method builds a command text from fixed fragments in a set order, turns it into a DbCommand
 * on one of two ConnexionManager connections (Default or PlmMain), binds its inputs and returns
 * the table that comes back. The company/id query binds two integers. The four list queries bind a
 * List<SqlDataRecord> as one table parameter, and the application-wide query binds nothing but
 * raises the timeout. GetItemQuantityError writes cpyId into the text itself, and the last two
 * methods send one stored text through GetSPSchemaParam. Seven methods assign the shared static
 * _da directly and the other two pass it by ref, so concurrent or interleaved calls share that one
 * field.
 */
using Microsoft.SqlServer.Server;
using NormeLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Builds the query line by line, each fragment ending in a newline, then binds bridadorId and
        /// cpyId as integer parameters. With unComputedOnly false every matching row is returned;
        /// with true, only those the added filter keeps.
        /// </summary>
        public static System.Data.DataTable GetImportedPartIdsForRefresh3D(int cpyId, int bridadorId, bool unComputedOnly = false)
        {
            DbCommand b;
            DataTable result;
            SP_DataTable sP_DataTable = null;
            try
            {
                // The text grows by concatenation in exactly the order listed, so moving or
                // dropping a line changes the statement sent. The newline after each fragment
                // keeps the last token of one fragment from running into the first token of the
                // next.
                string text = string.Empty;
                text = text + global::lm.iwe(2327500) + Environment.NewLine;
                text = text + global::lm.iwe(2327176) + Environment.NewLine;
                text = text + global::lm.iwe(2327260) + Environment.NewLine;
                text = text + global::lm.iwe(2327187) + Environment.NewLine;
                text = text + global::lm.iwe(2327365) + Environment.NewLine;
                text = text + global::lm.iwe(2327127) + Environment.NewLine;
                text = text + global::lm.iwe(2327509) + Environment.NewLine;
                text = text + global::lm.iwe(2327242) + Environment.NewLine;
                text = text + global::lm.iwe(2327165) + Environment.NewLine;
                // With unComputedOnly false the text has ten fragments. With true it has twelve,
                // and the two extra ones go after the nine shared fragments and before the closing
                // one.
                if (unComputedOnly)
                {
                    text = text + global::lm.iwe(2328000) + Environment.NewLine;
                    text = text + global::lm.iwe(2328006) + Environment.NewLine;
                }
                text = text + global::lm.iwe(2327971) + Environment.NewLine;
                // GetCommand turns the finished text into a DbCommand on the Default connection.
                // Parameters can only be attached once this object exists, so binding has to
                // follow this call.
                b = ConnexionManager.Default.GetCommand(text);
                // Both integers are bound by name, bridadorId first and then cpyId. The names come
                // from stored keys and have to agree with the names used in the text built above.
                ConnexionManager.Default.AddIntParameter(b, global::lm.iwe(2327939), bridadorId);
                ConnexionManager.Default.AddIntParameter(b, global::lm.iwe(2327947), cpyId);
                // _da is assigned as a side effect of every query in this class and is shared
                // static state; the table itself comes back through the ref argument, which stays
                // null if the adapter does not fill it.
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(b, ref sP_DataTable);
                // result is assigned inside the try so that it is definitely assigned on the only
                // path that reaches the return, since the catch always leaves by throwing.
                result = sP_DataTable;
            }
            catch
            {
                // A bare throw rethrows the same exception with its original stack trace, so
                // failures from GetCommand, the parameter calls or the fill reach the caller as
                // raised.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Follows the same pattern as the company query but runs on PlmMain, and the caller's
        /// records are bound as a single table-valued parameter instead of integers.
        /// </summary>
        public static System.Data.DataTable GetPartsPartIdsForRefresh3D(List<SqlDataRecord> partList, bool unComputedOnly = false)
        {
            DbCommand b;
            DataTable result;
            SP_DataTable sP_DataTable = null;
            try
            {
                string text = string.Empty;
                text = text + global::lm.iwe(2327792) + Environment.NewLine;
                text = text + global::lm.iwe(2327781) + Environment.NewLine;
                text = text + global::lm.iwe(2327820) + Environment.NewLine;
                text = text + global::lm.iwe(2327928) + Environment.NewLine;
                // Only this fragment depends on unComputedOnly. With false the text is six
                // fragments (four before this point and two after), and with true it is seven.
                if (unComputedOnly)
                {
                    text = text + global::lm.iwe(2327773) + Environment.NewLine;
                }
                text = text + global::lm.iwe(2327737) + Environment.NewLine;
                text = text + global::lm.iwe(2327702) + Environment.NewLine;
                b = ConnexionManager.PlmMain.GetCommand(text);
                // AddTableParameter receives the parameter name, the records and a second stored
                // string. This method passes partList through untouched, with no filtering or
                // deduplication of its own.
                ConnexionManager.PlmMain.AddTableParameter(b, global::lm.iwe(2327681), partList, global::lm.iwe(2327686));
                // The table comes back through the ref argument, exactly as in the company query,
                // and is returned as a DataTable.
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(b, ref sP_DataTable);
                result = sP_DataTable;
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Works like the parts query, but the text has five shared fragments before the optional
        /// one. That gives seven fragments with unComputedOnly false and eight with true.
        /// </summary>
        public static System.Data.DataTable GetAssembliesPartIdsForRefresh3D(List<SqlDataRecord> assemblyList, bool unComputedOnly = false)
        {
            DbCommand b;
            DataTable result;
            SP_DataTable sP_DataTable = null;
            try
            {
                string text = string.Empty;
                text = text + global::lm.iwe(2327571) + Environment.NewLine;
                text = text + global::lm.iwe(2327665) + Environment.NewLine;
                text = text + global::lm.iwe(2327591) + Environment.NewLine;
                text = text + global::lm.iwe(2327628) + Environment.NewLine;
                text = text + global::lm.iwe(2328560) + Environment.NewLine;
                if (unComputedOnly)
                {
                    text = text + global::lm.iwe(2328543) + Environment.NewLine;
                }
                text = text + global::lm.iwe(2328507) + Environment.NewLine;
                text = text + global::lm.iwe(2328451) + Environment.NewLine;
                b = ConnexionManager.PlmMain.GetCommand(text);
                // assemblyList is bound the same way partList is above, under its own parameter
                // name and second string.
                ConnexionManager.PlmMain.AddTableParameter(b, global::lm.iwe(2328430), assemblyList, global::lm.iwe(2328419));
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(b, ref sP_DataTable);
                result = sP_DataTable;
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// This variant has six shared fragments before the optional filter, so the text has eight
        /// fragments with unComputedOnly false and nine with true.
        /// </summary>
        public static System.Data.DataTable GetDrawingsPartIdsForRefresh3D(List<SqlDataRecord> drawingList, bool unComputedOnly = false)
        {
            DbCommand b;
            DataTable result;
            SP_DataTable sP_DataTable = null;
            try
            {
                string text = string.Empty;
                text = text + global::lm.iwe(2328267) + Environment.NewLine;
                text = text + global::lm.iwe(2328413) + Environment.NewLine;
                text = text + global::lm.iwe(2331207) + Environment.NewLine;
                text = text + global::lm.iwe(2331187) + Environment.NewLine;
                text = text + global::lm.iwe(2328336) + Environment.NewLine;
                text = text + global::lm.iwe(2328251) + Environment.NewLine;
                // The optional fragment always lands after all six shared ones and before the two
                // closing ones, whatever the list contains.
                if (unComputedOnly)
                {
                    text = text + global::lm.iwe(2332147) + Environment.NewLine;
                }
                text = text + global::lm.iwe(2332064) + Environment.NewLine;
                text = text + global::lm.iwe(2332031) + Environment.NewLine;
                b = ConnexionManager.PlmMain.GetCommand(text);
                // drawingList becomes the table parameter. As in the other list queries, it is the
                // only input the command receives.
                ConnexionManager.PlmMain.AddTableParameter(b, global::lm.iwe(2332032), drawingList, global::lm.iwe(2332055));
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(b, ref sP_DataTable);
                result = sP_DataTable;
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// The fragment layout matches the parts query: four shared fragments, the optional one,
        /// then two closing ones, for six or seven in total.
        /// </summary>
        public static System.Data.DataTable GetProjectsPartIdsForRefresh3D(List<SqlDataRecord> projectList, bool unComputedOnly = false)
        {
            DbCommand b;
            DataTable result;
            SP_DataTable sP_DataTable = null;
            try
            {
                string text = string.Empty;
                text = text + global::lm.iwe(2331956) + Environment.NewLine;
                text = text + global::lm.iwe(2331841) + Environment.NewLine;
                text = text + global::lm.iwe(2331868) + Environment.NewLine;
                text = text + global::lm.iwe(2331874) + Environment.NewLine;
                if (unComputedOnly)
                {
                    text = text + global::lm.iwe(2331829) + Environment.NewLine;
                }
                text = text + global::lm.iwe(2331754) + Environment.NewLine;
                text = text + global::lm.iwe(2331719) + Environment.NewLine;
                b = ConnexionManager.PlmMain.GetCommand(text);
                // projectList is bound as the single table parameter on PlmMain, after the command
                // has been created.
                ConnexionManager.PlmMain.AddTableParameter(b, global::lm.iwe(2331762), projectList, global::lm.iwe(2331767));
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(b, ref sP_DataTable);
                result = sP_DataTable;
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Takes no inputs and has no unComputedOnly switch, so every call sends the same
        /// six-fragment text on the Default connection with no parameters.
        /// </summary>
        public static System.Data.DataTable GetApplicationPartIdsForRefresh3D()
        {
            DbCommand b;
            DataTable result;
            SP_DataTable sP_DataTable = null;
            try
            {
                string text = string.Empty;
                text = text + global::lm.iwe(2332603) + Environment.NewLine;
                text = text + global::lm.iwe(2332576) + Environment.NewLine;
                text = text + global::lm.iwe(2332610) + Environment.NewLine;
                text = text + global::lm.iwe(2331682) + Environment.NewLine;
                text = text + global::lm.iwe(2332668) + Environment.NewLine;
                text = text + global::lm.iwe(2331666) + Environment.NewLine;
                b = ConnexionManager.Default.GetCommand(text);
                // CommandTimeout is measured in seconds, so this query may run up to 200 seconds
                // before the provider stops it. The other methods keep whatever timeout GetCommand
                // gives them.
                b.CommandTimeout = 200;
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(b, ref sP_DataTable);
                result = sP_DataTable;
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Unlike the methods above, this one has no try/catch and binds no parameters. An
        /// exception still reaches the caller unchanged, which is the same outcome the bare rethrow
        /// gives elsewhere.
        /// </summary>
        public static DataTable GetItemQuantityError(int cpyId)
        {
            DbCommand b;
            string text = string.Empty;
            SP_DataTable sP_DataTable = null;
            // The text is built from forty-nine fragment lines, and two of those lines also carry
            // cpyId.
            text = text + global::lm.iwe(2332422) + Environment.NewLine;
            text = text + global::lm.iwe(2332447) + Environment.NewLine;
            text = text + global::lm.iwe(2332389) + Environment.NewLine;
            text = text + global::lm.iwe(2332364) + Environment.NewLine;
            text = text + global::lm.iwe(2332383) + Environment.NewLine;
            text = text + global::lm.iwe(2332967) + Environment.NewLine;
            text = text + global::lm.iwe(2332942) + Environment.NewLine;
            text = text + global::lm.iwe(2332949) + Environment.NewLine;
            text = text + global::lm.iwe(2334005) + Environment.NewLine;
            text = text + global::lm.iwe(2333965) + Environment.NewLine;
            text = text + global::lm.iwe(2333971) + Environment.NewLine;
            text = text + global::lm.iwe(2332822) + Environment.NewLine;
            text = text + global::lm.iwe(2332786) + Environment.NewLine;
            text = text + global::lm.iwe(2332737) + Environment.NewLine;
            text = text + global::lm.iwe(2332323) + Environment.NewLine;
            text = text + global::lm.iwe(2332259) + Environment.NewLine;
            text = text + global::lm.iwe(2332207) + Environment.NewLine;
            text = text + global::lm.iwe(2333038) + Environment.NewLine;
            text = text + global::lm.iwe(2333046) + Environment.NewLine;
            text = text + global::lm.iwe(2333018) + Environment.NewLine;
            text = text + global::lm.iwe(2332875) + Environment.NewLine;
            text = text + global::lm.iwe(2332759) + Environment.NewLine;
            text = text + global::lm.iwe(2332677) + Environment.NewLine;
            text = text + global::lm.iwe(2333513) + Environment.NewLine;
            text = text + global::lm.iwe(2334082) + Environment.NewLine;
            text = text + global::lm.iwe(2334052) + Environment.NewLine;
            text = text + global::lm.iwe(2333720) + Environment.NewLine;
            text = text + global::lm.iwe(2334624) + Environment.NewLine;
            text = text + global::lm.iwe(2334584) + Environment.NewLine;
            // cpyId goes straight after this fragment and before the newline, as its decimal
            // digits. For cpyId 42, this line becomes the fragment followed by 42.
            text = text + global::lm.iwe(2333695) + cpyId.ToString() + Environment.NewLine;
            text = text + global::lm.iwe(2333551) + Environment.NewLine;
            text = text + global::lm.iwe(2333629) + Environment.NewLine;
            text = text + global::lm.iwe(2332908) + Environment.NewLine;
            // This fragment, like several others here, appears at more than one point in the text.
            // Each occurrence is concatenated in place, so every repeat is part of the final
            // statement.
            text = text + global::lm.iwe(2332875) + Environment.NewLine;
            text = text + global::lm.iwe(2332857) + Environment.NewLine;
            text = text + global::lm.iwe(2333936) + Environment.NewLine;
            text = text + global::lm.iwe(2333770) + Environment.NewLine;
            // This is the second place cpyId is written into the text. Both places use the same
            // argument, so they always carry the same number.
            text = text + global::lm.iwe(2333803) + cpyId.ToString() + Environment.NewLine;
            text = text + global::lm.iwe(2333791) + Environment.NewLine;
            text = text + global::lm.iwe(2333730) + Environment.NewLine;
            text = text + global::lm.iwe(2333791) + Environment.NewLine;
            text = text + global::lm.iwe(2332182) + Environment.NewLine;
            text = text + global::lm.iwe(2333151) + Environment.NewLine;
            text = text + global::lm.iwe(2333090) + Environment.NewLine;
            text = text + global::lm.iwe(2332559) + Environment.NewLine;
            text = text + global::lm.iwe(2332487) + Environment.NewLine;
            text = text + global::lm.iwe(2332427) + Environment.NewLine;
            text = text + global::lm.iwe(2332364) + Environment.NewLine;
            text = text + global::lm.iwe(2332942) + Environment.NewLine;
            // The command is created on the Default connection with nothing bound, because both
            // cpyId values are already inside the text.
            b = ConnexionManager.Default.GetCommand(text);
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(b, ref sP_DataTable);
            return sP_DataTable;
        }

        public static DataTable GetPartToolRevisionError()
        {
            // The whole command comes from one stored string and is passed to GetSPSchemaParam
            // with false as its last argument; _da is updated by reference as in the other
            // methods.
            string commandText = global::lm.iwe(2335468);
            return ConnexionManager.PlmMain.GetSPSchemaParam(ref _da, commandText, false);
        }

        /// <summary>
        /// Differs from GetPartToolRevisionError only in which stored text it sends. The
        /// connection, the false argument and the ref _da all match.
        /// </summary>
        public static DataTable GetPartRevisionError()
        {
            string commandText = global::lm.iwe(2339570);
            return ConnexionManager.PlmMain.GetSPSchemaParam(ref _da, commandText, false);
        }
    }
}
