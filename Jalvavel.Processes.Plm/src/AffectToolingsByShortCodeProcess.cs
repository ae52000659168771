/*
 * Matches the short codes stored in a chosen part column against the codes of tooling definitions,
 * and builds one part–tooling pair for each match. OnRun loads the tooling definitions and the
 * parts for the given ids and level. It splits each part's column value into distinct codes and
 * compares them with TOL_COD regardless of case. All pairs are saved in one call at the end. Codes
 * that match no tooling are kept per part in NotUpdatedParts, which sets DisplayNotUpdatedPart and
 * which GetMessage turns into a report after the run.
 */
using NormeLin.Base.Tooling;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm
{
    internal class AffectToolingsByShortCodeProcess : ApplicationProcess<AffectToolingsByShortCodeArgs, object>
    {
        /// <summary>
        /// Filled during OnRun and never cleared by this class, so a second run on the same
        /// instance adds to the earlier entries.
        /// </summary>
        Dictionary<Part_Row, List<string>> notUpdatedParts = new Dictionary<Part_Row, List<string>>();

        Tooling_Table toolingDefTable;
        Part_Table partsTable;
        bool displayNotUpdatedPart;

        public override string Text { get { return SpMain.HD._10092; } } // Affecter les usinages
        public override string Name { get { return "S109_AffectToolingsByShortCodeProcess"; } }

        public AffectToolingsByShortCodeProcess() : base() 
        {
            TradStatus = false;
        }

        #region Properties

        /// <summary>
        /// Liste des parts n'ayant pas pu correspondre un usinage
        /// </summary>
        public Dictionary<Part_Row, List<string>> NotUpdatedParts { get { return notUpdatedParts; } }

        public bool DisplayNotUpdatedPart { get { return displayNotUpdatedPart; } }

        #endregion

        #region Override

        protected override void OnRun(RunParam<AffectToolingsByShortCodeArgs, object> param)
        {
            OnProgressChanged(-1, "", null);

            if (param == null) throw new ArgumentNullException("param");
            if (param.Args == null) throw new ArgumentNullException("Arguments");

            toolingDefTable = Tooling_Factory.GetToolingWithCodAndUncorrelated();

            partsTable = Part_Factory.GetForAddtoolingByShortCode(param.Args.Column, param.Args.SelectedIds, param.Args.Level);

            if (partsTable != null && partsTable.Count > 0)
            {
                // Running index for each new pair, starting at 1 and counted across all parts of
                // the run, so indices are unique within the saved batch.
                int toolingIdIndex = 1;
                int oldPceId = -1;
                var toolingPairs = new List<PartToolingPair>();

                foreach (Part_Row row in partsTable)
                {
                    // A row is handled only when its PCE_ID differs from the previous row's, so
                    // the rows of one part must be adjacent in partsTable to be processed once;
                    // the first row of each part stands for it.
                    if (oldPceId != (int)row.PCE_ID)
                    {
                        oldPceId = (int)row.PCE_ID;
                    }
                    else
                    {
                        continue;
                    }

                    List<string> restShortCodes = new List<string>();

                    int j = 0;

                    // All rows of the same part; their column values are gathered so that a
                    // tooling whose TOL_ID text already appears among them is not paired again.
                    Part_Row[] ptRows = partsTable.Select("PCE_ID=" + ((int)row.PCE_ID));

                    List<string> etiquettes = new List<string>();

                    while (j < ptRows.Length)
                    {
                        Part_Row tempRow = ptRows[j];

                        etiquettes.Add(tempRow[param.Args.Column].ToString());

                        j++;
                    }

                    List<string> splittedShortCode = new List<string>();

                    if (param.Args.UseSeparator)
                    {
                        // With separator "," the value "a,B,,a" gives ["a", "B"]: empty entries
                        // are dropped and duplicates are removed case-sensitively.
                        splittedShortCode = row[param.Args.Column].ToString().Split((new string[] { param.Args.Separator }), StringSplitOptions.RemoveEmptyEntries).Distinct().ToList();
                    }
                    else
                    {
                        // Without a separator each character is one code, so "ABA" gives ["A",
                        // "B"].
                        splittedShortCode = row[param.Args.Column].ToString().ToList().Select(c => c.ToString()).Distinct().ToList();
                    }

                    foreach (string item in splittedShortCode)
                    {
                        bool found = false;

                        if (toolingDefTable != null && toolingDefTable.Count > 0)
                        {
                            // The loop does not stop at the first match, so every tooling with the
                            // same code gets a pair; a null or empty tooling table leaves found
                            // false and sends every code to the unmatched list.
                            foreach (Tooling_Row tool in toolingDefTable)
                            {
                                if (item.ToUpper() == tool.TOL_COD.ToString().ToUpper())
                                {
                                    if (!etiquettes.Contains(tool.TOL_ID.ToString()))
                                    {
                                        toolingPairs.Add(new PartToolingPair(toolingIdIndex, Convert.ToInt32(row.PCE_ID.ToString()), Convert.ToInt32(tool.TOL_ID.ToString())));
                                        toolingIdIndex++;
                                    }

                                    found = true;
                                }
                            }
                        }

                        if (!found)
                        {
                            restShortCodes.Add(item);
                        }
                    }

                    // The part's first row is the key, so its COM_NAM and PCE_NAM label the entry
                    // in GetMessage.
                    if (restShortCodes.Count > 0)
                    {
                        notUpdatedParts.Add(row, restShortCodes);
                        displayNotUpdatedPart = true;
                    }
                }

                // Nothing is written when no pair was built; otherwise all pairs of the run go to
                // the factory at once, after the loop.
                if (toolingPairs.Count > 0)
                {
                    PartTool_Factory.AddUsinageByShortCode(toolingPairs);
                }
            }

            OnProgressChanged(100, "", null);
        }

        #endregion

        public string GetMessage()
        {
            string message = string.Empty;

            // Returns an empty string when every code matched; otherwise a header is followed by
            // one line per part with its names and each unmatched code, each code followed by the
            // same resource text.
            if (notUpdatedParts.Count > 0)
            {
                message = string.Format(SpMain.HD._10101, ValvoNia.Base.Traduction.TradWord("S109_ShortCodeNotFounds"));

                foreach (var item in notUpdatedParts)
                {
                    message += Environment.NewLine;

                    message += SpMain.HD._10012 + item.Key.COM_NAM + SpMain.HD._10098 + item.Key.PCE_NAM + SpMain.HD._10102;

                    foreach (string restShortCode in item.Value)
                    {
                        message += restShortCode + SpMain.HD._10018;
                    }

                    message += SpMain.HD._10099;
                }
            }

            return message;
        }
    }
}
