/*
 * Carries the source drilling value that DrillingEditor.GetTypeCollection receives when it builds
 * the list of drilling types.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.ToolingValue;
using System;

namespace ElnoRa.Data.Alridex.DrillingEditor
{
    public class SourceDrillingEventArgs : EventArgs
    {
        ValvoNia.Cad.Cam.ToolingValue.DrillingValue drillingValue;
        public ValvoNia.Cad.Cam.ToolingValue.DrillingValue DrillingValue { get => drillingValue; set => drillingValue=value; }
    }
}
