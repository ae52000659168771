/*
 * Defines the argument, exception and settings types that the part view passes to and from its
 * handlers. Most members are plain holders, but SelectProfileEventArgs accepts only profile ids
 * its table can find, and RenameSubAssemblyElementEventArgs and SubAssemblyOptions raise
 * PropertyChanged only when a value actually changes. SubAssemblyOptions.FromParam builds a ready
 * options object from the static Param settings, choosing which settings to read by tool.
 * LengthPartNameException and ExistingPartNameException both derive from PartNameException, so
 * catching that base handles either.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NormeLin.Plm.PartView
{
/// <summary>
/// Cancel starts from the constructor argument and is the only writable member, so handlers can
/// change it after the args are created while both rows stay fixed.
/// </summary>
public class MasterPartChangingEventArgs : EventArgs
{
    PartView_Row currentRow;
    public PartView_Row CurrentRow { get { return currentRow; } }
    PartView_Row newRow;
    public PartView_Row NewRow { get { return newRow; } }
    bool cancel;
    public bool Cancel { get { return cancel; } set { cancel = value; } }
    public MasterPartChangingEventArgs(PartView_Row currentRow, PartView_Row newRow, bool cancel)
    {
        this.currentRow = currentRow;
        this.newRow = newRow;
        this.cancel = cancel;
    }
}
public class SelectProfileEventArgs : CancelEventArgs
{
    Base.Profile.Profile_Table profileTable;
    public Base.Profile.Profile_Table ProfileTable { get { return profileTable; } }
    public int SelectedProfile
    {
        get { return selectedProfile; }
        // A new value is kept only if it differs, a table is present and FindById returns a row;
        // otherwise the previous selection stays. For example, with ids 3 and 7 in the table,
        // setting 5 leaves 3 selected.
        set
        {
            if (selectedProfile != value)
            {
                if (profileTable != null)
                {
                    if (profileTable.FindById(value) != null)
                    {
                        selectedProfile = value;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Stays -1 when the table has no rows, because the constructor then skips the default.
    /// </summary>
    int selectedProfile = -1;
    public SelectProfileEventArgs(Base.Profile.Profile_Table profileTable)
    {
        this.profileTable = profileTable;
        // The constructor reads Count, so the table passed in must not be null.
        if (this.profileTable.Count > 0)
        {
            // With rows whose PRF_ID are 3 and 7, SelectedProfile starts at 3.
            selectedProfile = this.profileTable[0].PRF_ID.ToInt32(0);
        }
    }
}
public class RenameSubAssemblyElementEventArgs : CancelEventArgs, INotifyPropertyChanged
{
    bool handle;
    public event PropertyChangedEventHandler PropertyChanged;
    public string ElementName
    {
        get { return elementName; }
        set
        {
            if (elementName != value)
            {
                elementName = value;
                OnPropertyChanged("ElementName");
            }
        }
    }
    string elementName = string.Empty;
    public bool Handle
    {
        get { return handle; }
        set
        {
            if (handle != value)
            {
                handle = value;
                OnPropertyChanged("Handle");
            }
        }
    }
    /// <summary>
    /// ErrorMessage can be set only inside the assembly and, unlike ElementName and Handle, raises
    /// no PropertyChanged.
    /// </summary>
    string errorMessage = string.Empty;
    public string ErrorMessage { get { return errorMessage; } internal set { errorMessage = value; } }
    public RenameSubAssemblyElementEventArgs(string elementName)
    {
        // The constructor writes the backing field directly, so the initial name raises no
        // PropertyChanged.
        this.elementName = elementName;
    }
    protected virtual void OnPropertyChanged(string propertyName)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
public class LengthPartNameException : PartNameException
{
    public LengthPartNameException(string partNameError)
      : base(partNameError)
    {
    }
}
public class ExistingPartNameException : PartNameException
{
    public ExistingPartNameException(string partNameError)
      : base(partNameError)
    {
    }
}
public class PartNameException : ApplicationException
{
    public PartNameException(string partNameError)
      : base(partNameError)
    { }
}
/// <summary>
/// Before any setter runs, DrillAfterAssembly, ScribingAfterAssembly and MarkingAfterAssembly are
/// true, the other flags are false and WeldingThickness is 0.
/// </summary>
public class SubAssemblyOptions : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;
    bool cutToLength;
    public bool CutToLength { get { return cutToLength; } set { if (cutToLength != value) { cutToLength = value; OnPropertyChanged(); } } }
    double weldingThickness;
    public double WeldingThickness { get { return weldingThickness; } set { if (weldingThickness != value) { weldingThickness = value; OnPropertyChanged(); } } }
    bool removeFlangeThickness;
    public bool RemoveFlangeThickness { get { return removeFlangeThickness; } set { if (removeFlangeThickness != value) { removeFlangeThickness = value; OnPropertyChanged(); } } }
    bool drillAfterAssembly = true;
    public bool DrillAfterAssembly { get { return drillAfterAssembly; } set { if (drillAfterAssembly != value) { drillAfterAssembly = value; OnPropertyChanged(); } } }
    bool scribingAfterAssembly = true;
    public bool ScribingAfterAssembly { get { return scribingAfterAssembly; } set { if (scribingAfterAssembly != value) { scribingAfterAssembly = value; OnPropertyChanged(); } } }
    bool markingAfterAssembly = true;
    public bool MarkingAfterAssembly { get { return markingAfterAssembly; } set { if (markingAfterAssembly != value) { markingAfterAssembly = value; OnPropertyChanged(); } } }
    bool addManualTooling;
    public bool AddManualTooling { get { return addManualTooling; } set { if (addManualTooling != value) { addManualTooling = value; OnPropertyChanged(); } } }
    public SubAssemblyOptions()
    {
    }
    /// <summary>
    /// CallerMemberName fills in the calling property's name, so each setter can call this with no
    /// argument.
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    /// <summary>
    /// The Cut branch reads four Cut settings and leaves RemoveFlangeThickness false. Any other
    /// tool forces scribing and marking to true and reads the Break settings instead. Both branches
    /// then take CutToLength and WeldingThickness from the shared settings.
    /// </summary>
    public static SubAssemblyOptions FromParam(SubAssemblyTool tool)
    {
        SubAssemblyOptions options = new SubAssemblyOptions();
        if (tool == SubAssemblyTool.Cut)
        {
            options.DrillAfterAssembly = Param.CutDrillAfterAssembly;
            options.ScribingAfterAssembly = Param.CutScribingAfterAssembly;
            options.MarkingAfterAssembly = Param.CutMarkingAfterAssembly;
            options.AddManualTooling = Param.CutSubassToolingAdd;
        }
        else
        {
            options.ScribingAfterAssembly = true;
            options.MarkingAfterAssembly = true;
            options.DrillAfterAssembly = Param.BreakDrillAfterAssembly;
            options.RemoveFlangeThickness = Param.BreakRemoveFlangeThickness;
            options.AddManualTooling = Param.BreakSubassToolingAdd;
        }
        options.CutToLength = Param.SubAssemblyCutToLength;
        options.WeldingThickness = Param.WeldThickness;
        return options;
    }
    public static SubAssemblyOptions FromParam(SubAssemblyTool tool, double weldThickness)
    {
        // The base options are built first and the given thickness then replaces
        // Param.WeldThickness. All other values stay as FromParam(tool) set them.
        SubAssemblyOptions options = FromParam(tool);
        options.WeldingThickness = weldThickness;
        return options;
    }
}
}
