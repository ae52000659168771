/*
 * Imports the projects of the loaded Cam3D files into the import's project list, in a fixed order.
 * An optional dispatching step first fills import.BradavanProjectConversion with one entry per
 * project drawing and lets the user confirm it. CreateDictionary then turns each Cam3D project
 * into a Project_Import, going through that conversion list when it holds entries and by project
 * name when it is empty. ImportProjectObject reuses a matching Project_Import from
 * import.BradavanProject, and _projectImports maps each file position and project Id to its
 * Project_Import objects. Cancelling the dispatching or special-profile dialog throws
 * ArgumentException, which stops the import.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Contract;
using Jalvavel.Processes.Plm.Import.ImportManager;
using Jalvavel.Processes.Plm.Import.Objects;

namespace Jalvavel.Processes.Plm.Import
{
    public partial class Cam3DProjectImportManager : FileProjectImportManager
    {
        private void ImportProject()
        {
            //Import des différentes business class des projects
            if (import.DrawingDispatching) ImportConversionFromCam3D();

            // Must run after the conversion step, because CreateDictionary chooses its mapping
            // mode from whether import.BradavanProjectConversion has any entries.
            CreateDictionary();

            ImportProjectDrawings();
            DoImport();
            ImportAssemblies();
        }

        /// <summary>
        /// Builds one Conversion for each drawing of every project in every loaded Cam3D file, then
        /// shows the list for confirmation; with no files loaded it returns without a dialog or
        /// exception.
        /// </summary>
        private void ImportConversionFromCam3D()
        {
            import.ReportProgress(-1);
            var cam3ds = _link.Cam3D;
            AddLogMessage(ValvoNia.Base.Traduction.TradWord("Liste de projets vides") + " : " + Environment.NewLine);

            if(cam3ds?.Count > 0)
            {
                // dt stays null unless Param.Contract is set; otherwise the company's contract
                // rows are searched by normalized project name through DataTable.Rows.Find, which
                // looks up by the table's primary key.
                DataTable dt = null;
                if(Param.Contract)
                    dt = Contract_Factory.GetDataTableContractProjectForCompany(CurrentCompany.ID);
                foreach (Cam3D cam3d in cam3ds)
                {
                    foreach (Project projet in cam3d.ProjectStructure.Projects)
                    {
                        DataRow rCont = null;
                        if (dt != null)
                            rCont = dt.Rows.Find(projet.Name.FormatStringName(31, true));
                        // Every name goes through the same normalization (FormatStringName(31,
                        // true), Trim, commas to underscores) that CreateDictionary repeats, so
                        // entries built here can be found there by IndexOf.
                        string SourceName = projet.SourceName.FormatStringName(31, true).Trim().Replace(',', '_');
                        string COM_EQUI = projet.Name.FormatStringName(31, true).Trim().Replace(',', '_');
                        string CNT_EQUI = string.Empty;
                        // The contract name comes from the matching table row when there is one,
                        // otherwise from the project's own contract, and stays empty when neither
                        // exists.
                        if (rCont != null)
                            CNT_EQUI = rCont["CNT_EQUI"].ToString().Trim().Replace(',', '_');
                        else
                        {
                            var contract = projet.GetContract();
                            if (contract != null)
                                CNT_EQUI = contract.Name.FormatStringName(31, true).Trim().Replace(',', '_');
                        }
                        foreach (var drw in projet.GetDrawings())
                        {
                            Conversion c = null;
                            // An empty CNT_EQUI selects the two-argument constructor, so the entry
                            // carries no contract.
                            if(CNT_EQUI != String.Empty)
                                c = new Conversion(COM_EQUI, drw.Name.FormatStringName(31, true).Trim().Replace(',', '_'),CNT_EQUI);
                            else
                                c = new Conversion(COM_EQUI, drw.Name.FormatStringName(31, true).Trim().Replace(',', '_'));

                            // When the project has a source name it becomes COM_NAM, and COM_EQUI
                            // is set again to the project's own normalized name.
                            if (!string.IsNullOrEmpty(SourceName))
                            {
                                c.COM_NAM = SourceName;
                                c.COM_EQUI = COM_EQUI;
                            }
                            // IndexOf compares by Conversion's equality, so an entry equal to one
                            // already listed is not added again.
                            if (import.BradavanProjectConversion.IndexOf(c) < 0)
                                import.BradavanProjectConversion.Add(c);
                        }
                    }
                }
                // The dialog is shown first; if it returns false, or the list is still empty
                // afterwards, the ArgumentException aborts the whole import.
                if (import.ShowDrawingDispatching(dt) == false || import.BradavanProjectConversion.Count <= 0)
                {
                    throw new ArgumentException("import du fichier Cam3D annulé !");
                }
            }
        }

        /// <summary>
        /// Collects each profile of type Specific once by name across all files, with its
        /// dimensions in the order its subtype uses: thickness for BarPart, A then E for
        /// NotchProfile, and H, B, A, E for AssemblyWeldProfile. Other subtypes get no entry. The
        /// result is null when no specific profile was found.
        /// </summary>
        private SelectProfileUnitList DetectSpecialProfile()
        {
            List<Cam3D> cam3ds = _link.Cam3D;
            SelectProfileUnitList listSpecialUnit = null;
            import.ReportProgress(-1);
            AddLogMessage(ValvoNia.Base.Traduction.TradWord("Liste de profiles spéciaux") + " : " + Environment.NewLine);

            if (cam3ds?.Count > 0)
            {
                foreach (Cam3D cam3d in cam3ds)
                {
                    foreach (Profile profile in cam3d.BaseData.Profiles)
                    {
                        if (profile.Type == SectionType.Specific)
                        {
                            if (listSpecialUnit == null)
                                listSpecialUnit = new SelectProfileUnitList();
                            string name = profile.Name;
                            if (!listSpecialUnit.Contains(name))
                            {
                                List<double> list = new List<double>();
                                switch (profile.SubType)
                                {
                                    case SectionSubType.BarPart:
                                        list.Add(profile.GetThickness());
                                        listSpecialUnit.Add(new SelectProfileUnit(name, Profile_Category.BarPart, list));
                                        break;
                                    case SectionSubType.NotchProfile:
                                        Plate1_Profile plate = profile as Plate1_Profile;
                                        list.Add(plate.A);
                                        list.Add(plate.E);
                                        listSpecialUnit.Add(new SelectProfileUnit(name, Profile_Category.NotchProfile, list));
                                        break;
                                    case SectionSubType.AssemblyWeldProfile:
                                        Plate2_Profile Plate = profile as Plate2_Profile;
                                        list.Add(Plate.H);
                                        list.Add(Plate.B);
                                        list.Add(Plate.A);
                                        list.Add(Plate.E);
                                        listSpecialUnit.Add(new SelectProfileUnit(name, Profile_Category.AssemblyWeldProfile, list));
                                        break;
                                }
                            }
                        }
                    }
                }
                // isDetected starts true so that finding no specific profile skips the dialog
                // instead of cancelling the import.
                bool isDetected = true;
                if (listSpecialUnit != null)
                    isDetected = import.ShowProfilAutoUnit(listSpecialUnit);

                if (isDetected == false)
                    throw new ArgumentException("import du fichier Cam3D annulé !");
            }

            return listSpecialUnit;
        }

        /// <summary>
        /// Turns every project of every file into Project_Import objects and records them in
        /// _projectImports, reporting progress as a percentage of the projects processed.
        /// </summary>
        private void CreateDictionary()
        {
            import.ReportProgress(0);
            AddLogMessage(ValvoNia.Base.Traduction.TradWord("Création des projets") + " : " + Environment.NewLine);
            if(_link.Cam3D != null && _link.Cam3D.Count > 0)
            {
                // totalStep counts projects over all files; it is only a divisor inside the loop
                // below, which never runs when it is zero.
                int totalStep = 0;
                // Inside this loop, import is the Cam3D being counted, not the import field used
                // elsewhere.
                foreach (Cam3D import in _link.Cam3D)
                {
                    totalStep += import.ProjectStructure.Projects.Count;
                }
                int step = 0;
                int val = 0;
                int progress = 0;
                for (int i = 0; i < _link.Cam3D.Count; i++)
                {
                    foreach (Project projet in _link.Cam3D[i].ProjectStructure.Projects)
                    {
                        step++;
                        // Example: with 3 projects in total, steps 1, 2 and 3 give 33, 67 and 100;
                        // progress is reported only when the rounded value changes, so
                        // ReportProgress is not called with repeated values.
                        val = (int)Math.Round((double)step / (double)totalStep * 100);
                        if (val != progress)
                        {
                            progress = val;
                            import.ReportProgress(progress);
                        }

                        // With a conversion list, only drawings that have an entry in it are
                        // imported; a project with no drawings, or whose drawings are all absent
                        // from the list, gets no Project_Import here.
                        if (import.BradavanProjectConversion.Count > 0)
                        {
                            List<Drawing> drawings = projet.GetDrawings();
                            if (drawings != null && drawings.Count > 0)
                            {
                                foreach (Drawing drawing in drawings)
                                {
                                    string CNT_NAM = projet.GetContract() != null ? projet.GetContract().Name.FormatStringName(31, true).Trim().Replace(',', '_') : string.Empty;
                                    string COM_NAM = projet.Name.FormatStringName(31, true).Trim().Replace(',', '_');
                                    string dwg = drawing.Name.FormatStringName(31, true).Trim().Replace(',', '_');
                                    //Recherche dans la nouvelle table de conversion si un projet ou un business est associé au fichier cam3D
                                    int ldx = import.BradavanProjectConversion.IndexOf(new Conversion(COM_NAM, dwg, CNT_NAM));
                                    if (ldx < 0) continue;
                                    // The entry's COM_EQUI becomes the project name and its
                                    // CNT_EQUI the contract name passed to ImportProjectObject, so
                                    // the user's dispatching choice decides where each drawing's
                                    // project lands.
                                    string CNT_EQUI = import.BradavanProjectConversion[ldx].COM_EQUI.FormatStringName(31, true).Trim().Replace(',', '_');
                                    string dwg_dest = import.BradavanProjectConversion[ldx].CNT_EQUI.FormatStringName(31, true).Trim().Replace(',', '_');

                                    Project_Import p = ImportProjectObject(projet, CNT_EQUI, dwg_dest);

                                    #region Common

                                    // _projectImports is indexed first by file position in _link.Cam3D, then by
                                    // project Id, so the same Id in two files stays apart.
                                    if (!_projectImports.ContainsKey(i)) _projectImports.Add(i, new Dictionary<int, List<Project_Import>>());
                                    if (!_projectImports[i].ContainsKey(projet.Id)) _projectImports[i].Add(projet.Id, new List<Project_Import>());
                                    // ImportProjectObject returns the instance already in
                                    // BradavanProject for a repeated name, so several drawings of one
                                    // project can yield the same object; Contains keeps it listed
                                    // once.
                                    if (!_projectImports[i][projet.Id].Contains(p)) _projectImports[i][projet.Id].Add(p);

                                    #endregion
                                }
                            }
                        }
                        else
                        {
                            // Without a conversion list, each project is imported once under its
                            // own normalized name, with no contract override.
                            Project_Import p = ImportProjectObject(projet);

                            #region Common

                            if (!_projectImports.ContainsKey(i)) _projectImports.Add(i, new Dictionary<int, List<Project_Import>>());
                            if (!_projectImports[i].ContainsKey(projet.Id)) _projectImports[i].Add(projet.Id, new List<Project_Import>());
                            if (!_projectImports[i][projet.Id].Contains(p)) _projectImports[i][projet.Id].Add(p);

                            #endregion
                        }
                    }
                }
            }
            import.ReportProgress(100);
        }

        /// <summary>
        /// The optional COM_NAM and CNT_NAM override the project and contract names; an empty
        /// COM_NAM falls back to the normalized project name.
        /// </summary>
        private Project_Import ImportProjectObject(Project projet , string COM_NAM = "" , string CNT_NAM = "")
        {
            if (projet == null)
                throw new ArgumentNullException(nameof(projet));
            if(string.IsNullOrEmpty(COM_NAM))
                COM_NAM = projet.Name.FormatStringName(31, true).Trim().Replace(',', '_');

            Project_Import p = new Project_Import(COM_NAM);
            // BradavanProject is searched by a Project_Import built from the name alone; if one already
            // exists it is returned unchanged and CNT_NAM is ignored.
            int ipj = import.BradavanProject.IndexOf(p);
            if (ipj < 0)
            {
                // Only a newly created Project_Import is filled from the Cam3D project, given
                // CNT_NAM, added to BradavanProject and passed to AddBridadorProjectRow, so a
                // repeated lookup adds no second row.
                p.SetWithCam3D(projet);
                if (!string.IsNullOrEmpty(CNT_NAM))
                    p.CNT_NAM = CNT_NAM;

                import.BradavanProject.Add(p);
                import.AddBridadorProjectRow(p);
                return p;
            }
            else
                return import.BradavanProject[ipj];
        }
    }
}
