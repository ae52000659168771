/*
 * Combines the form settings and the user options into one XML document with a Settings root,
 * built on the Settings base class. LoadFrom takes either part from another instance by cloning
 * it, and SaveOptions and LoadOptions wrap the base save and load calls.
 */
using System.Xml.Serialization;
using QuavoRio.Files;

namespace QuavoRio.ExportCAM3D;

[XmlRoot("Settings")]
public class ExportCAM3DSettings : Settings
{
    private ExportCAM3DFormSettings formSettings;

    private ExportCAM3DUserOptions userOptions;

    [XmlElement("FormSettings", Order = 1)]
    public ExportCAM3DFormSettings FormSettings
    {
        get
        {
            return formSettings;
        }

        set
        {
            formSettings = value;
        }
    }

    [XmlElement("UserOptions", Order = 2)]
    public ExportCAM3DUserOptions UserOptions
    {
        get
        {
            return userOptions;
        }

        set
        {
            userOptions = value;
        }
    }

    internal ExportCAM3DSettings()
    {
        formSettings = new ExportCAM3DFormSettings();
        userOptions = new ExportCAM3DUserOptions();
    }

    protected override void LoadFrom(object obj, bool loadSettings = true, bool loadOptions = true)
    {
        // Any other type of object is ignored, and the base LoadFrom is then not called either.
        if (obj is ExportCAM3DSettings)
        {
            ExportCAM3DSettings exportCAM3DSettings = (ExportCAM3DSettings)obj;
            if (loadSettings)
            {
                // Cloning keeps this instance independent of the source, so later edits to either
                // object do not show in the other.
                formSettings = (ExportCAM3DFormSettings)exportCAM3DSettings.FormSettings.Clone();
            }

            if (loadOptions)
            {
                userOptions = (ExportCAM3DUserOptions)exportCAM3DSettings.UserOptions.Clone();
            }

            base.LoadFrom(obj, loadSettings, loadOptions);
        }
    }

    public void SaveOptions()
    {
        SaveSettings();
    }

    public void LoadOptions()
    {
        // Passes loadSettings false, so when the load reaches LoadFrom above, FormSettings is kept
        // and only UserOptions is replaced.
        LoadSettings(loadSettings: false);
    }
}
