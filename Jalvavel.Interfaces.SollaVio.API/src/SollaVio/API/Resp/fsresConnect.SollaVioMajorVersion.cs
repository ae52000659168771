namespace Jalvavel.Interfaces.SollaVio.API.Resp {
  using System.Xml.Serialization;
  
  
  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class fsresConnect : fsresCommand {
    
    private string _sollaVioMajorVersion;
    
    private string _sollaVioMinorVersion;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
    public string SollaVioMajorVersion {
      get {
        return this._sollaVioMajorVersion;
      }
      set {
        this._sollaVioMajorVersion = value;
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
    public string SollaVioMinorVersion {
      get {
        return this._sollaVioMinorVersion;
      }
      set {
        this._sollaVioMinorVersion = value;
      }
    }
  }
}
