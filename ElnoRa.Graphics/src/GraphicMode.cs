namespace ElnoRa.Graphics
{
    /// <summary>
    /// Names that the modeler views share (PartPreviewViewportExtrudedStep3D); no part holds this class. The layer names
    /// are the ones the comments beside their use give: the "edges" and "faces" layers and "Layer 1", the first layer.
    /// </summary>
    public static class GraphicMode
    {
        public static class LayerNames
        {
            public const string Edge = "edges";
            public const string Face = "faces";
            public const string Default = "Layer 1";
            // The layers GraphicWorkUnitExtrudedCAD adds its part, outlines and toolings to; no part gives their names: chosen.
            public const string CurrentLayerName = "Current";
            public const string UnknownsLayerName = "Unknowns";
            public const string ToolingsLayerName = "Toolings";
            public const string DefaultsLayerName = "Defaults";
            public const string PartLineLayerName = "PartLine";
            public const string FoldLayerName = "Folds";
            public const string LeadcutLayerName = "Leadcuts";
            public const string MarkingLayerName = "Markings";
            public const string MillingLayerName = "Millings";
            public const string ScribingLayerName = "Scribings";
        }
    }
}
