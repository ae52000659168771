/*
 * Loads extra data rows for a list of integer ids and prepares a row table so that selected
 * columns can be edited. GetAdditionalsInformationsForNestdet builds a multi-line query text,
 * binds the whole id list as one parameter, fills an SP_DataTable through the connection and
 * returns it wrapped in a DataView. PrepareEditableColumns takes an already filled table and, for
 * each column it names that exists, lifts the read-only flag and in some cases allows null values;
 * it also installs a single-column primary key when the table has none. GetCuttingFormat and
 * GetCuttingColumns return text only when the 3D cutting module is licensed and an empty string
 * otherwise, so callers can append their result unconditionally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Module;

namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory
    {
        /// <summary>
        /// Runs one parameterised query for the given ids and returns a view over the resulting
        /// table. When no connection is passed, the PLM main connection from ConnexionManager is
        /// used, so callers only need to supply a connection to target another database or reuse an
        /// open one. The id list goes to the command as one list parameter, so the number of ids
        /// does not change the query text. The returned DataView wraps the table filled by the
        /// connection helper, and edits made through the view's rows land in that table.
        /// </summary>
        public static DataView GetAdditionalsInformationsForNestdet(List<int> idList, ConnectionMsSql connection = null)
        {
            // The default value is resolved here, not in the signature, because a field such as
            // ConnexionManager.PlmMain cannot be a compile-time default parameter value.
            if (connection == null)
            {
                connection = ConnexionManager.PlmMain;
            }
            // Starts as null and is filled by the connection helper through the ref argument
            // below; the DataView is built from whatever table the helper leaves here.
            SP_DataTable spTable = null;

            // The query text is assembled from sixteen fragments, one per line.
            string sql = string.Empty;

            // Each fragment is followed by Environment.NewLine, so the fragments stay on separate
            // lines of the command text and the last token of one can never run into the first
            // token of the next.
            sql += global::lm.iwe(1957333) + Environment.NewLine;
            sql += global::lm.iwe(1956381) + Environment.NewLine;
            sql += global::lm.iwe(1957319) + Environment.NewLine;
            sql += global::lm.iwe(1957079) + Environment.NewLine;
            sql += global::lm.iwe(1957018) + Environment.NewLine;
            sql += global::lm.iwe(1957196) + Environment.NewLine;
            sql += global::lm.iwe(1957081) + Environment.NewLine;
            sql += global::lm.iwe(1956387) + Environment.NewLine;
            sql += global::lm.iwe(1956970) + Environment.NewLine;
            sql += global::lm.iwe(1956499) + Environment.NewLine;
            sql += global::lm.iwe(1956935) + Environment.NewLine;
            sql += global::lm.iwe(1956473) + Environment.NewLine;
            sql += global::lm.iwe(1957250) + Environment.NewLine;
            sql += global::lm.iwe(1957247) + Environment.NewLine;
            sql += global::lm.iwe(1956538) + Environment.NewLine;
            sql += global::lm.iwe(1956372) + Environment.NewLine;

            // The same connection object is used through two base types: ConnectionFlavorBase
            // creates the command and fills the table, and ConnectionMsSqlBase binds the integer
            // list parameter.
            DbCommand command = ((ConnectionFlavorBase)connection).GetCommand(sql);
            ((ConnectionMsSqlBase)connection).AddIntListParameter(command, global::lm.iwe(1956930), idList);
            ((ConnectionFlavorBase)connection).GetSPTableEtDataAdapter(command, ref spTable, false, false);

            // The view shares its rows with spTable rather than holding a separate set of rows.
            return new DataView(spTable);
        }

        /// <summary>
        /// Makes a fixed set of columns writable on a table that has already been filled. Every
        /// step first checks that the column exists and silently skips it when it does not, so the
        /// method works on tables that carry only some of these columns. Most steps only clear
        /// ReadOnly; some also set AllowDBNull so the column can be left empty. One step only sets
        /// AllowDBNull and leaves ReadOnly as it was. Near the end, a single-column primary key is
        /// set when the table has no key yet.
        /// </summary>
        private static void PrepareEditableColumns(SP_DataTable normeLinTable)
        {
            // Each check uses the same two-step form: the flag is 0 when the column is present and
            // 1 when it is absent, and the change is applied only when the flag is 0. This is the
            // same as a plain if on Columns.Contains.
            int num;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1957693)))
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            if (num == 0)
            {
                // On a column marked ReadOnly, assigning a value to an existing row throws a
                // ReadOnlyException. Clearing the flag lets the edited values be written into the
                // rows.
                normeLinTable.Columns[global::lm.iwe(1957693)].ReadOnly = false;
            }
            int num2;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1957547)))
            {
                num2 = 0;
            }
            else
            {
                num2 = 1;
            }
            if (num2 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1957547)].ReadOnly = false;
            }
            int num3;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1958979)))
            {
                num3 = 0;
            }
            else
            {
                num3 = 1;
            }
            if (num3 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1958979)].ReadOnly = false;
            }
            int num4;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1959002)))
            {
                num4 = 0;
            }
            else
            {
                num4 = 1;
            }
            if (num4 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1959002)].ReadOnly = false;
            }
            int num5;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1958946)))
            {
                num5 = 0;
            }
            else
            {
                num5 = 1;
            }
            if (num5 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1958946)].ReadOnly = false;
            }
            int num6;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1958975)))
            {
                num6 = 0;
            }
            else
            {
                num6 = 1;
            }
            if (num6 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1958975)].ReadOnly = false;
            }
            int num7;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1958943)))
            {
                num7 = 0;
            }
            else
            {
                num7 = 1;
            }
            if (num7 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1958943)].ReadOnly = false;
            }
            int num8;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1959931)))
            {
                num8 = 0;
            }
            else
            {
                num8 = 1;
            }
            if (num8 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1959931)].ReadOnly = false;
            }
            int num9;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1959900)))
            {
                num9 = 0;
            }
            else
            {
                num9 = 1;
            }
            if (num9 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1959900)].ReadOnly = false;
            }
            int num10;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1959852)))
            {
                num10 = 0;
            }
            else
            {
                num10 = 1;
            }
            if (num10 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1959852)].ReadOnly = false;
            }
            int num11;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1961602)))
            {
                num11 = 0;
            }
            else
            {
                num11 = 1;
            }
            // The second column below is handled only inside this branch. If the first column is
            // missing, the second stays read-only even when it is present.
            if (num11 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1961602)].ReadOnly = false;
                // The nested check is still needed: the first column being present does not
                // guarantee that the second one is.
                if (normeLinTable.Columns.Contains(global::lm.iwe(1961626)))
                {
                    normeLinTable.Columns[global::lm.iwe(1961626)].ReadOnly = false;
                }
            }
            int num12;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1961592)))
            {
                num12 = 0;
            }
            else
            {
                num12 = 1;
            }
            if (num12 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1961592)].ReadOnly = false;
            }
            int num13;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1962308)))
            {
                num13 = 0;
            }
            else
            {
                num13 = 1;
            }
            if (num13 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1962308)].ReadOnly = false;
            }
            int num14;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1962285)))
            {
                num14 = 0;
            }
            else
            {
                num14 = 1;
            }
            if (num14 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1962285)].ReadOnly = false;
            }

            int num17;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1962279)))
            {
                num17 = 0;
            }
            else
            {
                num17 = 1;
            }
            if (num17 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1962279)].ReadOnly = false;
            }
            int num18;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1962290)))
            {
                num18 = 0;
            }
            else
            {
                num18 = 1;
            }
            if (num18 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1962290)].ReadOnly = false;
            }
            int num19;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1962242)))
            {
                num19 = 0;
            }
            else
            {
                num19 = 1;
            }
            // This column only gets AllowDBNull. Its ReadOnly setting is left as the fill produced
            // it, so it can hold nulls but is not made editable here.
            if (num19 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1962242)].AllowDBNull = true;
            }
            int num20;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1962220)))
            {
                num20 = 0;
            }
            else
            {
                num20 = 1;
            }
            if (num20 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1962220)].ReadOnly = false;
            }
            int num21;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1962215)))
            {
                num21 = 0;
            }
            else
            {
                num21 = 1;
            }
            if (num21 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1962215)].ReadOnly = false;
            }
            int num22;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1962202)))
            {
                num22 = 0;
            }
            else
            {
                num22 = 1;
            }
            if (num22 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1962202)].ReadOnly = false;
            }
            int num23;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1962194)))
            {
                num23 = 0;
            }
            else
            {
                num23 = 1;
            }
            if (num23 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1962194)].ReadOnly = false;
            }
            int num24;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1962160)))
            {
                num24 = 0;
            }
            else
            {
                num24 = 1;
            }
            if (num24 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1962160)].ReadOnly = false;
            }
            int num25;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1962121)))
            {
                num25 = 0;
            }
            else
            {
                num25 = 1;
            }
            if (num25 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1962121)].ReadOnly = false;
            }

            int arg3;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1962121)))
            {
                arg3 = 0;
            }
            else
            {
                arg3 = 1;
            }
            if (arg3 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1962121)].ReadOnly = false;
            }

            int arg4;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1963024)))
            {
                arg4 = 0;
            }
            else
            {
                arg4 = 1;
            }
            if (arg4 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1963024)].ReadOnly = false;
            }

            int arg5;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1964008)))
            {
                arg5 = 0;
            }
            else
            {
                arg5 = 1;
            }
            if (arg5 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1964008)].ReadOnly = false;
            }

            int arg6;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1964015)))
            {
                arg6 = 0;
            }
            else
            {
                arg6 = 1;
            }

            if (arg6 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1964015)].ReadOnly = false;
            }

            int arg7;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1964007)))
            {
                arg7 = 0;
            }
            else
            {
                arg7 = 1;
            }
            if (arg7 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1964007)].ReadOnly = false;
            }

            int arg8;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1964023)))
            {
                arg8 = 0;
            }
            else
            {
                arg8 = 1;
            }
            if (arg8 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1964023)].ReadOnly = false;
            }

            int num26;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1934887)))
            {
                num26 = 0;
            }
            else
            {
                num26 = 1;
            }
            if (num26 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1934887)].ReadOnly = false;
            }
            int num27;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1934897)))
            {
                num27 = 0;
            }
            else
            {
                num27 = 1;
            }
            // Both settings change together for this column and for those that follow in the same
            // form. AllowDBNull lets a row keep or receive DBNull in this column without a
            // constraint error. Clearing ReadOnly lets values be assigned. The two settings are
            // independent, so their order does not matter.
            if (num27 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1934897)].AllowDBNull = true;
                normeLinTable.Columns[global::lm.iwe(1934897)].ReadOnly = false;
            }
            int num28;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1934856)))
            {
                num28 = 0;
            }
            else
            {
                num28 = 1;
            }
            if (num28 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1934856)].AllowDBNull = true;
                normeLinTable.Columns[global::lm.iwe(1934856)].ReadOnly = false;
            }
            int num29;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1935847)))
            {
                num29 = 0;
            }
            else
            {
                num29 = 1;
            }
            if (num29 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1935847)].AllowDBNull = true;
                normeLinTable.Columns[global::lm.iwe(1935847)].ReadOnly = false;
            }
            int num30;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1935836)))
            {
                num30 = 0;
            }
            else
            {
                num30 = 1;
            }
            if (num30 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1935836)].AllowDBNull = true;
                normeLinTable.Columns[global::lm.iwe(1935836)].ReadOnly = false;
            }
            int num31;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1935784)))
            {
                num31 = 0;
            }
            else
            {
                num31 = 1;
            }
            if (num31 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1935784)].AllowDBNull = true;
                normeLinTable.Columns[global::lm.iwe(1935784)].ReadOnly = false;
            }
            int num32;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1935806)))
            {
                num32 = 0;
            }
            else
            {
                num32 = 1;
            }
            if (num32 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1935806)].AllowDBNull = true;
                normeLinTable.Columns[global::lm.iwe(1935806)].ReadOnly = false;
            }
            int num33;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1935760)))
            {
                num33 = 0;
            }
            else
            {
                num33 = 1;
            }
            if (num33 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1935760)].AllowDBNull = true;
                normeLinTable.Columns[global::lm.iwe(1935760)].ReadOnly = false;
            }
            int num34;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1935720)))
            {
                num34 = 0;
            }
            else
            {
                num34 = 1;
            }
            if (num34 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1935720)].AllowDBNull = true;
                normeLinTable.Columns[global::lm.iwe(1935720)].ReadOnly = false;
            }
            int num35;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1935726)))
            {
                num35 = 0;
            }
            else
            {
                num35 = 1;
            }
            if (num35 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1935726)].AllowDBNull = true;
                normeLinTable.Columns[global::lm.iwe(1935726)].ReadOnly = false;
            }
            int num36;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1935716)))
            {
                num36 = 0;
            }
            else
            {
                num36 = 1;
            }
            if (num36 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1935716)].AllowDBNull = true;
                normeLinTable.Columns[global::lm.iwe(1935716)].ReadOnly = false;
            }
            // The flag is 0 when a key array exists and 1 when it is null.
            int num37;
            if (normeLinTable.PrimaryKey != null)
            {
                num37 = 0;
            }
            else
            {
                num37 = 1;
            }
            // The key is replaced only when there is no key array or the array is empty. With a
            // flag of 1, the short-circuit OR skips reading Length, so a null key never has its
            // length read. An existing non-empty key is always kept.
            if (num37 != 0 || normeLinTable.PrimaryKey.Length == 0)
            {
                // The new key is made of one column looked up by name. Once it is set, each row
                // must have a unique value in that column, and row lookup by key (Rows.Find) uses
                // it.
                normeLinTable.PrimaryKey = new DataColumn[]
                {
                    normeLinTable.Columns[global::lm.iwe(1935624)]
                };
            }
            // These last two columns follow the same pattern as the earlier nullable ones: if
            // present, they allow DBNull and become writable.
            int num38;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1937283)))
            {
                num38 = 0;
            }
            else
            {
                num38 = 1;
            }
            if (num38 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1937283)].AllowDBNull = true;
                normeLinTable.Columns[global::lm.iwe(1937283)].ReadOnly = false;
            }
            int num39;
            if (normeLinTable.Columns.Contains(global::lm.iwe(1938415)))
            {
                num39 = 0;
            }
            else
            {
                num39 = 1;
            }
            if (num39 == 0)
            {
                normeLinTable.Columns[global::lm.iwe(1938415)].AllowDBNull = true;
                normeLinTable.Columns[global::lm.iwe(1938415)].ReadOnly = false;
            }
        }

        /// <summary>
        /// Returns a formatted fragment containing the number i when the 3D cutting module is
        /// available, and an empty string otherwise. For example, with the module present and i
        /// equal to 2, the result is the format template with 2 substituted for its placeholder.
        /// Without the module, the result is "", so a caller that concatenates it adds nothing.
        /// </summary>
        private static string GetCuttingFormat(int i)
        {
            int num;
            // The module check runs on every call, so the result follows the module state at the
            // time of the call.
            if (ModuleManager.Manager.HaveModule(Features._3DCutting))
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            if (num == 0)
            {
                // string.Format boxes i and inserts it wherever the template refers to argument 0.
                return string.Format(global::lm.iwe(1939153), i);
            }
            // The empty string is returned rather than null, so a caller can concatenate the
            // result without a null check.
            return "";
        }

        /// <summary>
        /// Builds a column-list fragment that exists only when the 3D cutting module is licensed.
        /// With the module, the result is a fixed opening part, then an extra part only when cnc3d
        /// is true, then a fixed closing part. Without the module, the result is "" whatever cnc3d
        /// is. cnc3d defaults to false, so a call with no argument gets the opening and closing
        /// parts only.
        /// </summary>
        private static string GetCuttingColumns(bool cnc3d = false)
        {
            int num;
            if (ModuleManager.Manager.HaveModule(Features._3DCutting))
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            if (num == 0)
            {
                // The opening part always comes first, and the closing part is always added last
                // after the optional middle part. Changing this order would change the text a
                // caller inserts.
                string text = global::lm.iwe(1940419);
                // cnc3d is read only inside the module branch, so it has no effect when the module
                // is missing.
                if (cnc3d)
                {
                    text += global::lm.iwe(1940390);
                }
                text += global::lm.iwe(1940304);
                return text;
            }
            // Without the module, no cutting columns are produced, and the caller's text stays as
            // it was when this result is appended.
            return "";
        }
    }
}
