/*
 * Builds a readable summary of the problems recorded for a part, one line per problem, starting
 * from either a part row or a nest detail row. Both public methods lead into GetProblemText, which
 * reads the part's unit and id and loads its problem-tracking rows. Outside import mode it also
 * loads the matching tool, process and geometry rows and a 3D view. The Mode property filters
 * which problem codes are reported. The shared unit converter has its unit overwritten on each
 * call, so it reflects the last part processed.
 */
using NormeLin.Plm.PartPbProcess;
using NormeLin.Plm.PartPbSuivi;
using NormeLin.Plm.PartPbTool;
using System;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Nestdet;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.PartPbGeometry;
using ValvoNia.Cad;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.Part
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
    public class PartPbManager
    {
        /// <summary>
        /// Formats measurements in problem texts: fixed to inch-second with two decimals at
        /// construction, while its unit is set per part.
        /// </summary>
        private UnitConverter m_unitConverter;
        /// <summary>
        /// Selects which problem codes are listed: all of them, part errors (codes below 1000) or
        /// import errors (1000 and up).
        /// </summary>
        private PartPbManagerMode mode;

        /// <summary>
        /// Error type labels, loaded and translated once per manager, used to look up each problem
        /// code's text.
        /// </summary>
        PartErrorTypeCollection m_errorTypes;

        public PartPbManagerMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public PartPbManager()
        {
            m_unitConverter = new UnitConverter();
            m_errorTypes = PartErrorTypeCollection.GetAll();
            m_errorTypes.DoTrad();
            m_unitConverter.SP_Type = MeasurementType.InchSecond;
            m_unitConverter.SP_Nb_Decimale = 2;
        }

        public string GetPartProblemText(Part_Row partRow)
        {
            return GetProblemText(partRow, null);
        }

        public string GetNestdetProblemText(Nestdet_Row nestdetRow)
        {
            return GetProblemText(null, nestdetRow);
        }

        /// <summary>
        /// Returns null when no tracking rows exist or none pass the mode filter; otherwise each
        /// reported problem ends with CRLF. With both rows null, the id stays -1 and the unit falls
        /// back to Param.Unite.
        /// </summary>
        private string GetProblemText(Part_Row row = null, Nestdet_Row nestdetRow = null)
        {
            string result = null;

            Unite unite = Param.Unite;
            if (row != null) unite = (Unite)row.PCE_UNI.ToInt32();
            else if (nestdetRow != null) unite = (Unite)nestdetRow.PCE_UNI.ToInt32();

            int pceId = -1;
            if (row != null) pceId = row.PCE_ID.ToInt32();
            else if (nestdetRow != null) pceId = nestdetRow.PCE_ID.ToInt32();

            PartPbSuivi_Table partPbSuiviTable = PartPbSuivi_Factory.GetById(pceId);
            if (partPbSuiviTable != null && partPbSuiviTable.Count > 0)
            {
                PartPbTool_Row[] toolRows = null;
                PartPbProcess_Row[] processRows = null;
                PartPbGeometry_Row[] geomRows = null;
                Cam3D cam3D = null;

                // Import errors are reported by their label alone, so tool, process and geometry
                // data and the 3D view stay null in that mode.
                if (mode != PartPbManagerMode.ErrorImport)
                {
                    m_unitConverter.SP_Unite = unite;

                    PartPbTool_Table toolsTable = PartPbTool_Factory.GetByPceId(pceId);
                    PartPbProcess_Table processesTable = PartPbProcess_Factory.GetByPceId(pceId);
                    PartPbGeometry_Table geomTable = PartPbGeometry_Factory.GetById(pceId);

                    // Keeps only rows whose PCE_ID equals this part's id; a missing table gives a
                    // null array.
                    toolRows = (toolsTable != null) ? toolsTable.Select("PCE_ID='" + pceId.ToString() + "'") : null;
                    processRows = (processesTable != null) ? processesTable.Select("PCE_ID='" + pceId.ToString() + "'") : null;
                    geomRows = (geomTable != null) ? geomTable.Select("PCE_ID='" + pceId.ToString() + "'") : null;

                    if (geomTable != null && geomTable.Count > 0)
                    {
                        // The 3D view is only built when geometry rows exist for the part.
                        if (row != null) cam3D = row.GetManager().GetCam3D(Cam3DUpdateLevel.View);
                        else if (nestdetRow != null) cam3D = nestdetRow.GetManager().GetCam3D(Cam3DUpdateLevel.View);
                    }
                }

                foreach (PartPbSuivi_Row partPbSuiviRow in partPbSuiviTable)
                {
                    // Example: code 42 is shown in All and ErrorPart modes, and code 1005 in All
                    // and ErrorImport modes.
                    if (mode == PartPbManagerMode.All || 
                        mode == PartPbManagerMode.ErrorPart && partPbSuiviRow.PBS_TYP.ToInt32() < 1000 ||
                        mode == PartPbManagerMode.ErrorImport && partPbSuiviRow.PBS_TYP.ToInt32() >= 1000)
                    {
                        string text = null;
                        var typ = m_errorTypes.GetByValue(partPbSuiviRow.PBS_TYP.ToInt32());
                        // Codes with no known type get the translated word for unknown.
                        if (typ != null) text = typ.TradText;
                        else text = Traduction.TradWord("Inconnu");

                        // Part problem codes get detailed text from the factory, using the
                        // converter and the loaded rows; import codes use the label as is.
                        if (partPbSuiviRow.PBS_TYP.ToInt32() < 1000)
                            result += PartPbSuivi_Factory.GetProblemText(
                                this.m_unitConverter,
                                text,
                                partPbSuiviRow.PBS_TYP.ToInt32(),
                                toolRows,
                                processRows,
                                geomRows,
                                cam3D);
                        else result += text;

                        // If the accumulated text is still blank, for example when the factory
                        // gave nothing for the first problem, the label alone is used instead.
                        if (String.IsNullOrWhiteSpace(result))
                            result = text;

                        result += "\r\n";
                    }
                }
            }

            return result;
        }
    }
}
