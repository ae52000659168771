using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.PartAction.Actions.EdgeScribing
{
    /// <summary>
    /// Replaces the edge marks (PartEdge) on a profile part's machining data with new cut-guide marks
    /// built from EdgeScribingOptions.
    /// </summary>
    public class EdgeScribingPartAction : PartActionBase
    {
        public override string Name => "Contour d'aide de coupe";

        /// <summary>
        /// Scribing produced for the current row, grouped by the key that AddCutHelpScribing
        /// returns; recreated at the start of each ActionPartRow call.
        /// </summary>
        private Dictionary<int, List<PartScribing>> addedItems;

        private CCam partCam;

        private Cam3D partCam3D;

        private Profile partProfile;

        public EdgeScribingPartAction(IPartActionContext partActionForm, object parameter) :
             base(partActionForm, parameter, null)
        {
        }

        /// <summary>
        /// Throws ScribingConversionOptionsException when the parameter is not an
        /// EdgeScribingOptions or fails Validate, which stops the action before any part data is
        /// read.
        /// </summary>
        protected override void OnProcessStarting(object param)
        {
            base.OnProcessStarting(param);
            EdgeScribingOptions options = param as EdgeScribingOptions;
            if (options == null
                || !options.Validate())
            {
                throw new ScribingConversionOptionsException();
            }
        }

        protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            // Rows without a view row, sub-assemblies, complex parts and non-custom profiles
            // return false before the manager is requested.
            if (partRow.PartViewRow == null
                || partRow.PartViewRow.RowIsSubAssembly
                || partRow.IsComplex
                || !partRow.IsCustomProfile)
            {
                return false;
            }
            // Called again for each row, so the cast below can rely on a non-null, valid options
            // object.
            this.OnProcessStarting(param);
            EdgeScribingOptions opt = param as EdgeScribingOptions;
            bool result = false;
            this.addedItems = new Dictionary<int, List<PartScribing>>();
            Cam3DUpdateLevel level = Cam3DUpdateLevel.Ending;
            Cam3D Cam3DPart = partRow.GetManager().GetCam3D(level);

            try
            {
                if (Cam3DPart != null)
                {
                    // The scribing is generated, and toolings are later added, on this clone
                    // rather than on the instance the manager returned.
                    this.partCam3D = (Cam3D)Cam3DPart.Clone();
                    var part = this.partCam3D.ProjectStructure.Parts.GetFirst();

                    if (part != null)
                    {
                        this.partProfile = part.GetProfile();
                    }
                    if (part != null && this.partProfile != null &&
                        (this.partProfile.Type == SectionType.L ||
                        this.partProfile.Type == SectionType.U ||
                        this.partProfile.Type == SectionType.I ||
                        this.partProfile.Type == SectionType.M))
                    {
                        string partCamString = (string)partRow.GetManager().CamString.Clone();
                        this.partCam = new CCam();
                        this.partCam.Lire(partCamString);
                        // If the stored CAM string yields no known entity type, the row builds its
                        // CAM data instead; only a CAM_PIECE result gets scribing.
                        if (this.partCam == null || this.partCam.type == CamEntitee.CAM_UNKNOW)
                        {
                            this.partCam = partRow.BuildCam();
                        }
                        if (this.partCam != null && this.partCam.type == CamEntitee.CAM_PIECE)
                        {
                            // Marks are requested with the configured length and face flags; a key
                            // that is already present is skipped, so the first group for each key
                            // is kept.
                            foreach (var item in part.AddCutHelpScribing(0, opt.Length, true, true, opt.AddToWeb, opt.AddToTopFlange, opt.AddToBottomFlange))
                            {
                                if (!this.addedItems.ContainsKey(item.Key))
                                {
                                    foreach (var pItem in item.Value)
                                    {
                                        // Tagged as edge marks (PartEdge) so the next run can find and
                                        // remove them as old marks.
                                        pItem.Type = PartScribingType.PartEdge;
                                    }
                                    this.addedItems.Add(item.Key, item.Value);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs even when cloning or reading throws, so the row's manager is released on
                // every path.
                partRow.DisposeManager();
            }

            // The method returns the value this delegate assigns to result.
            this.OnInvokeMethod(() =>
            {
                // This guard ensures partCam, which may be unset or left over from an earlier row
                // when the checks above failed, is used only after this call has filled it.
                if (this.addedItems.Count > 0)
                {
                    // Walking from the end keeps the indices of entries not yet visited valid
                    // while entries are removed.
                    for (int i = this.partCam.Scribing.Count - 1; i >= 0; i--) //Suppression des anciennes
                    {
                        if (this.partCam.Scribing[i].Type == ScribingType.PartEdge)
                            this.partCam.Scribing.RemoveAt(i);
                    }
                    foreach (var key in this.addedItems.Keys)
                    {
                        foreach (var item in this.addedItems[key])
                        {
                            var part = this.partCam3D.ProjectStructure.Parts.GetFirst();
                            if (part != null)
                            {
                                List<CamPath> camPath = null;
                                part.AddTooling(item);
                                camPath = CamConverter.ToCam(item);

                                if (camPath != null && camPath.Count > 0)
                                {
                                    if (this.partCam.Scribing.Count > 0)
                                    {
                                        // Before each non-empty group of paths is appended, the
                                        // current last entry gets SetEnd(true); that entry is
                                        // either a remaining non-edge entry or the last path of
                                        // the previous group.
                                        this.partCam.Scribing[this.partCam.Scribing.Count - 1].SetEnd(true);
                                    }
                                    foreach (var path in camPath)
                                    {
                                        this.partCam.Scribing.Add(path);
                                    }
                                }
                            }
                        }
                    }
                    // Called once, after all paths are in place, before the CAM data is pushed
                    // back to the row.
                    this.partCam.RebuildScribingBlocInput();
                    partRow.UpdateCam3DWithCam(this.partCam);
                    // Only when Param.PartChecking is on is the row's PCE_CHK value reset to 0
                    // after the change.
                    if (Param.PartChecking)
                    {
                        partRow.PCE_CHK = 0;
                    }
                    result = true;
                }
                else
                {
                    result = false;
                }
            });

            return result;
        }

        protected override string GetDescription()
        {
            return "Création contour";
        }
    }
}
