namespace Jalvavel.Interfaces.SollaVio.API.Resp {
  using System.Xml.Serialization;
  
  
  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class fsresCNCData : fsresCommand {
    
    private fsresCNCData_PieceMarkCNCData[] _pieceMarkCNCData;

    private fsresFileData _zippCNCFiles;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("PieceMarkCNCData")]
    public fsresCNCData_PieceMarkCNCData[] PieceMarkCNCData {
      get {
        return this._pieceMarkCNCData;
      }
      set {
        this._pieceMarkCNCData = value;
      }
    }

    public fsresFileData ZippCNCFiles {
      get {
        return this._zippCNCFiles;
      }
      set {
        this._zippCNCFiles = value;
      }
    }
  }
}
