/*
 * Holds on/off settings for three kinds of preview, part, assembly and bar nesting, as independent
 * get/set properties grouped by name prefix. The constructor sets the defaults: only the two
 * part-mesh flags start on. Clone returns a copy that shares no state with the source.
 */
namespace ElnoRa.Graphics.Options
{
    using System;

    public class PreviewOptions : ICloneable
    {
        /// <summary>
        /// Each field backs exactly one property, and no setter here touches another field. For
        /// example, turning meshes off does not also clear the mesh-3D-default flag.
        /// </summary>
        private bool partPreviewUseMeshes;
        private bool partPreviewUsePartialView;
        private bool partPreviewSetMesh3DAsDefault;
        private bool assemblyPreviewUsePartialView;
        private bool assemblyPreviewModelOriented;
        private bool assemblyPreviewShowWelds;
        private bool barNestingPreviewUsePartialView;

        public bool PartPreviewUseMeshes
        {
            get { return this.partPreviewUseMeshes; }
            set { this.partPreviewUseMeshes = value; }
        }
        public bool PartPreviewUsePartialView
        {
            get { return this.partPreviewUsePartialView; }
            set { this.partPreviewUsePartialView = value; }
        }
        public bool PartPreviewSetMesh3DAsDefault
        {
            get { return this.partPreviewSetMesh3DAsDefault; }
            set { this.partPreviewSetMesh3DAsDefault = value; }
        }
        public bool AssemblyPreviewUsePartialView
        {
            get { return this.assemblyPreviewUsePartialView; }
            set { this.assemblyPreviewUsePartialView = value; }
        }
        public bool AssemblyPreviewModelOriented
        {
            get { return this.assemblyPreviewModelOriented; }
            set { this.assemblyPreviewModelOriented = value; }
        }
        public bool AssemblyPreviewShowWelds
        {
            get { return this.assemblyPreviewShowWelds; }
            set { this.assemblyPreviewShowWelds = value; }
        }
        public bool BarNestingPreviewUsePartialView
        {
            get { return this.barNestingPreviewUsePartialView; }
            set { this.barNestingPreviewUsePartialView = value; }
        }

        /// <summary>
        /// Only PartPreviewUseMeshes and PartPreviewSetMesh3DAsDefault default to true. Partial
        /// views, model orientation and welds all start off.
        /// </summary>
        public PreviewOptions()
        {
            this.partPreviewUseMeshes = true;
            this.partPreviewUsePartialView = false;
            this.partPreviewSetMesh3DAsDefault = true;
            this.assemblyPreviewUsePartialView = false;
            this.assemblyPreviewModelOriented = false;
            this.assemblyPreviewShowWelds = false;
            this.barNestingPreviewUsePartialView = false;
        }
        /// <summary>
        /// All seven fields are bools, so the memberwise copy is fully independent and later
        /// changes to either object do not reach the other.
        /// </summary>
        public Object Clone()
        {
            return (PreviewOptions)this.MemberwiseClone();
        }
    }
}
