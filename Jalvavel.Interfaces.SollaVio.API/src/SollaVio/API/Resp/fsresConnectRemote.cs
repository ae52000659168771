namespace Jalvavel.Interfaces.SollaVio.API.Resp {
  using System.Xml.Serialization;


  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class fsresConnectRemote : fsresCommand {
    
    private string _connectionGUID;
    
    private string _sollaVioMajorVersion;
    
    private string _sollaVioMinorVersion;
    
    private fsresUserPermissions[] _userPermissions;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
    public string ConnectionGUID {
      get {
        return this._connectionGUID;
      }
      set {
        this._connectionGUID = value;
      }
    }
    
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

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("UserPermissions")]
    public fsresUserPermissions[] UserPermissions {
      get {
        return this._userPermissions;
      }
      set {
        this._userPermissions = value;
      }
    }
  }
}
