/*
 * Notch transform settings that raise PropertyChanged: five double values and an integer ToolCode,
 * so listeners can follow edits.
 */
using System.ComponentModel;

namespace ValvoNia.Cad.Cam.NotchTransform {
    public interface INotchTransformOptions : INotifyPropertyChanged {
        double ToolLength { get; set; }
        double ToolRadius { get; set; }
        double Offset { get; set; }
        double Overlap { get; set; }
        double ToolWidth { get; set; }
        int ToolCode { get; set; }
    }
}
