/*
 * Reads a log file line by line into messages and indexes their errors for lookup. Read clears all
 * state, builds one MinosseLogMessage per line using the process, part lookup and fnc file given
 * at construction, and passes each non-null result to AddlogMessage. AddlogMessage keeps every
 * message in read order and files its errors in a project-to-part view and, when a bar name is
 * present, also in a bar-to-project-to-part view. A bar message without errors is kept separately
 * as the first one seen for that bar, which is where the selected sl value comes from. The Remove
 * methods prune only the project-to-part view, so bar queries and the message list still show
 * removed errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Fnc;

namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// Questa classe implementa il concetto di un log file di minosse
    /// </summary>
    public class MinosseLogFile
    {
        private Jalvavel.Fnc.BarBlock.ProcessType? _process;
        /// <summary>
        /// Project name to part name to errors; each part's list holds no duplicates, because
        /// AddlogMessage checks Contains before adding.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<MinosseLogError>>> _view;
        /// <summary>
        /// Bar name to project name to part name to errors, filled only from messages with a bar
        /// name.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, List<MinosseLogError>>>> _viewBars;
        /// <summary>
        /// Every message passed to AddlogMessage, in the order it arrived, whether or not it was
        /// also indexed.
        /// </summary>
        private List<MinosseLogMessage> _log;
        private Dictionary<string, PartDef> _lutPartName;
        private CFnc _fncFile;
        /// <summary>
        /// For each bar, the first message that had a bar name and no errors; later such messages
        /// for the same bar are ignored.
        /// </summary>
        private Dictionary<string, MinosseLogMessage> _barSelSl;

        /// <summary>
        /// Passes a null part lookup and a null fnc file, which are then handed to
        /// MinosseLogMessage.Build as they are.
        /// </summary>
        public MinosseLogFile(Jalvavel.Fnc.BarBlock.ProcessType? process = null)
            : this((Dictionary<string, PartDef>)null, process, (CFnc)null)
        {
        }

        public MinosseLogFile(Dictionary<string, PartDef> lutPartName, Jalvavel.Fnc.BarBlock.ProcessType? process = null, CFnc fncFile = null)
        {
            _process = process;
            _lutPartName = lutPartName;
            _fncFile = fncFile;
            _view = new Dictionary<string, Dictionary<string, List<MinosseLogError>>>();
            _viewBars = new Dictionary<string, Dictionary<string, Dictionary<string, List<MinosseLogError>>>>();
            _log = new List<MinosseLogMessage>();
            _barSelSl = new Dictionary<string, MinosseLogMessage>();
        }

        /// <summary>
        /// Indexes messages in read order; an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException from the list.
        /// </summary>
        public MinosseLogMessage this[int index]
        {
            get
            {
                return _log[index];
            }
        }

        /// <summary>
        /// Returns a new array copied from the stored list, so changing it does not change the
        /// view; returns null when the project or part is unknown, and a null key throws from
        /// ContainsKey.
        /// </summary>
        public MinosseLogError[] this[string projectName, string partName]
        {
            get
            {
                if (_view.ContainsKey(projectName))
                {
                    var dict = _view[projectName];
                    if (dict.ContainsKey(partName))
                    {
                        var list = dict[partName];
                        return list.ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
        }

        public int Count
        {
            get { return _log.Count; }
        }

        public void Read(string fileName)
        {
            if (File.Exists(fileName) == false)
                throw new FileNotFoundException(fileName);
            // Clearing first makes each Read replace the previous contents instead of merging into
            // them; if opening the file then fails, the object stays empty.
            _view.Clear();
            _log.Clear();
            _viewBars.Clear();
            _barSelSl.Clear();
            // File.Open with only a mode asks for read and write access with no sharing, so a
            // read-only or already open file makes this throw.
            var stream = File.Open(fileName, FileMode.Open);
            using (var sr = new StreamReader(stream))
            {
                var line = sr.ReadLine();
                while (line != null)
                {
                    // A line for which Build returns null is skipped and does not count in Count.
                    var logMessage = MinosseLogMessage.Build(line, _process, _lutPartName, _fncFile);
                    if (logMessage != null)
                        AddlogMessage(logMessage);
                    line = sr.ReadLine();
                }
                sr.Close();
            }
        }

        /// <summary>
        /// Removes from the project-to-part view each error whose MacroName equals macroName, so a
        /// null macroName removes errors with a null macro name; null or unknown project or part
        /// names do nothing.
        /// </summary>
        public void RemoveMacroError(string projectName, string partName, string macroName)
        {
            Dictionary<string, List<MinosseLogError>> dictPart;
            if (projectName == null || !_view.TryGetValue(projectName, out dictPart))
                dictPart = null;
            if (dictPart != null)
            {
                List<MinosseLogError> list;
                if (partName == null || !dictPart.TryGetValue(partName, out list))
                    list = null;
                if (list != null)
                {
                    // Matches are collected first, because removing from a list while a foreach
                    // runs over it throws InvalidOperationException.
                    var todelete = new List<MinosseLogError>();
                    foreach (var log in list)
                    {
                        if (log.MacroName == macroName)
                            todelete.Add(log);
                    }
                    foreach (var log in todelete)
                        list.Remove(log);
                    // Empty part and project entries are deleted so that HavePartError and the
                    // indexer stop reporting them.
                    if (list.Count == 0)
                    {
                        dictPart.Remove(partName);
                        if (dictPart.Count == 0)
                            _view.Remove(projectName);
                    }
                }
            }
        }

        /// <summary>
        /// Drops the whole part entry, and then the project entry if that left it empty; the bar
        /// view keeps its copy of these errors.
        /// </summary>
        public void RemovePartError(string projectName, string partName)
        {
            Dictionary<string, List<MinosseLogError>> dictPart;
            if (projectName == null || !_view.TryGetValue(projectName, out dictPart))
                dictPart = null;
            if (dictPart != null)
            {
                List<MinosseLogError> list;
                if (partName == null || !dictPart.TryGetValue(partName, out list))
                    list = null;
                if (list != null)
                {
                    dictPart.Remove(partName);
                    if (dictPart.Count == 0)
                        _view.Remove(projectName);
                }
            }
        }

        public bool HavePartError()
        {
            // A message with a non-null but empty error list still creates a part entry, so this
            // can be true while no error is stored.
            return _view.Count > 0;
        }

        public bool HaveBarError()
        {
            return _viewBars.Count > 0;
        }

        /// <summary>
        /// Flattens one bar's project and part levels into PartDef keys; for example bar B with
        /// project P and parts A and C gives two entries, PartDef(P, A) and PartDef(P, C). Returns
        /// null for an unknown bar.
        /// </summary>
        public Dictionary<PartDef, MinosseLogError[]> GetBarError(string barName)
        {
            if (_viewBars.ContainsKey(barName))
            {
                var dict = new Dictionary<PartDef, MinosseLogError[]>();
                foreach (var x in _viewBars[barName])
                {
                    foreach (var y in x.Value)
                    {
                        var dim = new PartDef(x.Key, y.Key);
                        dict.Add(dim, y.Value.ToArray());
                    }
                }
                return dict;
            }
            else
                return null;
        }

        public string[] GetBarsError()
        {
            // Bar names in dictionary enumeration order; this includes bars whose part lists are
            // empty.
            return Enumerable.ToArray(_viewBars.Keys);
        }

        /// <summary>
        /// Also false when the part entry exists but holds an empty list, which can happen when a
        /// message had an empty error list.
        /// </summary>
        public bool HaveErrors(string projectName, string partName)
        {
            if (_view.ContainsKey(projectName))
            {
                var dict = _view[projectName];
                if (dict.ContainsKey(partName))
                    return dict[partName].Count > 0;
                else
                    return false;
            }
            else
                return false;
        }

        public MinosseLogError[] GetMacroErrors(string projectName, string partName, string macroName)
        {
            if (projectName == null)
                throw new ArgumentNullException("projectName");
            if (partName == null)
                throw new ArgumentNullException("partName");
            var errors = new List<MinosseLogError>();
            MinosseLogError log;
            var phaseErrors = this[projectName, partName];
            if (phaseErrors != null && phaseErrors.Length != 0)
            {
                for (int i = 0; i < phaseErrors.Length; i++)
                {
                    log = phaseErrors[i];
                    // With a null macroName this matches only errors whose MacroName is null; with
                    // a non-null one it needs a non-blank MacroName equal to it, so an empty or
                    // blank macroName returns nothing even when MacroName is empty too.
                    if ((String.IsNullOrWhiteSpace(log.MacroName) == false || macroName == null) && log.MacroName == macroName)
                    {
                        if (errors.Contains(log) == false)
                            errors.Add(log);
                    }
                }
            }
            return errors.ToArray();
        }

        /// <summary>
        /// Gathers the same matches as GetMacroErrors does for a non-null macro name and returns
        /// them; the stored views are left unchanged.
        /// </summary>
        public MinosseLogError[] DeleteMacroErrors(string projectName, string partName, string macroName)
        {
            if (projectName == null)
                throw new ArgumentNullException("projectName");
            if (partName == null)
                throw new ArgumentNullException("partName");
            if (macroName == null)
                throw new ArgumentNullException("macroName");
            var errors = new List<MinosseLogError>();
            MinosseLogError log;
            var phaseErrors = this[projectName, partName];
            if (phaseErrors != null && phaseErrors.Length != 0)
            {
                for (int i = 0; i < phaseErrors.Length; i++)
                {
                    log = phaseErrors[i];
                    if ((String.IsNullOrWhiteSpace(log.MacroName) == false) && log.MacroName == macroName)
                    {
                        if (errors.Contains(log) == false)
                            errors.Add(log);
                    }
                }
            }
            return errors.ToArray();
        }

        /// <summary>
        /// Gives the BarSelectedSl of the first error-free message read for this bar, or a null
        /// value when none was read; a null barName throws from ContainsKey.
        /// </summary>
        public double? GetSelectedBarSl(string barName)
        {
            if (_barSelSl.ContainsKey(barName))
                return _barSelSl[barName].BarSelectedSl;
            else
                return new double?();
        }

        internal void AddlogMessage(MinosseLogMessage logMessage)
        {
            // riempe la view delle barre
            if (String.IsNullOrEmpty(logMessage.BarName) == false)
            {
                // Project and part only need to be non-null here, so an empty string is a valid
                // key in the bar view but not in the project view below.
                if (logMessage.ProjectName != null
                    && logMessage.PartName != null
                    && logMessage.Errors != null)
                {
                    Dictionary<string, Dictionary<string, List<MinosseLogError>>> dict = null;
                    if (_viewBars.ContainsKey(logMessage.BarName))
                        dict = _viewBars[logMessage.BarName];
                    else
                    {
                        dict = new Dictionary<string, Dictionary<string, List<MinosseLogError>>>();
                        _viewBars.Add(logMessage.BarName, dict);
                    }
                    Dictionary<string, List<MinosseLogError>> dictP = null;
                    if (dict.ContainsKey(logMessage.ProjectName) == false)
                    {
                        dictP = new Dictionary<string, List<MinosseLogError>>();
                        dict.Add(logMessage.ProjectName, dictP);
                    }
                    else
                        dictP = dict[logMessage.ProjectName];
                    // Errors for a part that is already present are merged, and Contains (using
                    // Equals) skips duplicates.
                    if (dictP.ContainsKey(logMessage.PartName))
                    {
                        foreach (var log in logMessage.Errors)
                        {
                            if (dictP[logMessage.PartName].Contains(log) == false)
                                dictP[logMessage.PartName].Add(log);
                        }
                    }
                    else
                        dictP.Add(logMessage.PartName, new List<MinosseLogError>(logMessage.Errors));
                }
                else if (logMessage.Errors == null || logMessage.Errors.Count == 0)
                {
                    if (_barSelSl.ContainsKey(logMessage.BarName) == false)
                        _barSelSl.Add(logMessage.BarName, logMessage);
                }
            }

            // riempe la view
            if (String.IsNullOrEmpty(logMessage.ProjectName) == false &&
                String.IsNullOrEmpty(logMessage.PartName) == false &&
                logMessage.Errors != null)
            {
                // Runs independently of the bar block above, so a message with a bar, a non-empty
                // project and part, and errors is filed in both views.
                Dictionary<string, List<MinosseLogError>> dict = null;
                if (_view.ContainsKey(logMessage.ProjectName) == false)
                {
                    dict = new Dictionary<string, List<MinosseLogError>>();
                    _view.Add(logMessage.ProjectName, dict);
                }
                else
                    dict = _view[logMessage.ProjectName];
                if (dict.ContainsKey(logMessage.PartName))
                {
                    foreach (var log in logMessage.Errors)
                    {
                        if (dict[logMessage.PartName].Contains(log) == false)
                            dict[logMessage.PartName].Add(log);
                    }
                }
                else
                    dict.Add(logMessage.PartName, new List<MinosseLogError>(logMessage.Errors));
            }
            // Every message is stored even when neither view took it, so Count and the integer
            // indexer include messages without errors.
            _log.Add(logMessage);
        }
    }
}
