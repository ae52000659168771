/*
 * Describes one exported assembly for XmlSerializer: identifying strings, version and offset
 * values, a placement given by a position and two direction vectors, and the accessory items it
 * contains. The constructor fills every member with a non-null default, so a fresh instance
 * serializes completely. XmlSerializer uses the same parameterless constructor when reading, so
 * attributes missing from the input keep these defaults.
 */
namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;


  [Serializable]
  [XmlRoot("TAssemblyItem")]
  public class TAssemblyItem
  {
    private string name;
        
    private string description;
        
    private string idStr;
        
    private string assemblyId;
        
    private double pluginVersionNumber;
        
    private string teklaVersionNumber;
        
    private double modelPosisionOffsetZ;
        
    private TPositionXYZ positionInModel;
        
    private TCoordinateVector directionVectorX;
        
    private TCoordinateVector directionVectorZ;

    private List<TAccessoryItem> accessories;
        
    private int numberOfSameAssemblyInExport;
        
    private string cadSource;
        
    public TAssemblyItem()
    {
      this.Name = string.Empty;
      this.Description = string.Empty;
      this.IDstr = string.Empty;
      this.AssemblyId = string.Empty;
      this.PluginVersionNumber = 0D;
      this.TeklaVersionNumber = string.Empty;
      this.ModelPosisionOffsetZ = 0D;
      this.PositionInModel = new TPositionXYZ();
      this.Directionvectorx = new TCoordinateVector();
      this.Directionvectorz = new TCoordinateVector();
      this.Accessories = new List<TAccessoryItem>();
      // The count starts at 1, not 0, so an assembly read without this attribute counts as one.
      this.NumberOfSameAssemblyInExport = 1;
      this.CadSource = string.Empty;
    }
        
    [XmlAttribute("Name")]
    public string Name
    {
      get
      {
        return this.name;
      }
      set
      {
        this.name = value;
      }
    }

    [XmlAttribute("Description")]
    public string Description
    {
      get
      {
        return this.description;
      }
      set
      {
        this.description = value;
      }
    }
        
    [XmlAttribute("IDstr")]
    public string IDstr
    {
      get
      {
        return this.idStr;
      }
      set
      {
        this.idStr = value;
      }
    }
        
    /// <summary>
    /// The XML names differ in case from the properties here and for CADSource, so input must spell
    /// AssemblyID and CADSource exactly.
    /// </summary>
    [XmlAttribute("AssemblyID")]
    public string AssemblyId
    {
      get
      {
        return this.assemblyId;
      }
      set
      {
        this.assemblyId = value;
      }
    }
        
    /// <summary>
    /// This value and ModelPosisionOffsetZ are doubles bound directly, without the
    /// invariant-culture string twins that the accessory, vector and hole classes use.
    /// </summary>
    [XmlAttribute("PluginVersionNumber")]
    public double PluginVersionNumber
    {
      get
      {
        return this.pluginVersionNumber;
      }
      set
      {
        this.pluginVersionNumber = value;
      }
    }

    [XmlAttribute("TeklaVersionNumber")]
    public string TeklaVersionNumber
    {
      get
      {
        return this.teklaVersionNumber;
      }
      set
      {
        this.teklaVersionNumber = value;
      }
    }
        
    [XmlAttribute("ModelPosisionOffsetZ")]
    public double ModelPosisionOffsetZ
    {
      get
      {
        return this.modelPosisionOffsetZ;
      }
      set
      {
        this.modelPosisionOffsetZ = value;
      }
    }
        
    [XmlElement("PositionInModel")]
    public TPositionXYZ PositionInModel
    {
      get
      {
        return this.positionInModel;
      }
      set
      {
        this.positionInModel = value;
      }
    }
        
    [XmlElement("Directionvectorx")]
    public TCoordinateVector Directionvectorx
    {
      get
      {
        return this.directionVectorX;
      }
      set
      {
        this.directionVectorX = value;
      }
    }

    [XmlElement("Directionvectorz")]
    public TCoordinateVector Directionvectorz
    {
      get
      {
        return this.directionVectorZ;
      }
      set
      {
        this.directionVectorZ = value;
      }
    }

    /// <summary>
    /// Items are written as Accessories elements inside an Accessories wrapper, each a full
    /// TAccessoryItem with its own holes, welds and face vertices. The setter replaces the whole
    /// list, so a list obtained earlier from the getter no longer belongs to this assembly.
    /// </summary>
    [XmlArray("Accessories")]
    [XmlArrayItem("Accessories", typeof(TAccessoryItem))]
    public List<TAccessoryItem> Accessories
    {
      get
      {
        return this.accessories;
      }
      set
      {
        this.accessories = value;
      }
    }

    [XmlAttribute("NumberOfSameAssemblyInExport")]
    public int NumberOfSameAssemblyInExport
    {
      get
      {
        return this.numberOfSameAssemblyInExport;
      }
      set
      {
        this.numberOfSameAssemblyInExport = value;
      }
    }
        
    [XmlAttribute("CADSource")]
    public string CadSource
    {
      get
      {
        return this.cadSource;
      }
      set
      {
        this.cadSource = value;
      }
    }
  }
}
