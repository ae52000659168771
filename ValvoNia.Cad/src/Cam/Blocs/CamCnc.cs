/*
 * Represents one CNC line. Scanf splits a comma-separated buffer into id, description, a two-part
 * value block, method file and quantity. ToString writes the line back through the format text
 * returned by jm.fwd. Scanf writes the string backing fields directly, so parsed text is stored
 * without ToASCII even when an encoder is set. Equality looks only at id, description, qte and
 * uni.
 */
using System;
using System.Globalization;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam.Blocs
{
  public class CamCnc : CamBase
  {
    // propriétés
    private string _cnc;
    private string _desc;
    private double _rang;
    private int _op;
    private string _cote;
    private int _qte_pices;
    private int _wsid;

    public string cnc {
      get {
        if (encoder == null || encoder is ExportEncoder) return _cnc;
        return encoder.ToUnicode(_cnc);
      }
      set {
        if (encoder == null || encoder is ImportEncoder) _cnc = value;
        else _cnc = encoder.ToASCII(value);
      }
    }
    public string usi {
      get {
        if (encoder == null || encoder is ExportEncoder) return _desc;
        return encoder.ToUnicode(_desc);
      }
      set {
        if (encoder == null || encoder is ImportEncoder) _desc = value;
        else _desc = encoder.ToASCII(value);
      }
    }
    public double qte {
      get { return _rang; }
      set { _rang = value; }
    }
    public int uni {
      get { return _op; }
      set { _op = value; }
    }
    public string Mef {
      get {
        if (encoder == null || encoder is ExportEncoder) return _cote;
        return encoder.ToUnicode(_cote);
      }
      set {
        if (encoder == null || encoder is ImportEncoder) _cote = value;
        else _cote = encoder.ToASCII(value);
      }
    }
    public int Qty {
      get { return _qte_pices; }
      set { _qte_pices = value; }
    }
    public int WsId {
      get { return _wsid; }
      set { _wsid = value; }
    }
	  
		// constructeurs
    public CamCnc()
    {
      // The parsing constructor chains here, so these values are in place before Scanf runs.
      qte = 0;
      uni = 0;
    }
    
    public CamCnc(CamCnc src)
    {
      copie_de(src);
    }
    
    public CamCnc(Encoder encoder,string buffer):this()
    {
      // The encoder is set before parsing, so later reads of the parsed text follow its ToUnicode
      // rule.
      this.encoder = encoder;
      Scanf(buffer);
    }

    // méthodes
    public override void Scanf(string buffer)
    {
      string[] items;
      string[] entity;
      char[] delim1 = { ',' };
      // At most five fields; a line with only three keeps method file and quantity unset, and one
      // with four keeps quantity unset.
      items = buffer.Split(delim1, 5);
      _cnc = items[0].Trim();                         // Id du cn
      _desc = items[1].Trim();                        // Description
      // The third field supplies both qte and uni, and Convert.ToInt32 throws if its second part
      // is not an integer.
      entity = CCam.space_separation(items[2], 2, true); // 2ème bloc
      qte = ConversionFunctions.StringToDouble(entity[0]); // IV - cote
      uni = Convert.ToInt32(entity[1]);               // bit field
      if (items.Length > 3) {
        // Stored untrimmed, unlike the id and description.
        _cote = items[3];                               // METHOD_FILE
        // The split stops at five parts, so any commas after the fourth stay inside this field and
        // make the conversion throw.
        if (items.Length > 4) Qty = Convert.ToInt32(items[4]); // QTY_PER_UNIT
      }
    }
    public override void Printf(ref string buffer)
    {
      buffer = ToString();
    }
    public override string ToString()
    {
      // A blank id or description is replaced on the object itself through the setters, so
      // printing changes the instance.
      if (cnc == "" || cnc == null) cnc = "_";
      if (usi == "" || usi == null) usi = "_";
      // Invariant culture prints qte with a period as the decimal separator. The method file is
      // passed from the raw field, not through Mef.
      return string.Format(CultureInfo.InvariantCulture,
                           jm.fwd(60505),
                           cnc,
                           ConversionFunctions.convertWithoutAccent(usi),
                           qte,
                           uni, 
                           StringFunctions.ReplaceSpaceComma(_cote), 
                           Qty);
    }
    public override int GetHashCode()
    {
      // Every instance returns the same hash, which stays consistent with Equals.
      return 1;
    }
    public override bool Equals(object obj)
    {
      if (obj == null)
        return false;
      CamCnc nObj = obj as CamCnc;
      if (nObj == null) return false;
      // Mef, Qty and WsId are ignored, so two lines that differ only in quantity are equal. qte is
      // compared exactly as a double.
      if (cnc == nObj.cnc && usi == nObj.usi &&
                        qte == nObj.qte &&
                        uni == nObj.uni) return true;
      return false;
    }
    public void copie_de(CamCnc src)
    {
      // Values are read through src's getters and written through this object's setters, so each
      // side's encoder applies.
      cnc = src.cnc;
      usi = src.usi;
      qte = src.qte;
      uni = src.uni;
      // The method file is copied through the accessor like the id and description.
      Mef = src.Mef;
      Qty = src.Qty;
      WsId = src.WsId;
    }
    public static bool operator ==(CamCnc cmp1, CamCnc cmp2)
    {
      // Casting to object avoids calling this operator again. Two nulls are equal, and null
      // against an instance is not.
      if ((object)cmp1 == null) return (object)cmp2 == null;
      return (cmp1.Equals(cmp2));
    }

    public static bool operator !=(CamCnc cmp1, CamCnc cmp2)
    {
      return !(cmp1 == cmp2);
    }
  	}
}
