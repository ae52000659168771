/*
 * Scans every part row, decodes its stored CAM data and loads the first part of its 3D project
 * structure at toolings level. It then runs Check on each scribing and leadcut tooling and counts
 * every tooling that reports errors. In fix mode it converts the toolings that pass back into CAM
 * paths. When a part has at least one failing tooling and its CAM entity is Flex, those paths
 * replace the stored ones and the row's CAM bytes and manager are updated. The table is saved once
 * at the end, and only in fix mode with a nonzero count.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using ValvoNia.Base.Extensions;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Cam3DUpdateMode = NormeLin.Cam3DUpdateMode;


namespace Jalvavel.Processes.Plm.DataChecker.Parts
{
    [ApplicationProcessDescription("Pieces", "Usinages", true, true)]
    public class PartToolingsChecker : DataCheckerProcess
    {
        #region Public Methodes

        public override string Name => "PartToolingsChecker";

        public override string Text => "Usinages";

        private string Label
        {
            get
            {
                return string.Format("Vérification des incohérences - {0} sur {1}", this.NbProcessed, this.NbTotal);
            }
        }
        #endregion Public Methodes

        #region Constructeur

        public PartToolingsChecker()
        {
           
        }

        #endregion Constructeur

        #region Methodes

        protected override void OnRun(RunParam<Object, Object> param)
        {
            var description = ApplicationProcessTools.GetDescription(base.GetType());
            OnStarted(string.Format("Vérificateur des données (flavor : {0}) {1}", description.Category.TradWord(), description.DisplayName.TradWord()));
            try
            {
                this.OnInitializing("Constitution de la liste de pièces à vérifier ...".TradWord());

                // All parts are loaded, so NbTotal counts every part whether or not it holds CAM
                // data.
                Part_Table list = Part_Factory.GetAll();
                // The count grows once per failing tooling, not once per part. A part with one
                // failing scribing and one failing leadcut adds 2.
                int count = 0;
                this.NbTotal = list.Count;
                this.OnWorking("");

                foreach (Part_Row row in list)
                {
                    // Rows whose CAM bytes decode to a null or empty string skip all checks but
                    // still advance the progress counter.
                    string cam = ValvoNia.Cad.Cam.CamHelper.GetCamString(row.PCE_CAM as byte[]);
                    if (!string.IsNullOrEmpty(cam))
                    {
                        if (cam.Length > 0)
                        {
                            // The cast throws InvalidCastException if the manager is of another
                            // type, which aborts the whole run.
                            Cam3DRowManager manager = (Cam3DRowManager)row.GetManager(false);
                            // Only the first part of the project structure is examined; when
                            // GetFirst gives null, the row is skipped.
                            Part item = manager.GetCam3D(Cam3DUpdateLevel.Toolings).ProjectStructure.Parts.GetFirst();
                            if (item != null)
                            {
                                PartToolings toolings = item.GetToolings();
                                if (toolings != null && toolings.Count > 0)
                                {
                                    // These lists collect the converted paths of the toolings that
                                    // passed Check. They become the part's new scribing and path
                                    // content.
                                    List<CamPath> scribing = new List<CamPath>();
                                    List<CamPath> leadcut = new List<CamPath>();
                                    int failedBefore = count;
                                    foreach (PartTooling tooling in item.GetToolings())
                                    {
                                        // Tooling types other than Scribing and Leadcut fall
                                        // through without being checked, counted or collected.
                                        switch (tooling.ToolingType)
                                        {
                                            case ToolingType.Scribing:
                                                {
                                                    // A failing tooling is counted but not converted, so
                                                    // a rewrite leaves it out. For example, with three
                                                    // scribings and one failing, count rises by 1 and
                                                    // the rewritten Scribing holds the paths of the two
                                                    // that passed.
                                                    List<PartError> errors = ((PartScribing)tooling).Check();
                                                    if (errors != null && errors.Count > 0)
                                                    {
                                                        count++;
                                                    }
                                                    else if (this.Mode == DataCheckerMode.Fix)
                                                    {
                                                        scribing.AddRange(ValvoNia.Cad.Cam.CamConverter.ToCam((PartScribing)tooling));
                                                    }
                                                    break;
                                                }
                                            case ToolingType.Leadcut:
                                                {

                                                    List<PartError> errors = ((PartLeadcut)tooling).Check();
                                                    if (errors != null && errors.Count > 0)
                                                    {
                                                        count++;
                                                    }
                                                    else if (this.Mode == DataCheckerMode.Fix)
                                                    {
                                                        leadcut.AddRange(ValvoNia.Cad.Cam.CamConverter.ToCam((PartLeadcut)tooling));
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                    // count is never reset between parts, so only failures of
                                    // this part, counted since failedBefore, trigger a rewrite
                                    // in fix mode.
                                    if (count > failedBefore && this.Mode == DataCheckerMode.Fix)
                                    {
                                        ValvoNia.Cad.Cam.CCam camRow = row.GetManager(false).Cam;
                                        if (camRow != null)
                                        {
                                            // Parts whose CAM entity is not Flex are still counted
                                            // as failures but are never rewritten.
                                            if (camRow.type == ValvoNia.Cad.Cam.CamEntitee.Flex)
                                            {
                                                // If every tooling of one kind failed, its list is
                                                // empty and the stored paths of that kind are kept
                                                // as they were.
                                                if (scribing != null && scribing.Count > 0)
                                                {
                                                    camRow.Scribing.Clear();
                                                    camRow.Scribing.AddRange(scribing);
                                                }

                                                if (leadcut != null && leadcut.Count > 0)
                                                {
                                                    camRow.Path.Clear();
                                                    camRow.Path.AddRange(leadcut);
                                                }

                                                // The cam string is passed by reference, and
                                                // whatever this call leaves in it is what gets
                                                // converted into PCE_CAM next. The call therefore
                                                // has to come before that assignment.
                                                camRow.Ecrire(ref cam);
                                                ((Cam3DRowManager)row.GetManager(false)).Context.Mode = Cam3DUpdateMode.ReadOnly;
                                                row.PCE_CAM = ValvoNia.Cad.Cam.CamHelper.GetCamBytes(cam);
                                                // The context mode, the new bytes and the Cam are
                                                // all set before Update runs.
                                                row.GetManager(false).Cam = camRow;
                                                ((Cam3DRowManager)row.GetManager(false)).Update(false, true, false);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The counter advances for every row, including rows skipped for lacking CAM
                    // data or a part, so it ends equal to NbTotal.
                    int processed = this.NbProcessed;
                    this.NbProcessed = processed + 1;
                    this.OnProgressChanged(-1, Label, null);
                }
                // Test mode only reports the count; no paths were collected and no rows were
                // written.
                if (this.Mode == DataCheckerMode.Test)
                {
                    base.OnWorking(string.Format("Nombre de pièces ponctuées hors 3D : {0} - {1}", count, "Aucune correction n'a été faite".TradWord()));
                }
                else
                {
                    // This branch covers fix mode and any other non-test mode. The save runs only
                    // in fix mode with at least one failure, but the message reports corrected
                    // parts either way.
                    if (count > 0 && this.Mode == DataCheckerMode.Fix)
                    {
                        list.FactorySave();
                    }
                    base.OnWorking(string.Format("Nombre de pièces ponctuées hors 3D : {0} - {1}", count, "Les pièces ont été corrigées".TradWord()));
                }
                OnCompleted("Le Corriger est terminé".TradWord());
            }
            catch (Exception exp)
            {
                // An exception from a cast, a Check call or the CAM conversion ends the run here,
                // and the FactorySave call is never reached.
                OnLog(exp, "La méthode OnRun (de la classe " + this.Name + " ) s'est abortée sur un problème");
                OnAborted(exp);
            }
        }
        #endregion Methodes
    }

}
