/*
 * Holds the user's export options, persisted as XML under a UserOptions root and observable
 * through INotifyPropertyChanged. Most setters compare with the stored value and raise
 * PropertyChanged only when it differs. Several enum options are serialized through int properties
 * that cast to and from enum fields. Get-only properties derive flags from the stored options,
 * TryGetUDA looks up a mapped attribute name, and Clone returns a copy with its own mapping list.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace QuavoRio.ExportCAM3D;

[XmlRoot("UserOptions")]
public class ExportCAM3DUserOptions : ICloneable, INotifyPropertyChanged
{
    private bool writeDebugFile;

    private CodePage codePage;

    private FileExportType fileExportType;

    private FileNamePrefix fileNamePrefix;

    private bool exportDstv;

    private bool scribing;

    private bool exportBolts;

    private bool exportWelds;

    private DstvExportType dstvExportType;

    private PartFinishType partFinishType;

    private SortableBindingList<UserPropertyMapping> userAttributesProperties;

    private double maxBoltAngle;

    private double blotSlopeTolerance;

    /// <summary>
    /// Marked XmlIgnore, so a deserialized instance keeps the constructor's false; unlike most
    /// setters, this one raises PropertyChanged even when the value is unchanged.
    /// </summary>
    [XmlIgnore]
    public bool WriteDebugFile
    {
        get
        {
            return writeDebugFile;
        }

        set
        {
            writeDebugFile = value;
            RaisePropertyChanged("WriteDebugFile");
        }
    }

    [XmlElement("CodePage", Order = 1)]
    public CodePage CodePage
    {
        get
        {
            return codePage;
        }

        set
        {
            // Raises PropertyChanged for CodePage both before and after storing the new value, so
            // each real change produces two notifications.
            if (codePage != value)
            {
                RaisePropertyChanged("CodePage");
                codePage = value;
                RaisePropertyChanged("CodePage");
            }
        }
    }

    [XmlIgnore]
    public int CodePageNumber
    {
        get
        {
            return (int)codePage;
        }

        set
        {
            // Enum.ToObject accepts any int, including one that matches no named CodePage member;
            // the value goes through the CodePage setter, so the change is reported as CodePage.
            CodePage = (CodePage)Enum.ToObject(typeof(CodePage), value);
        }
    }

    /// <summary>
    /// The serialized int form of partFinishType, a field that PartFinishType also reads and
    /// writes; this setter raises only PartFinishTypeValueInt, and PartFinishType raises only its
    /// own name.
    /// </summary>
    [XmlElement("PartFinishType", Order = 2)]
    public int PartFinishTypeValueInt
    {
        get
        {
            return (int)partFinishType;
        }

        set
        {
            if ((int)partFinishType != value)
            {
                // The cast does not check that value names a defined PartFinishType member.
                partFinishType = (PartFinishType)value;
                RaisePropertyChanged("PartFinishTypeValueInt");
            }
        }
    }

    [XmlIgnore]
    public PartFinishType PartFinishType
    {
        get
        {
            return partFinishType;
        }

        set
        {
            if (partFinishType != value)
            {
                partFinishType = value;
                RaisePropertyChanged("PartFinishType");
            }
        }
    }

    /// <summary>
    /// Get-only, so XmlSerializer skips it; true only for OnFilePerDwg, and false for the
    /// OneFilePerProject default.
    /// </summary>
    public bool IsOneFilePerDwg => fileExportType == QuavoRio.ExportCAM3D.FileExportType.OnFilePerDwg;

    [XmlElement("FileExportType", Order = 3)]
    public int FileExportType
    {
        get
        {
            return (int)fileExportType;
        }

        set
        {
            // Compares as an int and, like CodePage, notifies both before and after the change.
            if ((int)fileExportType != value)
            {
                RaisePropertyChanged("FileExportType");
                fileExportType = (FileExportType)value;
                RaisePropertyChanged("FileExportType");
            }
        }
    }

    [XmlElement("FileNamePrefix", Order = 4)]
    public int FileNamePrefix
    {
        get
        {
            return (int)fileNamePrefix;
        }

        set
        {
            if ((int)fileNamePrefix != value)
            {
                fileNamePrefix = (FileNamePrefix)value;
                RaisePropertyChanged("FileNamePrefix");
            }
        }
    }

    [XmlElement("ExportDstv", Order = 5)]
    public bool ExportDstv
    {
        get
        {
            return exportDstv;
        }

        set
        {
            if (exportDstv != value)
            {
                exportDstv = value;
                RaisePropertyChanged("ExportDstv");
            }
        }
    }

    [XmlElement("Scribing", Order = 6)]
    public bool Scribing
    {
        get
        {
            return scribing;
        }

        set
        {
            if (scribing != value)
            {
                scribing = value;
                RaisePropertyChanged("Scribing");
            }
        }
    }

    [XmlElement("DstvExportType", Order = 7)]
    public int DstvExportType
    {
        get
        {
            return (int)dstvExportType;
        }

        set
        {
            if ((int)dstvExportType != value)
            {
                dstvExportType = (DstvExportType)value;
                RaisePropertyChanged("DstvExportType");
            }
        }
    }

    /// <summary>
    /// The setter swaps the whole list without raising PropertyChanged; with XmlElement on a
    /// collection, each mapping is written as its own UserAttributesProperties element, with no
    /// wrapper.
    /// </summary>
    [XmlElement("UserAttributesProperties", Order = 8)]
    public SortableBindingList<UserPropertyMapping> UserAttributesProperties
    {
        get
        {
            return userAttributesProperties;
        }

        set
        {
            userAttributesProperties = value;
        }
    }

    [XmlElement("ExportBolts", Order = 9)]
    public bool ExportBolts
    {
        get
        {
            return exportBolts;
        }

        set
        {
            if (exportBolts != value)
            {
                exportBolts = value;
                RaisePropertyChanged("ExportBolts");
            }
        }
    }

    [XmlElement("ExportWelds", Order = 10)]
    public bool ExportWelds
    {
        get
        {
            return exportWelds;
        }

        set
        {
            if (exportWelds != value)
            {
                exportWelds = value;
                RaisePropertyChanged("ExportWelds");
            }
        }
    }

    /// <summary>
    /// Returns 0 when DSTV export is on with PartsWIthCNCData, 1 when it is on with
    /// PartsWIthErrors, and null when DSTV export is off or any other type is chosen, such as the
    /// AllParts default.
    /// </summary>
    public int? ExportDSTVParts
    {
        get
        {
            if (exportDstv && dstvExportType == QuavoRio.ExportCAM3D.DstvExportType.PartsWIthCNCData)
            {
                return 0;
            }

            if (exportDstv && dstvExportType == QuavoRio.ExportCAM3D.DstvExportType.PartsWIthErrors)
            {
                return 1;
            }

            return null;
        }
    }

    [XmlElement("MaxBoltAngle", Order = 11)]
    public double MaxBoltAngle
    {
        get
        {
            return maxBoltAngle;
        }

        set
        {
            if (maxBoltAngle != value)
            {
                maxBoltAngle = value;
                RaisePropertyChanged("MaxBoltAngle");
            }
        }
    }

    [XmlElement("BlotSlopeTolerance", Order = 12)]
    public double BlotSlopeTolerance
    {
        get
        {
            return blotSlopeTolerance;
        }

        set
        {
            if (blotSlopeTolerance != value)
            {
                blotSlopeTolerance = value;
                RaisePropertyChanged("BlotSlopeTolerance");
            }
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// These values are also what XmlSerializer starts from, so an element missing from the file
    /// keeps its default here; codePage is not set and stays at default(CodePage).
    /// </summary>
    public ExportCAM3DUserOptions()
    {
        writeDebugFile = false;
        fileExportType = QuavoRio.ExportCAM3D.FileExportType.OneFilePerProject;
        fileNamePrefix = QuavoRio.ExportCAM3D.FileNamePrefix.Number;
        exportDstv = false;
        dstvExportType = QuavoRio.ExportCAM3D.DstvExportType.AllParts;
        exportBolts = false;
        exportWelds = false;
        scribing = true;

        partFinishType = PartFinishType.Treatment;

        userAttributesProperties = new SortableBindingList<UserPropertyMapping>();
        maxBoltAngle = 60;
        blotSlopeTolerance = 5;
    }

    public object Clone()
    {
        // MemberwiseClone copies every field, including the PropertyChanged delegate, so the copy
        // starts with the same subscribers.
        ExportCAM3DUserOptions exportCAM3DUserOptions = (ExportCAM3DUserOptions)MemberwiseClone();

        // A new list replaces the shared reference, so adding or removing mappings on the copy
        // leaves this instance's list as it was; the mappings themselves are added as they are.
        exportCAM3DUserOptions.userAttributesProperties = new SortableBindingList<UserPropertyMapping>();

        foreach (UserPropertyMapping item in userAttributesProperties)
        {
            exportCAM3DUserOptions.userAttributesProperties.Add(item);
        }

        return exportCAM3DUserOptions;
    }

    /// <summary>
    /// Returns the TeklaUdaName of the first mapping whose PlmEntity and PlmProperty values both
    /// match, or null when nothing matches or the list is null.
    /// </summary>
    public string TryGetUDA(PlmEntity entity, PlmProperty property)
    {
        var udaProperties = userAttributesProperties;
        var udaPropertyMapping = udaProperties?.FirstOrDefault(item => item.PlmEntity.Value == entity && item.PlmProperty.Value == property);

        if (udaPropertyMapping != null)
        {
            return udaPropertyMapping.TeklaUdaName;
        }

        return null;
    }

    private void RaisePropertyChanged(string propertyName = "")
    {
        // Checks for subscribers first, because invoking an event with no handlers would throw.
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
