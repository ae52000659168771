using Jalvavel.Fnc;
using Jalvavel.Fnc.BarBlock;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.PartBlock;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// One parsed log line: the bar, the project and part it refers to, and the errors read from
    /// it. Instances come only from Build or the internal constructor, and the name fields never
    /// change after construction.
    /// </summary>
    public class MinosseLogMessage
    {
        // ====================================================================
        #region Fields

        /// <summary>
        /// Nome della barra in oggetto.
        /// </summary>
        private readonly string barName;
        /// <summary>
        /// Lunghezza attualmente selezionata per la barra.
        /// Questo valore può essere null se non esiste alcun log MINOSSE2 per la selezione corrente.
        /// </summary>
        private readonly double? barSelectedSl = 0.0;
        /// <summary>
        /// Nome del progetto a cui appartiene il particolare interessato.
        /// </summary>
        private readonly string projectName;
        /// <summary>
        /// Nome del particolare interessato.
        /// </summary>
        private readonly string partName;
        /// <summary>
        /// Array contenente i messaggi di errore.
        /// </summary>
        private BindingList<MinosseLogError> errors;

        #endregion
        // ====================================================================
        #region Properties

        /// <summary>
        /// Ottiene il nome della barra in oggetto.
        /// </summary>
        public string BarName
        {
            get { return barName; }
        }
        /// <summary>
        /// Ottiene la lunghezza attualmente selezionata per la barra.
        /// Questo valore può essere null se non esiste alcun log MINOSSE2 per la selezione corrente.
        /// </summary>
        public double? BarSelectedSl { get { return barSelectedSl; } }
        /// <summary>
        /// Ottiene il nome del progetto a cui appartiene il particolare interessato.
        /// </summary>
        public string ProjectName
        {
            get { return projectName; }
        }
        /// <summary>
        /// Ottiene il nome del particolare interessato.
        /// </summary>
        public string PartName
        {
            get { return partName; }
        }
        /// <summary>
        /// Ottiene l'array contenente i messaggi di errore.
        /// </summary>
        public BindingList<MinosseLogError> Errors
        {
            get { return this.errors; }
        }

        #endregion
        // ====================================================================
        #region Constructors

        /// <summary>
        /// Inizializza un nuovo oggetto.
        /// </summary>
        /// <param name="barName"></param>
        /// <param name="projectName"></param>
        /// <param name="partName"></param>
        /// <param name="barSelectedSl"></param>
        internal MinosseLogMessage(string barName = null, string projectName = null, string partName = null, double? barSelectedSl = null)
        {
            this.barName = barName;
            // This replaces the field initializer, so a message built without a length has null,
            // not 0.
            this.barSelectedSl = barSelectedSl;
            this.projectName = projectName;
            this.partName = partName;
            this.errors = new BindingList<MinosseLogError>();
        }

        #endregion
        // ====================================================================
        #region Public methods

        /// <summary>
        /// Restituisce true se nell'elenco è contenuto un errore di codice <paramref name="code"/>.
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool ContainError(int code)
        {
            return MinosseLogError.ContainError(this.errors, code);
        }

        /// <summary>
        /// Returns the first error whose MacroName equals macroName exactly and case-sensitively,
        /// or null if there is none. A null or blank argument throws. Errors without a macro name
        /// are skipped.
        /// </summary>
        public MinosseLogError GetMacroError(string macroName)
        {
            if (String.IsNullOrWhiteSpace(macroName))
                throw new ArgumentNullException("macroName");
            MinosseLogError err = null;
            foreach (MinosseLogError m in this.Errors)
            {
                if (String.IsNullOrWhiteSpace(m.MacroName))
                    continue;
                if (m.MacroName == macroName)
                {
                    err = m;
                    break;
                }
            }
            return err;
        }
        #endregion
        // ====================================================================
        // Static
        // ====================================================================
        #region Static methods

        internal static MinosseLogMessage Build(ProcessType process, string barName, string projectName, string partName, string errorMessage)
        {
            // The lut holds a single entry, which maps the fixed key to the given project and
            // part.
            Dictionary<string, PartDef> lut = new Dictionary<string, PartDef>();
            string key = "PartKey";
            lut.Add(key, new PartDef(projectName, partName));
            // The arguments are formatted into a log-style line and run through the line parser,
            // so both entry points share one set of rules.
            return MinosseLogMessage.Build(String.Format("{0} [{1}][{2}][{3}] {4}", barName, "Part", "Part", key, errorMessage), process, lut);
        }

        /// <summary>
        /// Crea un nuovo oggetto MinosseMessage partendo dalla linea scritta nel file di log e da una lut che contiene i riferimetni della parti a cui corrispondono le chiavi.
        /// Se la lut è null i riferimetni alle parti vengono presi dalla chiave
        /// </summary>
        /// <param name="line"></param>
        /// <param name="process"></param>
        /// <param name="lutPartName"></param>
        /// <param name="fncFile"></param>
        /// <returns></returns>
        internal static MinosseLogMessage Build(string line, ProcessType? process = null, Dictionary<string, PartDef> lutPartName = null, CFnc fncFile = null)
        {
            // Null, empty and whitespace-only lines all give null.
            if (line != null)
                line = line.Trim();
            if (string.IsNullOrEmpty(line))
                return null;

            string barName = null;
            string projectName = null;
            string partName = null;
            int sqrBrcBlock = -1;
            string macroName = null;
            int macCode = -1;
            try
            {
                int indx = line.IndexOf('[');


                // Lines carrying FinalStatus, or any line without PdfStatus, take the structured
                // error path. If such a line has no '[' at all, it falls through to the PdfStatus
                // check below and usually ends as null.
                if (line.Contains("FinalStatus") || !line.Contains("PdfStatus"))
                {
                    if (indx >= 0)
                    {
                        int indx2 = line.IndexOf(']');
                        // Se ho estratto i valori del barline e del part lines
                        if (indx >= 0 && indx2 >= 0)
                        {
                            barName = line.Substring(0, indx).Trim();
                            string sline = line.Substring(indx + 1, indx2 - indx - 1).Trim();
                            string[] pair = sline.Split(' ');

                            // Se ho solo il valore della linea
                            if (pair.Length == 4)
                            {
                                for (int i = 0; i < pair.Length; i++)
                                {
                                    string[] spair = pair[i].Trim().Split(':');
                                    if (spair.Length != 2)
                                        return null;
                                    string key = spair[0].Trim();

                                    if (key == "ProjectName")
                                        projectName = spair[1].Trim();
                                    else if (key == "PartName")
                                        partName = spair[1].Trim();
                                    else if (key != "Part" && key != "ESITO")
                                        return null;
                                }
                            }
                            // From here on, line holds only the text after the first closing
                            // bracket.
                            line = line.Substring(indx2 + 1).Trim();
                        }
                        else
                            return null;

                        // Ottengo l'errore dal token
                        indx = line.IndexOf('[');
                        if (indx >= 0)
                        {
                            // The header is the text between the first bracket group and the next
                            // '['. Its tokens decide the failure block, the macro name and the
                            // macro code.
                            string header = line.Substring(0, indx).Trim();
                            line = line.Substring(indx, line.Length - indx).Trim();

                            // Cerco di estrarre il macro da errore
                            bool sqrBrcFound = false;
                            string[] tokens = header.Split(' ');
                            for (int x = 0; x < tokens.Length; x++)
                            {
                                // MACRO_FAILURE must be followed by an integer token. Without it,
                                // the check after the loop rejects the line.
                                if (tokens[x].Contains("MACRO_FAILURE") && x < tokens.Length - 1)
                                {
                                    if (int.TryParse(tokens[x + 1], out sqrBrcBlock))
                                        sqrBrcFound = true;
                                    continue;
                                }
                                // The macro name is the part after ':', with one trailing ')'
                                // removed. Scanning stops at this token, so a MACRO_FAILURE that
                                // appears later in the header is never seen.
                                if (tokens[x].Contains("MACRO_ERROR"))
                                {
                                    string[] subTokens = tokens[x].Split(':');
                                    if (subTokens.Length == 2)
                                    {
                                        macroName = subTokens[1].Trim();
                                        if (macroName.Length > 0 && macroName[macroName.Length - 1] == ')')
                                        {
                                            macroName = macroName.Substring(0, macroName.Length - 1);
                                        }
                                    }
                                    break;
                                }
                                if (tokens[x].Contains("Macro") && tokens[x].Length > 1)
                                {
                                    // Only the digits of the token are parsed.
                                    // If parsing fails, the code stays -1.
                                    if (!int.TryParse(new string(tokens[x].Where(char.IsDigit).ToArray()), out macCode))
                                    {
                                        macCode = -1;
                                    }
                                }
                            }
                            if (!sqrBrcFound)
                                return null;

                            // Ottengo le siglature dai token
                            List<string> Siglatura = new List<string>();
                            // Each leading [..] group becomes one label. An empty group "[]" is
                            // stored as "<empty>", and an unclosed '[' rejects the line. Whatever
                            // text follows the last group becomes the error message, or null if
                            // nothing follows.
                            while (!String.IsNullOrEmpty(line) && line[0] == '[')
                            {
                                indx2 = line.IndexOf(']');
                                // Se non è un token valido interrompo il ciclo
                                if (indx2 < 0)
                                    return null;
                                else if (indx2 > 1)
                                    Siglatura.Add(line.Substring(1, indx2 - 1)); // Escludo le quadre
                                else // In questo caso il token è []
                                    Siglatura.Add("<empty>");

                                if (line.Length == (indx2 + 1))
                                    line = null;
                                else
                                    line = line.Substring(indx2 + 1, line.Length - indx2 - 1).Trim();
                            }
                            // Traduco il messaggio in indici Minosse
                            string projectNameGi = projectName;
                            string partNameGi = partName;
                            if (lutPartName != null)
                            {
                                // The indexer throws when partName is not a key of the lut. The
                                // outer catch then turns the whole line into null.
                                PartDef result = lutPartName[partName];
                                if (result != null)
                                {
                                    projectNameGi = result.ProjectName;
                                    partNameGi = result.PartName;
                                }
                            }


                            // Se il fncFile è null non calcolo il process in questo modo
                            if (fncFile != null)
                            {
                                // The part is looked up with the raw names from the line, not the
                                // ones translated through the lut.
                                PartEntity part = fncFile.GetPart(projectName, partName);
                                if (part != null)
                                {
                                    CopeBlock copeBlock = null;
                                    foreach (var macro in part.Liste_Macro)
                                    {
                                        if (macro.Mac == macroName)
                                        {
                                            copeBlock = macro;
                                            break;
                                        }
                                    }
                                    // A macro whose name matches fixes the process. Otherwise the
                                    // process of the first bar holding the part is used. A part
                                    // with a single macro also supplies that macro's name.
                                    if (copeBlock != null)
                                        process = copeBlock.GetConvertedProcessType();
                                    else
                                    {
                                        BarEntity[] bars = fncFile.FindBar(part);
                                        if (bars != null)
                                            if (bars.Length != 0)
                                                process = bars[0].Head.Process;
                                        if (part.Liste_Macro.Count == 1)
                                            macroName = part.Liste_Macro[0].Mac;
                                    }
                                }
                            }

                            // The message keeps the translated names, and the new error gets a
                            // back reference to it.
                            MinosseLogMessage log = new MinosseLogMessage(barName, projectNameGi, partNameGi);
                            MinosseLogError err = new MinosseLogError(log, line, sqrBrcBlock, Siglatura.ToArray(), process, macroName, macCode);
                            log.errors.Add(err);
                            return log;
                        }
                        else
                            return null;
                    }
                }
                
                // For a status line the bar name is the first space-separated word, and PdfStatus
                // must be the second.
                string[] pairs = line.Split(' ');

                // Stato messaggio di posa etichette
                if (pairs.Length >= 2 && pairs[1].Trim() == "PdfStatus")
                {
                    double? sl = null;
                    indx = line.IndexOf('[');
                    if (indx >= 0)
                    {
                        int indx2 = line.LastIndexOf(']');

                        if (indx >= 0 && indx2 >= 0)
                        {
                            // Every bracket group is scanned for Lunghezza=value.
                            string sline = line.Substring(indx + 1, indx2 - indx - 1).Trim();
                            string[] tokens = sline.Split('[', ']');
                            //[Prog=59][Barra=PROF75X45X3][Lunghezza= 1455.34][Quantita= 10]
                            for (int i = 0; i < tokens.Length; i++)
                            {
                                string[] tt = tokens[i].Split('=');
                                if (tt[0].Trim() != "Lunghezza")
                                    continue;
                                if (tt.Length < 2)
                                    continue;
                                double d = 0;
                                // The parse uses the invariant culture, so the decimal separator
                                // is always a dot. If several Lunghezza items appear, the
                                // last one that parses wins. If none parses, the length stays
                                // null.
                                if (double.TryParse(tt[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                                    sl = d;
                            }
                        }
                    }
                    return new MinosseLogMessage(pairs[0].Trim(), null, null, sl);
                }
                // Lines matching neither shape give null. The same happens for any exception
                // thrown while parsing.
                return null;
            }
            catch { return null; }
        }


        #endregion
    }
}
