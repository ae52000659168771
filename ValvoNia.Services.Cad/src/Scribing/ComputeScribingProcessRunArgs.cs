/*
 * Holds the settings for one scribing process run as public properties, together with the assembly
 * and preview graphics it applies to. The constructor sets a few defaults, and callers can change
 * any value afterwards through the public setters.
 */
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Scribing;
using Jalvavel.Graphics;

namespace ValvoNia.Services.Cad.Scribing
{
    public class ComputeScribingProcessRunArgs {
        public Assembly Assembly { get; set; }
        public ProjectPreviewObject Graphics { get; set; }
        public bool AddScribingOnSecondaries { get; set; }
        public bool AddMarking { get; set; }
        public bool MarkingMainPartOnly { get; set; }
        public double MaximumDistance { get; set; }
        public double MaximumMarkingDistance { get; set; }
        public bool OrientMarking { get; set; }
        public MarkingLocation MarkingLocation { get; set; }
        public MarkingSide MarkingSide { get; set; }
        public double EdgeGap { get; set; }
        public double FlangeGap { get; set; }
        public WebPartLocation WebPartLocation { get; set; }
        public ProfileScribingOptions ProfileOptions { get; set; }
        /// <summary>
        /// Stays null unless a caller assigns a list, because the constructor creates no empty one.
        /// </summary>
        public List<int> ItemOrders { get; set; }
        public bool IsWeldingProcess { get; set; }
        public bool Unfolded { get; set; }
        public bool AddPositioningMark { get; set; }
        public PositioningMarkMode PositioningMarkMode { get; set; }
        public double PositioningMarkLength { get; set; }
        public bool NoWeldingCheck { get; set; }
        public bool Trim { get; set; }

        /// <summary>
        /// Both arguments are optional and may stay null. Unfolded and Trim start true and
        /// ItemOrders starts null. Every other bool starts false, each double 0 and each enum at
        /// its default value, because the constructor leaves them unset.
        /// </summary>
        public ComputeScribingProcessRunArgs(Assembly assembly = null, ProjectPreviewObject graphics = null) {
            this.Assembly = assembly;
            this.Graphics = graphics;
            this.Unfolded = true;
            this.ItemOrders = null;
            this.Trim = true;
        }
    }
}
