/*
 * Builds a bench scene object for the graphics layer from a Cam3D project structure of the
 * bench-parts type. GetGraphicsObject does all the work: it takes the first SelbeRelPLM-origin
 * project as the bench source, splits its parts into rolls and a single bench plate, and then adds
 * every placed part from the remaining projects. Each placement becomes a dictionary entry keyed
 * by a running integer ID, with the part geometry in one dictionary and its placement matrix in a
 * matching item dictionary under the same key. Each successful call rebuilds the bench object from
 * scratch.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Metadata;
using System;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    /// <summary>
    /// Represents all graphics for the loaded <see cref="Cam3D"/> <see cref="Project"/>.
    /// </summary>

    #region class
    internal sealed class BenchGraphicsManager : GraphicsManager
    {
        #region fields
        private Cam3D cam3D;
        /// <summary>
        /// Holds the bench-source project found by the last build, or null when no project has
        /// SelbeRelPLM origin.
        /// </summary>
        private Project project;
        /// <summary>
        /// Replaced on every successful build and left at its previous value when the build's
        /// preconditions fail.
        /// </summary>
        private BenchObject benchObject;
        #endregion fields


        #region constructors_destructors
        /// <summary>
        /// The bench object stays null until GetGraphicsObject runs against a usable project
        /// structure.
        /// </summary>
        internal BenchGraphicsManager(Cam3D cam3D)
        {
            this.cam3D = cam3D;
            this.benchObject = null;
        }
        #endregion constructors_destructors


        #region GraphicsManager members
        /// <summary>
        /// Gets the <see cref="BenchObject"/> object.
        /// </summary>
        /// <returns>The <see cref="BenchObject"/> object or NULL.</returns>
        internal override GraphicsObject GetGraphicsObject()
        {
            // Starts at -1 so the first pre-increment gives key 0; rolls and the bench plate share
            // this counter, so the plate's keys follow the roll keys.
            int itemID = -1;

            // Any other Cam3D type, an empty project list or an empty overall part list makes the
            // method return null without touching the stored bench object.
            if (this.cam3D != null && this.cam3D.Type == Cam3DType.BenchParts)
            {
                Projects projects = this.cam3D.ProjectStructure.Projects;
                if (projects != null && projects.Count > 0)
                {
                    // This overall part collection only gates the build; the parts actually drawn
                    // come from each project's GetParts.
                    Parts parts = this.cam3D.ProjectStructure.Parts;
                    if (parts != null && parts.Count > 0)
                    {
                        // A fresh instance per call keeps entries from earlier calls from
                        // accumulating.
                        this.benchObject = new BenchObject();

                        // Only the first project with SelbeRelPLM (in-house) origin supplies the bench; any further
                        // such projects are ignored.
                        this.project = this.cam3D.ProjectStructure.Projects.Where(p => p.Origin == ProjectOrigin.SelbeRelPLM).FirstOrDefault();
                        if (this.project != null)
                        {
                            var benchParts = this.project.GetParts();
                            if (benchParts != null && benchParts.Count > 0)
                            {
                                foreach (var benchPart in benchParts)
                                {
                                    // A part without graphics is skipped entirely and consumes no
                                    // ID.
                                    var g = benchPart.GetGraphics(false);
                                    if (g != null)
                                    {
                                        var benchPartItems = benchPart.PartItems;
                                        if (benchPartItems != null && benchPartItems.Count > 0)
                                        {
                                            // Every placement of a part stores the same g.Part
                                            // geometry under its own key, and only the matrix
                                            // differs between them.
                                            foreach (PartItem benchPartItem in benchPart.PartItems)
                                            {
                                                itemID++;

                                                // Only the last part of the bench project becomes
                                                // the plate, and all earlier parts are rolls; for
                                                // example, parts R1 with two items, R2 with one and
                                                // P with one give roll keys 0, 1, 2 and bench key 3.
                                                if (benchPart == benchParts.Last())
                                                {
                                                    if (!this.benchObject.Bench.ContainsKey(itemID))
                                                    {
                                                        this.benchObject.Bench.Add(itemID, g.Part);
                                                    }

                                                    BenchItemData benchItemData = new BenchItemData(Jalvavel.Graphics.ItemType.Plate);
                                                    benchItemData.BenchItemMatrix = benchPartItem.Matrix;

                                                    if (!this.benchObject.BenchItems.ContainsKey(itemID))
                                                    {
                                                        this.benchObject.BenchItems.Add(itemID, benchItemData);
                                                    }
                                                }
                                                else
                                                {
                                                    if (!this.benchObject.Rolls.ContainsKey(itemID))
                                                    {
                                                        this.benchObject.Rolls.Add(itemID, g.Part);
                                                    }

                                                    BenchItemData benchItemData = new BenchItemData(Jalvavel.Graphics.ItemType.Roll);
                                                    benchItemData.BenchItemMatrix = benchPartItem.Matrix;

                                                    if (!this.benchObject.RollItems.ContainsKey(itemID))
                                                    {
                                                        this.benchObject.RollItems.Add(itemID, benchItemData);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Reset so placed-part keys start again at 0, independent of the roll and
                        // bench keys.
                        itemID = -1;

                        // All other projects contribute placed parts, in project order, with
                        // one running ID across them.
                        foreach (var project in this.cam3D.ProjectStructure.Projects.Where(p => p.Origin != ProjectOrigin.SelbeRelPLM).ToList())
                        {
                            var partList = project.GetParts();
                            if (partList != null && partList.Count > 0)
                            {
                                foreach (var part in partList)
                                {
                                    var g = part.GetGraphics(false);
                                    if (g != null)
                                    {
                                        if (part.PartItems != null && part.PartItems.Count > 0)
                                        {
                                            foreach (PartItem partItem in part.PartItems)
                                            {
                                                itemID++;

                                                if (!this.benchObject.Parts.ContainsKey(itemID))
                                                {
                                                    this.benchObject.Parts.Add(itemID, g.Part);
                                                }

                                                BenchItemData benchItemData = new BenchItemData(Jalvavel.Graphics.ItemType.Part);
                                                benchItemData.BenchItemMatrix = partItem.Matrix;

                                                if (!this.benchObject.PartItems.ContainsKey(itemID))
                                                {
                                                    this.benchObject.PartItems.Add(itemID, benchItemData);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Returned even when no SelbeRelPLM project exists, in which case only the
                        // Parts and PartItems dictionaries can receive entries.
                        return benchObject;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Always null here; this manager supplies its graphics only through GetGraphicsObject.
        /// </summary>
        internal override EntityGraphics GetGraphicsEntity()
        {
            return null;
        }
        #endregion GraphicsManager members
    }
    #endregion class
}
