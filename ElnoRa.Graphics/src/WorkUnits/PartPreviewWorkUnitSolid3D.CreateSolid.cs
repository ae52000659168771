/*
 * Builds the 3D part preview in an Eyeshot viewport by clearing its entity list and adding solids
 * and toolpath entities to named layers. The CreateSolid overloads rebuild the whole scene inside
 * BeginUpdate/EndUpdate. In debug-tech mode they show macro parts, toolpaths and raw solids;
 * otherwise they show the final intersected solid or a stock box. The Fast* overrides do not clear
 * the scene: they append one working body's solid or toolpath, and only when its target layer
 * exists. GetToolpathMilling picks the toolpath processor for the current working body and offsets
 * its path by the work and secondary positions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using static devDept.Geometry.Functs;
using WPFVector3D = System.Windows.Media.Media3D.Vector3D;
using WPFPoint3D = System.Windows.Media.Media3D.Point3D;
using Jalvavel.Fnc;
using ElnoRa.Graphics.WorkUnits;
using ElnoRa.Graphics.Drafter;
using Jalvavel.Graphics.Solids;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
    {
        #region CreateSolid
        /// <summary>
        /// Builds a stock box centred in X and Y on center, with its bottom at center Z. It
        /// intersects the box with solidDrawingPart and replaces the scene with the first resulting
        /// solid. For example, center (100,50,0) with X=200, Y=100, Z=20 gives a box from (0,0,0)
        /// sized 200×100×20. The intersection must return at least one solid, or indexing [0]
        /// throws.
        /// </summary>
        protected override void CreateSolid( Jalvavel.Drawings.Vectors.Vector3m center, List<Solid> macroParts)
        {
            Box solidBox = new Box(center[0] - this.X/2, center[1] - this.Y/2, center[2], this.X, this.Y, this.Z);

            Solid[] rotaryMachined = solidBox.Instance;

            rotaryMachined = ToolpathSolidHelper.Intersect(this.solidDrawingPart,(Solid) rotaryMachined[0]);

            // Clearing inside the update block makes each call replace the previous preview rather
            // than add to it.
            viewport.Entities.BeginUpdate();
            viewport.Entities.Clear();

            // Macro parts are added only in debug-tech mode, and before the result solid, so both
            // are visible together.
            if (ValvoNia.Base.Variables.IsModeDebugTech)
            {
                viewport.Entities.AddRange( macroParts);
            }
            viewport.Entities.Add(rotaryMachined[0], "Solid");

            viewport.Entities.EndUpdate();

        }
        /// <summary>
        /// The cast throws InvalidCastException unless executable is a
        /// LoadProcessWrapPartWithSolidModel. Each entity is added only when its layer already
        /// exists in the viewport.
        /// </summary>
        protected override void CreateSolid(LoadProcessWrapPart executable, Jalvavel.Drawings.Vectors.Vector3m center, double maxZ)
        {
            LoadProcessWrapPartWithSolidModel executableSolid3D = (LoadProcessWrapPartWithSolidModel)executable;
            viewport.Entities.BeginUpdate();
            viewport.Entities.Clear();
            if (ValvoNia.Base.Variables.IsModeDebugTech)
            {
                if (viewport.Layers.Contains("Toolpath"))
                {
                    viewport.Entities.Add(executableSolid3D.ElementData.ToolpathLines.CenterECLine3D, "Toolpath");
                }
                if (viewport.Layers.Contains("Solids"))
                {
                    Color color = executableSolid3D.solidData.ElementData.SecondaryColor;

                    Solid macro =  executableSolid3D.Solid;

                    // Color.Empty has ARGB value 0, so any secondary colour whose ARGB value is 0
                    // is treated as unset and gets the layer-coloured fallback.
                    if (color.ToArgb() != Color.Empty.ToArgb())
                    {
                        macro.ColorMethod = colorMethodType.byEntity;
                        macro.Color = executableSolid3D.solidData.ElementData.SecondaryColor;
                    }
                    else
                    {
                        // With byLayer the layer's colour governs the display, so LightGreen is
                        // only stored on the entity.
                        macro.ColorMethod = colorMethodType.byLayer;
                        macro.Color = System.Drawing.Color.LightGreen;
                    }
                    viewport.Entities.Add(macro, "Solids");
                }
            }
            else
            {
                // Outside debug mode the computed intersection is preferred. The plain stock box
                // is shown only when no intersection exists yet.
                if (executableSolid3D.solidIntersect != null)
                {
                    viewport.Entities.Add(executableSolid3D.solidIntersect, "FinalSolid");
                }
                else
                {
                    Jalvavel.Drawings.Vectors.Vector3s size = new Drawings.Vectors.Vector3s(this.X, this.Y, this.Z);
                    Solid solidBox = new Box(center[0] - (float)size[0]/2, center[1] - (float)size[1]/2, center[2], (float)size[0], (float)size[1], (float)size[2]);
                    // The entity added next is read back from executableSolid3D.solidBox after
                    // SetBox has been given the new box.
                    executableSolid3D.SetBox((Solid)solidBox);
                    viewport.Entities.Add(executableSolid3D.solidBox, "SolidBox");
                }
            }
            viewport.Entities.EndUpdate();

            // Zooming after EndUpdate lets the fit take in the entities just added.
            viewport.ZoomFit();

        }
        /// <summary>
        /// In debug-tech mode the scene is cleared only when IsEntityAttributesLayer does not
        /// report the Macro layer among the current entities, so macro geometry survives. In normal
        /// mode everything is cleared unconditionally.
        /// </summary>
        protected override void deleteAllEntitiesExceptMacro()
        {
            if(ValvoNia.Base.Variables.IsModeDebugTech)
            {
                bool isMacro = viewport.IsEntityAttributesLayer(viewport.Entities, Lname.Macro);
                if (!isMacro)
                {
                    viewport.Entities.BeginUpdate();
                    viewport.Entities.Clear();
                    viewport.Entities.EndUpdate();
                }
            }
            else
            {
                viewport.Entities.BeginUpdate();
                viewport.Entities.Clear();
                viewport.Entities.EndUpdate();
            }
        }
       
         /// <summary>
         /// Appends the chamfer solid without clearing. It sets the colour, then switches to
         /// byLayer so the ChamfeSolid layer's colour shows.
         /// </summary>
         protected override void FastMainChamferCutting(Solid chamfer)
         {
             if (viewport.Layers.Contains("ChamfeSolid"))
             {
                 chamfer.Color = Color.LightGreen;
                 chamfer.ColorMethod = colorMethodType.byLayer;
                 viewport.Entities.Add(chamfer, "ChamfeSolid");
             }
         }
        /// <summary>
        /// The layer check is repeated for every item. An empty list, or a missing Leadcut layer,
        /// adds nothing.
        /// </summary>
        protected override void FastSecondChamferCutting(List<Entity> entities)
        {
            foreach (Entity item in entities)
            {
                if (viewport.Layers.Contains("Leadcut"))
                {
                    viewport.Entities.Add(item, "Leadcut");
                }
            }  
        }
        /// <summary>
        /// Picks the current scribing's solid by parsing its Number text as a zero-based index. For
        /// example, text "3" selects scribings[3]. Non-numeric text makes int.Parse throw, and an
        /// index past the list end throws. The cast also throws if the current working body is not
        /// a Scribing.
        /// </summary>
        protected override void FastMainScribingCutting(CalculatedRouLoadProcessWrapPartWithSolidModel executableSolid3D)
        {
            if (viewport.Layers.Contains(Lname.Scribing))
            {
                var identifyWorkingBodies = executableSolid3D.LoadElementManager.SecondaryManager.IdentifyWorkingBodies;
                List<Solid> scribings = identifyWorkingBodies.GetSolidScribings(executableSolid3D.lwpm);
                Scribing cscribing = (Scribing)identifyWorkingBodies.CurrentWorkingBody;
                int index = int.Parse(cscribing.Number.Text);
                Solid scribing = scribings[index];
                viewport.Entities.Add(scribing, Lname.Scribing);  
            }
        }
        /// <summary>
        /// Adds an already computed scribing solid, coloured by the SolidScribing layer.
        /// </summary>
        protected override void FastMainScribingCutting(Solid scribing)
        {
            if (viewport.Layers.Contains("SolidScribing"))
            {
                scribing.ColorMethod = colorMethodType.byLayer;
                scribing.Color = System.Drawing.Color.LightGreen;
                viewport.Entities.Add(scribing, "SolidScribing");
            }
        }
        /// <summary>
        /// Builds the hole shape from the current working body. The cast requires that body to be a
        /// Hole.
        /// </summary>
        protected override void FastMainHoleCutting(CalculatedRouLoadProcessWrapPartWithSolidModel executableSolid3D)
        {
            if (viewport.Layers.Contains("Hole"))
            {
                var identifyWorkingBodies = executableSolid3D.LoadElementManager.SecondaryManager.IdentifyWorkingBodies;
                Hole chole = (Hole)identifyWorkingBodies.CurrentWorkingBody;
                Solid hole = executableSolid3D.GetHoleShape(chole);
                viewport.Entities.Add(hole, "Hole");  
            }
        }
        /// <summary>
        /// Adds an already computed hole solid, coloured by the SolidHole layer.
        /// </summary>
        protected override void FastMainHoleCutting(Solid hole)
        {
            if (viewport.Layers.Contains("SolidHole"))
            {
                hole.Color = System.Drawing.Color.LightGreen;
                hole.ColorMethod = colorMethodType.byLayer;
                viewport.Entities.Add(hole, "SolidHole");
            }
        }

        /// <summary>
        /// Builds the milling shape from the current working body, which must be a Milling.
        /// </summary>
        protected override void FastMainMillingCutting(CalculatedRouLoadProcessWrapPartWithSolidModel executableSolid3D)
        {
            if (viewport.Layers.Contains("Milling"))
            {
                var identifyWorkingBodies = executableSolid3D.LoadElementManager.SecondaryManager.IdentifyWorkingBodies;
                Milling cmilling = (Milling)identifyWorkingBodies.CurrentWorkingBody;
                Solid solidMilling = executableSolid3D.GetMillingShape(cmilling, out bool isSingle, out _);
                // When GetMillingShape reports the shape as not single, it is stored back on the
                // executable through SetSolidMilling before being displayed.
                if (isSingle == false)
                {
                    executableSolid3D.SetSolidMilling(cmilling, solidMilling);
                }
                viewport.Entities.Add(solidMilling, "Milling");
            }
        }
        protected override void FastMainMillingCutting(Solid millingSolid)
        {
            if (viewport.Layers.Contains("SolidMilling"))
            {
                millingSolid.ColorMethod = colorMethodType.byLayer;
                millingSolid.Color = System.Drawing.Color.LightGreen;
                viewport.Entities.Add(millingSolid, "SolidMilling");
            }
        }
        
        /// <summary>
        /// With a Toolpath layer, the entity depends on the load process: Milling adds
        /// CurrentMilling, and Laser builds a LaserCnc path. Without that layer, a milling toolpath
        /// is still computed if some current entity carries the Toolpath layer attribute.
        /// </summary>
        protected override void FastMainToolpathLinesCutting(CalculatedRouLoadProcessWrapPartWithSolidModel executableSolid3D)
        {
            if (viewport.Layers.Contains("Toolpath"))
            {
                if(executableSolid3D.ELoadProcess == ValvoNia.Cnc.Items.Processes.eLoadProcess.Milling)
                {
                    viewport.Entities.Add(executableSolid3D.CurrentMilling, "Toolpath");
                }
                if (executableSolid3D.ELoadProcess == ValvoNia.Cnc.Items.Processes.eLoadProcess.Laser)
                {
                    LaserCutting cutting = (LaserCutting)executableSolid3D.LoadElementManager.PrimaryManager.CurrentCuttingTechnology;
                    Jalvavel.Drawings.Vectors.Vector3m workPosition = executableSolid3D.ElementData.WorkPosition;
                    SecondaryManager secondyManager = executableSolid3D.LoadElementManager.SecondaryManager;
                    Jalvavel.Drawings.Vectors.Vector3m secondyPosition = new Jalvavel.Drawings.Vectors.Vector3m(secondyManager.X, secondyManager.Y, secondyManager.Z);
                    // The laser path is shifted by the work position plus the secondary manager's
                    // X/Y/Z. For example, (10,20,0) + (5,0,3) gives (15,20,3), which is then
                    // converted with ToInt.
                    Jalvavel.Drawings.Vectors.Vector3m translateValue = workPosition + secondyPosition;
                    LaserCnc laser = new LaserCnc(_AppManager.PlatformManager, null, cutting, translateValue.ToInt());
                    // The laser path is kept in this.Toolpath as well as added to the viewport.
                    this.Toolpath = (Entity)laser.CenterECLine3D;
                    viewport.Entities.Add(this.Toolpath, "Toolpath");
                }
            }
            else
            {
                var isLayerContain = viewport.IsEntityAttributesLayer(viewport.Entities, "Toolpath");
                if (isLayerContain)
                {
                    Entity entity = this.GetToolpathMilling(executableSolid3D);
                    viewport.Entities.Add(entity, "Toolpath");
                }

            }
        }
        /// <summary>
        /// Chooses the processor whose GetToolpathMilling produces the displayed path, offset by
        /// work position plus secondary position. When no working body is current, or the current
        /// one is not a Milling, it uses the master macro millings processor's
        /// LatestPointUsedForNotch. It returns null when no processor is found.
        /// </summary>
        private Entity GetToolpathMilling(CalculatedRouLoadProcessWrapPartWithSolidModel executableSolid3D)
        {
            LoadElementManager loadElementManager = executableSolid3D.LoadElementManager;
            Jalvavel.Drawings.Vectors.Vector3m value = executableSolid3D.ElementData.WorkPosition
                + new Jalvavel.Drawings.Vectors.Vector3m(loadElementManager.SecondaryManager.X, loadElementManager.SecondaryManager.Y, loadElementManager.SecondaryManager.Z);
            CalculatedToolpathManager macroMillingsProcessor;
            ToolpathManager workinBodyProcessor;

            if (loadElementManager.SecondaryManager.IdentifyWorkingBodies.CurrentWorkingBody != null)
            {
                eWorkingBody teWorkingBody = loadElementManager.SecondaryManager.IdentifyWorkingBodies.CurrentWorkingBody.TypeBody;
                if (teWorkingBody == eWorkingBody.Milling)
                {
                    WorkingBodiesManager mM = _LoadElementManager.SecondaryManager.IdentifyWorkingBodies;
                    Milling cMilling = (Milling)mM.CurrentWorkingBody;
                    SortedDictionary<int, WorkingBodyProcessManager> wM = mM.LineObjects;
                    // Single throws unless exactly one line object has ElementType "Milling".
                    KeyValuePair<int, WorkingBodyProcessManager> mParameterManager = wM.Single(obj => obj.Value.ElementType == "Milling");
                    workinBodyProcessor = _LoadElementManager.SecondaryManager.IdentifyWorkingBodies.LoadCNCMilling(cMilling, LoadElementManager, mParameterManager.Value);
                }
                else
                {
                    macroMillingsProcessor = ((CalculatedRouLoadProcessWrapPartWithSolidModel)executableSolid3D).GetMacroMillingsProcessorWithMaster();
                    workinBodyProcessor = macroMillingsProcessor.LatestPointUsedForNotch;
                }
            }
            else
            {
                macroMillingsProcessor = ((CalculatedRouLoadProcessWrapPartWithSolidModel)executableSolid3D).GetMacroMillingsProcessorWithMaster();
                workinBodyProcessor = macroMillingsProcessor.LatestPointUsedForNotch;
            }

            if (workinBodyProcessor != null)
            {
                QueueExt<CalculatedToolpathPoint> localCalculatedToolpathPoints = workinBodyProcessor.CalculatedToolpathPoints;
                Object obj = "INTERPOLACE";
                localCalculatedToolpathPoints.SetCurrentQUeue((int)obj);
                return (Entity)workinBodyProcessor.GetToolpathMilling(value);
            }
            else
            {
                // When the processor from the branches above is null, the master macro millings
                // processor is queried again before giving up.
                macroMillingsProcessor = ((CalculatedRouLoadProcessWrapPartWithSolidModel)executableSolid3D).GetMacroMillingsProcessorWithMaster();
                workinBodyProcessor = macroMillingsProcessor.LatestPointUsedForNotch;

                if (workinBodyProcessor != null)
                {
                    QueueExt<CalculatedToolpathPoint> localCalculatedToolpathPoints = workinBodyProcessor.CalculatedToolpathPoints;
                    Object obj = "INTERPOLACE";
                    localCalculatedToolpathPoints.SetCurrentQUeue((int)obj);
                    return (Entity)workinBodyProcessor.GetToolpathMilling(value);
                }
            }

            return null;

        }
       
        /// <summary>
        /// Empty hook in this class; a derived class can override it to display lead cuts for an
        /// executable.
        /// </summary>
        protected virtual void FastMainLeadcutCutting(CalculatedRouLoadProcessWrapPartWithSolidModel executableSolid3D)
        {
          
        }
        /// <summary>
        /// Appends each lead-cut entity to the Leadcut layer, the same layer
        /// FastSecondChamferCutting uses, if that layer exists.
        /// </summary>
        protected virtual void FastMainLeadcutCutting(List<Entity> leadcuts)
        {
            foreach (Entity leadcut in leadcuts)
            {
                if (viewport.Layers.Contains("Leadcut"))
                {
                    viewport.Entities.Add(leadcut, "Leadcut");
                }
            }
        }
        #endregion
    }
}
