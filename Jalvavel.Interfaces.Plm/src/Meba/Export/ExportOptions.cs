/*
 * Holds serializable export settings on top of LinkOptions: cut plane, speed and forward speed,
 * cooling, unloading, quadrant, pincer scrap, a list of ProfileSpeed entries, auto-mark options,
 * DSTV export options and a manual setup result. Every property is a plain get/set over its field,
 * with no checks. Only QuadrantInt converts anything, mapping Quadrant to and from its integer
 * value.
 */
using System.Collections.Generic;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Dstv.Export;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Meba.Export {
  [System.Serializable]
  public class ExportOptions:LinkOptions {
    private double pincerScrap;          
    /// <summary>
    /// Left null until assigned, so code that reads ProfileSpeeds must handle a null list.
    /// </summary>
    private List<ProfileSpeed> profileSpeeds;
    private Options autoMarkOptions;
    private PartPlane cutPlane = PartPlane.Y_AXIS;
    private double speed = 80;           
      private double forwardSpeed = 40; 
    private CoolingType cooling = CoolingType.Sprayer;
    private DstvExportOptions export;    
      private UnloadingType unloading = UnloadingType.Unlo1;
    /// <summary>
    /// Also null by default, unlike export and autoMarkOptions, which the constructor creates.
    /// </summary>
    private ManualSetupResult manualSetup;
    private QuadrantType quadrant = QuadrantType.All;   

    public ExportOptions() {
      export = new DstvExportOptions();
      autoMarkOptions = new Options();
    }
    public QuadrantType Quadrant {
      get => quadrant;
      set => quadrant = value;
    }

    /// <summary>
    /// Excluded from XML so the quadrant is written once, through Quadrant. The setter casts
    /// without a range check, so an integer that no QuadrantType member defines is still stored.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public int QuadrantInt {
      get => (int)Quadrant;
      set => Quadrant = (QuadrantType)value;
    }

    public PartPlane CutPlane {
      get => cutPlane;
      set => cutPlane = value;
    }

    public double Speed {
      get => speed;
      set => speed = value;
    }

    public double ForwardSpeed {
      get => forwardSpeed;
      set => forwardSpeed = value;
    }

    public CoolingType Cooling {
      get => cooling;
      set => cooling = value;
    }

    public double PincerScrap {
      get => pincerScrap;
      set => pincerScrap = value;
    }

    public UnloadingType Unloading
    {
      get => unloading;
      set => unloading = value;
    }

    public List<ProfileSpeed> ProfileSpeeds {
      get => profileSpeeds;
      set => profileSpeeds = value;
    }

    public ManualSetupResult ManualSetup {
      get => manualSetup;
      set => manualSetup = value;
    }

    public Options AutoMarkOptions {
      get => autoMarkOptions;
      set => autoMarkOptions = value;
    }

    public DstvExportOptions Export {
      get => export;
      set => export = value;
    }
  }

  #region ProfileSpeed  
  /// <summary>
  /// Its fields start as a null profile and zero speed and forward speed.
  /// </summary>
  [System.Serializable]
  public class ProfileSpeed {
    private string profile;
    private double speed;
    private double forwardSpeed;

    #region Properties

    public string Profile {
      get => profile;
      set => profile = value;
    }

    public double Speed {
      get => speed;
      set => speed = value;
    }

    public double ForwardSpeed {
      get => forwardSpeed;
      set => forwardSpeed = value;
    }

    #endregion Properties
  }
  #endregion
}
