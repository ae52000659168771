/*
 * Runs a three-phase import (reading, analysis, import) over the Cam3D results held by the link
 * object given to the constructor. Each phase is a separate override of the base manager. Each
 * phase first walks every Cam3D entry with the same guard. The guard throws on a null entry or on
 * an incomplete entry whose type is not Project, while an incomplete Project entry makes the phase
 * log one message and stop. Past the guard, each phase calls its own sequence of helper steps once
 * for the whole link, reports 100 percent progress and logs a closing line. The import phase then
 * saves the Bridador_Project table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin;
using NormeLin.Base.MacroTechnologies;
using NormeLin.Plm.Import.Bridador_Project;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.AutoProcessing;

namespace Jalvavel.Processes.Plm.Import
{
    public partial class Cam3DProjectImportManager : FileProjectImportManager
    {
        /// <summary>
        /// GetListPartMarkError returns this same instance, so callers see later additions and
        /// their own changes reach this set; as a HashSet it keeps each string once.
        /// </summary>
        private readonly HashSet<string> _listPartMarkError = new HashSet<string>();
        /// <summary>
        /// Returned as the same instance by GetListPartHoleError, so it is shared with callers in
        /// the same way as the mark error set.
        /// </summary>
        private readonly HashSet<string> _listPartHoleError = new HashSet<string>();
        /// <summary>
        /// Holds the macroTable argument as given, which is null when the caller omits it; it is
        /// kept apart from _macroTable.
        /// </summary>
        private NormeLin.Base.MacroTechnologies.IMacroTechnologiesList _macroModel;
        private ElnoRa.Link.ILinkImportResultWithCam3D _link;
        private ProjectImportLogFile _logFile;
        /// <summary>
        /// Each two-level map is readonly and created empty in the constructor, so the map objects
        /// stay fixed for the manager's lifetime while their contents can change. Only this one
        /// stores lists, so several Project_Import entries can sit under one key pair.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, List<Project_Import>>> _projectImports;
        private readonly Dictionary<int, Dictionary<int, Profile_Import>> _profileImports;
        private readonly Dictionary<int, Dictionary<int, Material_Import>> _materialImports;
        private readonly Dictionary<int, Dictionary<int, Material_Type_Import>> _materialTypeImports;
        private readonly Dictionary<int, Dictionary<int, Painting_Import>> _paintingImports;
        private readonly Dictionary<int, Dictionary<int, Treatment_Import>> _treatmentImports;
        private readonly Dictionary<int, Dictionary<int, Address_Import>> _addressImports;
        private readonly Dictionary<int, Dictionary<int, Customer_Import>> _customerImports;
        private readonly Dictionary<int, Dictionary<int, Typology_Import>> _typologyImports;
        private readonly Dictionary<int, Dictionary<int, Category_Import>> _categoryImports;
        private readonly Dictionary<int, Dictionary<int, Employee_Import>> _employeeImports;
        private readonly Dictionary<int, Dictionary<int, Product_Import>> _productImports;
        /// <summary>
        /// Always fetched from the macro factory in the constructor for the current company's ID,
        /// whatever macroTable argument was passed.
        /// </summary>
        private NormeLin.Base.MacroTechnologies.IMacroTechnologiesList _macroTable;

        /// <summary>
        /// The filling manager and auto-processing configuration go to the base constructor; the
        /// link result and log file are kept here for all three phases.
        /// </summary>
        public Cam3DProjectImportManager(ImportFillingManager import, ElnoRa.Link.ILinkImportResultWithCam3D result, ProjectImportLogFile logFile, NormeLin.Base.MacroTechnologies.IMacroTechnologiesList macroTable = null, Jalvavel.Processes.Plm.AutoProcessing.AutoProcessingConfiguration autoProcessingConfiguration = null)
            : base(import, autoProcessingConfiguration)
        {
            _macroModel = macroTable;
            _materialImports = new Dictionary<int, Dictionary<int, Material_Import>>();
            _macroTable = NormeLin.Plm.WsMacro.WsMacro_Factory.GetMacroTechnologies(CurrentCompany.ID, null);
            _logFile = logFile;
            _projectImports = new Dictionary<int, Dictionary<int, List<Project_Import>>>();
            _addressImports = new Dictionary<int, Dictionary<int, Address_Import>>();
            _treatmentImports = new Dictionary<int, Dictionary<int, Treatment_Import>>();
            _employeeImports = new Dictionary<int, Dictionary<int, Employee_Import>>();
            _link = result;
            _paintingImports = new Dictionary<int, Dictionary<int, Painting_Import>>();
            _customerImports = new Dictionary<int, Dictionary<int, Customer_Import>>();
            _materialTypeImports = new Dictionary<int, Dictionary<int, Material_Type_Import>>();
            _profileImports = new Dictionary<int, Dictionary<int, Profile_Import>>();
            _categoryImports = new Dictionary<int, Dictionary<int, Category_Import>>();
            _typologyImports = new Dictionary<int, Dictionary<int, Typology_Import>>();
            _productImports = new Dictionary<int, Dictionary<int, Product_Import>>();
        }

        public override void RunReading()
        {
            IEnumerable<Cam3D> listCam3D = _link.Cam3D;
            // Count() may enumerate the sequence, and the foreach enumerates it again. A null or
            // empty sequence skips to the three messages at the end of the method.
            if (listCam3D != null && listCam3D.Count() > 0)
            {
                foreach (Cam3D cam3D in listCam3D)
                {
                    // One null entry aborts the whole phase with an exception, even when the
                    // earlier entries were valid, because no reading starts until the loop
                    // completes.
                    if (cam3D == null)
                    {
                        throw new ArgumentNullException(abc.lch(89834));
                    }
                    // The || chain short-circuits, so each Count is read only after its owner is
                    // known to be non-null. An entry passes only when the structure, its projects
                    // and its parts are all present and non-empty.
                    if (cam3D.ProjectStructure == null || cam3D.ProjectStructure.Count == 0 || cam3D.ProjectStructure.Projects == null || cam3D.ProjectStructure.Projects.Count == 0 || cam3D.ProjectStructure.Parts == null || cam3D.ProjectStructure.Parts.Count == 0)
                    {
                        // An incomplete entry is an error unless its type is Project. An
                        // incomplete Project entry ends the phase after one log message. With
                        // three entries where the second is a Project with zero parts, the third
                        // entry is never checked and nothing is read.
                        if (cam3D.Type != Cam3DType.Project)
                            throw new ArgumentException(abc.lch(89834));

                        AddLogMessage($"{ValvoNia.Base.Traduction.TradWord(abc.lch(89842))}{Environment.NewLine}");

                        return;
                    }
                }

                AddLogMessage($"{abc.lch(89743)}{ValvoNia.Base.Traduction.TradWord(abc.lch(89732))}{abc.lch(89746)}{Environment.NewLine}");

                // These helpers take no Cam3D argument and run once after the loop, so they work
                // over the whole link rather than per entry.
                ReadProjectStructure();
                ReadParts();

                import.ReportProgress(100);
                AddLogMessage($"{Environment.NewLine}");
                return;
            }

            // Reached only when the Cam3D sequence is null or empty. In that case reading writes
            // these three messages, while the analysis phase logs nothing.
            AddLogMessage($"{abc.lch(89743)}{ValvoNia.Base.Traduction.TradWord(abc.lch(98076))}{abc.lch(89746)}{Environment.NewLine}");
            AddLogMessage($"{ValvoNia.Base.Traduction.TradWord(abc.lch(89842))}{Environment.NewLine}");
            AddLogMessage($"{ValvoNia.Base.Traduction.TradWord(abc.lch(97307))}{Environment.NewLine}");
        }

        /// <summary>
        /// Reads the cam3d to analysis.
        /// </summary>
        public override void RunAnalysis()
        {
            // Same guard as RunReading with its own message keys. If the sequence is null or
            // empty, this phase does nothing at all, not even log.
            IEnumerable<Cam3D> listCam3D = _link.Cam3D;
            if (listCam3D != null && listCam3D.Count() > 0)
            {
                foreach (Cam3D cam3D in listCam3D)
                {
                    if (cam3D == null)
                    {
                        throw new ArgumentNullException(abc.lch(94792));
                    }

                    if (cam3D.ProjectStructure == null || cam3D.ProjectStructure.Count == 0 || cam3D.ProjectStructure.Projects == null || cam3D.ProjectStructure.Projects.Count == 0 || cam3D.ProjectStructure.Parts == null || cam3D.ProjectStructure.Parts.Count == 0)
                    {
                        if (cam3D.Type != Cam3DType.Project)
                            throw new ArgumentException(abc.lch(94792));
                        AddLogMessage($"{ValvoNia.Base.Traduction.TradWord(abc.lch(94789))}{Environment.NewLine}");
                        return;
                    }
                }

                AddLogMessage($"{abc.lch(94802)}{ValvoNia.Base.Traduction.TradWord(abc.lch(94826))}{abc.lch(94847)}{Environment.NewLine}");

                RecognitionAllReferences();

                // Contour errors are set only when the ContourAnalysis parameter is on;
                // SetConflict runs afterwards either way.
                if (Param.ContourAnalysis)
                    SetContourError();

                SetConflict();


                import.ReportProgress(100);
                AddLogMessage($"{Environment.NewLine}");
            }
        }

        public override bool RunImport()
        {
            IEnumerable<Cam3D> listCam3D = _link.Cam3D;
            if (listCam3D != null && listCam3D.Count() > 0)
            {
                foreach (Cam3D cam3D in listCam3D)
                {
                    if (cam3D == null)
                    {
                        throw new ArgumentNullException(abc.lch(94674));
                    }
                    if (cam3D.ProjectStructure == null || cam3D.ProjectStructure.Count == 0 || cam3D.ProjectStructure.Projects == null || cam3D.ProjectStructure.Projects.Count == 0 || cam3D.ProjectStructure.Parts == null || cam3D.ProjectStructure.Parts.Count == 0)
                    {
                        if (cam3D.Type != Cam3DType.Project)
                            throw new ArgumentException(abc.lch(94674));
                        AddLogMessage($"{ValvoNia.Base.Traduction.TradWord(abc.lch(94623))}{Environment.NewLine}");
                        // Returns true here as well, so an incomplete Project entry reads as
                        // success to the caller although nothing was imported.
                        return true;
                    }
                }

                AddLogMessage($"{abc.lch(94636)}{ValvoNia.Base.Traduction.TradWord(abc.lch(94653))}{abc.lch(94644)}{Environment.NewLine}");

                // BuildDictionary runs before both import steps.
                BuildDictionary();
                ImportStructureProject();
                ImportBridadorProject();

                import.ReportProgress(100);
                AddLogMessage($"{Environment.NewLine}");

                AddLogMessage($"{abc.lch(94636)}{ValvoNia.Base.Traduction.TradWord(abc.lch(94537))}{abc.lch(94644)}{Environment.NewLine}");
                ((NormeLin.Table<Bridador_Project_Row>)import.BridadorProjectTable).BeginSave();
                // BeginSave is called on the table cast to the concrete
                // Table<Bridador_Project_Row>, which throws InvalidCastException for any other
                // type. The table then goes to the factory's Save, after both import steps have
                // finished.
                NormeLin.Plm.Import.Bridador_Project.Bridador_Project_Factory.Save(import.BridadorProjectTable);
            }
            // Every path that does not throw returns true, including a null or empty Cam3D list,
            // so the result does not show whether anything was imported.
            return true;
        }

        /// <summary>
        /// Gets the list part mark error.
        /// </summary>
        /// <returns></returns>
        public override HashSet<string> GetListPartMarkError()
        {
            // The field itself is returned, not a copy.
            return _listPartMarkError;
        }

        /// <summary>
        /// Gets the list part hole error.
        /// </summary>
        /// <returns></returns>
        public override HashSet<string> GetListPartHoleError()
        {
            // Returns the live field, so caller changes affect this manager's set.
            return _listPartHoleError;
        }
    }
}
