/*
 * Holds the settings for a bill-of-materials import: unit, BOM type, error handling, and
 * per-format geometry switches with their sub-options for DSTV, AutoCAD, STEP and Tecnometal. A
 * format switch reads true only if three things hold: a subclass shows that format's options, the
 * stored flag is set, and the matching import module is in Manager.ActiveModuleList. Every setter
 * stores the value and then raises PropertyChanged with the name of the calling property.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using Ionic.Zip;

using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using static ValvoNia.Base.Features;
using ValvoNia.Cad.Dstv;
using VelviLor;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
  // ********************************************
  public class BomImportOptions : LinkImportFilesOptions, INotifyPropertyChanged
  {
    public override bool CanDeleteImportedFiles => false;

    /// <summary>
    /// Starts from the global Param.Unite value as it is when the object is built.
    /// </summary>
    protected Unite unit = Param.Unite;
    public virtual Unite Unit {get {return unit;} set {unit = value; OnPropertyChanged();}}


    protected LinkBomType bomType;
    public LinkBomType BomType
    {
      get { return bomType; }
      set 
      {
        bomType = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gives an integer view of BomType that shares the bomType field. Setting 3 stores
    /// (LinkBomType)3, and the change is raised under the name BomTypeInt, not BomType.
    /// </summary>
    [XmlIgnore]
    public int BomTypeInt
    {
      get { return (int)bomType; }
      set
      {
        bomType = (LinkBomType)value;
        OnPropertyChanged();
      }
    }

    protected bool allowDstvGeometries;
    public bool AllowDstvGeometries
    {
      get 
      {
        // The checks run in order: whether the subclass shows the format, then the stored flag,
        // then the active module. The module list is read on every get, so the result follows the
        // modules active at that moment.
        if (!ShowDSTVOptions)
          return false;

        if (!allowDstvGeometries)
          return false;
        
        return Manager.ActiveModuleList.Contains(DSTVImport);
      }
      // The setter stores the raw flag without these checks, so the value read back can be false
      // after setting true.
      set { allowDstvGeometries = value;   OnPropertyChanged(); }
    }

    protected bool allowAutocadGeometries;
    public bool AllowAutocadGeometries
    {
      get 
      {
        if (!ShowAutocadOptions)
          return false;

        if (!allowAutocadGeometries)
          return false;

        // The AutoCAD switch, like the others, keeps its raw flag in allowAutocadGeometries even
        // while the getter reports false.
        return Manager.ActiveModuleList.Contains(DXFImport);
      }
      set { allowAutocadGeometries = value; OnPropertyChanged(); }
    }

    protected bool allowStepGeometries;
    public bool AllowStepGeometries
    {
      get
      {
        if (!ShowStepOptions)
          return false;

        if (!allowStepGeometries)
          return false;

        return Manager.ActiveModuleList.Contains(STEPImport);
      }
      set { allowStepGeometries = value; OnPropertyChanged(); }
    }

    protected bool allowTecnometalGeometries;
    public bool AllowTecnometalGeometries
    {
      get
      {
        if (!ShowTecnometalOptions)
          return false;

        if (!allowTecnometalGeometries)
          return false;

        return Manager.ActiveModuleList.Contains(TMETALImport);
      }
      set { allowTecnometalGeometries = value; OnPropertyChanged(); }
    }

    protected DstvOptions dstvOptions;
    public DstvOptions DstvOptions { get { return dstvOptions; } set { dstvOptions = value; OnPropertyChanged(); } }

    protected Autocad2D.Import.ImportOptions autocadOptions;
    public Autocad2D .Import.ImportOptions AutocadOptions { get { return autocadOptions; } set { autocadOptions = value; OnPropertyChanged(); } }

    protected Tecnometal.Import.ImportOptions tecnometalOtpions;
    [XmlElement(Namespace = "TecnometalOptions")]
    public Tecnometal.Import.ImportOptions TecnometalOptions { get { return tecnometalOtpions; } set { tecnometalOtpions = value; OnPropertyChanged(); } }

    protected Step.ImportOptions stepImportOptions;
    [XmlElement(Namespace = "StepImportOptions")]
    public Step.ImportOptions StepImportOptions { get { return stepImportOptions; } set { stepImportOptions = value; OnPropertyChanged(); } }

    protected bool errorManagement;
    public virtual bool ErrorManagement { get { return errorManagement;} set { errorManagement = value; OnPropertyChanged(); } }

    // general options visibility
    [XmlIgnore]
    public virtual bool ShowDSTVOptions => false;
    [XmlIgnore]
    public virtual bool ShowAutocadOptions => false;
    [XmlIgnore]
    public virtual bool ShowTecnometalOptions => false;
    [XmlIgnore]
    public virtual bool ShowStepOptions => false;

    public BomImportOptions() : base() 
    {
      // Creates a default sub-option object for every format, so all four option properties are
      // non-null on a fresh instance, even for formats that a subclass hides.
      dstvOptions = new DstvOptions();
      autocadOptions = new Autocad2D.Import.ImportOptions();
      stepImportOptions = new Step.ImportOptions();
      tecnometalOtpions = new Tecnometal.Import.ImportOptions();
    }

    /// <summary>
    /// Handlers that subscribe through INotifyPropertyChanged receive this event, which hides any
    /// base member of the same name.
    /// </summary>
    public virtual new event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      // The null-conditional invoke makes raising a change with no subscribers do nothing.
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
