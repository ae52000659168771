/*
 * Holds the names, quantity and workstation list of one CN item, with every string passing through
 * the encoder inherited from CamBase. Setters apply ToASCII unless the encoder is null or an
 * ImportEncoder. Getters apply ToUnicode unless the encoder is null or an ExportEncoder. With an
 * import encoder, text is stored raw and read back converted; with an export encoder, text is
 * stored converted and read back raw. Quantity bypasses the encoder.
 */
using System.Collections.Generic;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam.Blocs
{
  public class CamCnItem:CamBase
  {
    private string _com_nam = string.Empty;
    private string _dwg_nam = string.Empty;
    private string _ass_nam = string.Empty;
    private string _pce_nam = string.Empty;
    private string _f_nam = string.Empty;
    private string _job_nam = string.Empty;
    private int _qty;
    /// <summary>
    /// Workstation names, filled only by AddWorkstation under the same conversion rule as the name
    /// setters.
    /// </summary>
    List<string> _ws = new List<string>();

    public string ComNam
    {
      get {
        // With no encoder, both directions leave the text unchanged, so a value reads back exactly
        // as it was set.
        if (encoder == null || encoder is ExportEncoder)
          return _com_nam;
        else
          return encoder.ToUnicode(_com_nam);
      }
      set {
        // An encoder that is neither the import nor the export type converts on both set and get.
        if (encoder == null || encoder is ImportEncoder)
        _com_nam = value;
        else 
        _com_nam = encoder.ToASCII(value);
      }
    }

    public string DwgNam
    {
      get {
        if (encoder == null || encoder is ExportEncoder)
          return _dwg_nam;
        else
          return encoder.ToUnicode(_dwg_nam);
      }
      set {
        if (encoder == null || encoder is ImportEncoder)
          _dwg_nam = value;
        else
          _dwg_nam = encoder.ToASCII(value);
      }
    }

    public string AssNam
    {
      get {
        if (encoder == null || encoder is ExportEncoder)
          return _ass_nam;
        else
          return encoder.ToUnicode(_ass_nam);
      }
      set {
        if (encoder == null || encoder is ImportEncoder)
          _ass_nam = value;
        else
          _ass_nam = encoder.ToASCII(value);
      }
    }

    public string PceNam
    {
      get {
        if (encoder == null || encoder is ExportEncoder)
          return _pce_nam;
        else
          return encoder.ToUnicode(_pce_nam);
      }
      set {
        if (encoder == null || encoder is ImportEncoder)
          _pce_nam = value;
        else
          _pce_nam = encoder.ToASCII(value);
      }
    }

    public string FasNam
    {
      get {
        if (encoder == null || encoder is ExportEncoder)
          return _f_nam;
        else
          return encoder.ToUnicode(_f_nam);
      }
      set {
        if (encoder == null || encoder is ImportEncoder)
          _f_nam = value;
        else
          _f_nam = encoder.ToASCII(value);
      }
    }

    public string JobNam
    {
      get {
        if (encoder == null || encoder is ExportEncoder)
          return _job_nam;
        else
          return encoder.ToUnicode(_job_nam);
      }
      set {
        if (encoder == null || encoder is ImportEncoder)
          _job_nam = value;
        else
          _job_nam = encoder.ToASCII(value);
      }
    }

    public int Quantity
    {
      get { return _qty; }
      set { _qty = value; }
    }

    public CamCnItem()
    {
    }

    /// <summary>
    /// Entries are appended in call order, with no check for duplicates.
    /// </summary>
    public void AddWorkstation(string ws)
    {
      if (encoder==null || encoder is ImportEncoder)
      _ws.Add(ws);
      else
      _ws.Add(encoder.ToASCII(ws));
    }
  }
}
