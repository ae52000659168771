namespace Jalvavel.Interfaces.SollaVio.API.Resp {
  using System.Xml.Serialization;
  
  
  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class fsresCreateInventoryLocationSweep : fsresCommand {
    
    private string _inventoryLocationSweepID;
    
    private string _quantity;
    
    private string _location;

    private string _secondaryLocation;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string InventoryLocationSweepID {
      get {
        return this._inventoryLocationSweepID;
      }
      set {
        this._inventoryLocationSweepID = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string Quantity {
      get {
        return this._quantity;
      }
      set {
        this._quantity = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
    public string Location {
      get {
        return this._location;
      }
      set {
        this._location = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
    public string SecondaryLocation {
      get {
        return this._secondaryLocation;
      }
      set {
        this._secondaryLocation = value;
      }
    }
  }
}
