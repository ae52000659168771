/*
 * Holds the export form choices as a plain XML-serializable object under a FormSettings root, with
 * each private field exposed through a property whose XmlElement Order fixes its position in the
 * output. The constructor sets the values used when nothing has been loaded. Clone gives a
 * separate instance, so a loaded or edited object can be handed on without sharing the object
 * itself.
 */
using System;
using System.Xml.Serialization;

namespace QuavoRio.ExportCAM3D;

[XmlRoot("FormSettings")]
public class ExportCAM3DFormSettings : ICloneable
{
    private ExportType selectedExportType;

    private bool exportProfileCatalog;

    private bool exportMaterialCatalog;

    private bool exportFoldingParameters;

    private ModelExportType modelExport;

    private bool exportInModelFolder;

    private string exportPath;

    [XmlElement("SelectedExportType", Order = 1)]
    public ExportType SelectedExportType
    {
        get
        {
            return selectedExportType;
        }

        set
        {
            selectedExportType = value;
        }
    }

    [XmlElement("ModelExport", Order = 2)]
    public ModelExportType ModelExport
    {
        get
        {
            return modelExport;
        }

        set
        {
            modelExport = value;
        }
    }

    [XmlElement("ExportProfileCatalog", Order = 3)]
    public bool ExportProfileCatalog
    {
        get
        {
            return exportProfileCatalog;
        }

        set
        {
            exportProfileCatalog = value;
        }
    }

    [XmlElement("ExportMaterialCatalog", Order = 4)]
    public bool ExportMaterialCatalog
    {
        get
        {
            return exportMaterialCatalog;
        }

        set
        {
            exportMaterialCatalog = value;
        }
    }

    [XmlElement("ExportFoldingParameters", Order = 5)]
    public bool ExportFoldingParameters
    {
        get
        {
            return exportFoldingParameters;
        }

        set
        {
            exportFoldingParameters = value;
        }
    }

    [XmlElement("ExportInModelFolder", Order = 6)]
    public bool ExportInModelFolder
    {
        get
        {
            return exportInModelFolder;
        }

        set
        {
            exportInModelFolder = value;
        }
    }

    [XmlElement("ExportPath", Order = 7)]
    public string ExportPath
    {
        get
        {
            return exportPath;
        }

        set
        {
            exportPath = value;
        }
    }

    public ExportCAM3DFormSettings()
    {
        // Defaults: ExportType.ModelExport is selected while ModelExport itself is NoModelExport,
        // no catalogs or folding parameters are exported, output goes to the model folder, and the
        // path starts empty rather than null.
        selectedExportType = ExportType.ModelExport;
        exportProfileCatalog = false;
        exportMaterialCatalog = false;
        exportFoldingParameters = false;
        modelExport = ModelExportType.NoModelExport;
        exportInModelFolder = true;
        exportPath = string.Empty;
    }

    public object Clone()
    {
        // MemberwiseClone copies every field, which is enough for the enum and bool fields; the
        // path is then set on the copy from exportPath.
        ExportCAM3DFormSettings exportCAM3DFormSettings = (ExportCAM3DFormSettings)MemberwiseClone();
        exportCAM3DFormSettings.ExportPath = (string)exportPath.Clone();
        return exportCAM3DFormSettings;
    }
}
