/*
 * Read-only profile shape with a category plus height, width and thickness, and change notices.
 */
using ValvoNia.Base.Enums;
using System.ComponentModel;

namespace NormeLin.Plm.LinearNesting
{
    public interface ILinearNestingProfile : INotifyPropertyChanged
    {
        Profile_Category ProfileCategorie { get; }
        double ProfileHeight { get; }
        double ProfileWidth { get; }
        double ProfileThickness { get; }
    }
}
