/*
 * Wraps one macro data row: untyped CDR_* properties read and write the columns of the same name,
 * and MacroSrc turns them, on first read, into a cached MacroValue with typed fields. MacroDest
 * holds a second MacroValue set from outside, and MacroTechnology holds a technology choice with
 * an int view for filter binding; both raise change notifications. The read-only interface locks
 * CDR_ID, unlocks MacroDest once MacroSrc exists, and refuses deletion of every row.
 */
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam.ToolingValue;

namespace NormeLin.Plm.CamMacro
{
  public class CamMacro_Row : Row, ValvoNia.Base.Data.IReadOnlyPropertyObject
  {
    /// <summary>
    /// Each CDR_* property passes straight through the row indexer with no conversion, so callers
    /// get whatever object the column holds.
    /// </summary>
    public object CDR_NAME
    {
      get { return this["CDR_NAME"];  }
      set { this["CDR_NAME"] = value;  }
    }


    public object CDR_PROCESS
    {
      get { return this["CDR_PROCESS"] ;  }
      set { this["CDR_PROCESS"] = value;  }
    }


    public object CDR_A
    {
      get { return this["CDR_A"];  }
      set { this["CDR_A"] = value;  }
    }


    public object CDR_B
    {
      get { return this["CDR_B"];  }
      set { this["CDR_B"] = value;  }
    }


    public object CDR_C
    {
      get { return this["CDR_C"];  }
      set { this["CDR_C"] = value;  }
    }


    public object CDR_D
    {
      get { return this["CDR_D"];  }
      set { this["CDR_D"] = value;  }
    }


    public object CDR_E
    {
      get { return this["CDR_E"];  }
      set { this["CDR_E"] = value;  }
    }


    public object CDR_F
    {
      get { return this["CDR_F"];  }
      set { this["CDR_F"] = value;  }
    }


    public object CDR_G
    {
      get { return this["CDR_G"];  }
      set { this["CDR_G"] = value;  }
    }


    public object CDR_H
    {
      get { return this["CDR_H"];  }
      set { this["CDR_H"] = value;  }
    }


    public object CDR_I
    {
      get { return this["CDR_I"];  }
      set { this["CDR_I"] = value;  }
    }


    public object CDR_J
    {
      get { return this["CDR_J"];  }
      set { this["CDR_J"] = value;  }
    }


    public object CDR_K
    {
      get { return this["CDR_K"];  }
      set { this["CDR_K"] = value;  }
    }


    public object CDR_L
    {
      get { return this["CDR_L"];  }
      set { this["CDR_L"] = value;  }
    }


    public object CDR_M
    {
      get { return this["CDR_M"];  }
      set { this["CDR_M"] = value;  }
    }


    public object CDR_N
    {
      get { return this["CDR_N"];  }
      set { this["CDR_N"] = value;  }
    }


    public object CDR_O
    {
      get { return this["CDR_O"];  }
      set { this["CDR_O"] = value;  }
    }


    public object CDR_P
    {
      get { return this["CDR_P"];  }
      set { this["CDR_P"] = value;  }
    }


    public object CDR_Q
    {
      get { return this["CDR_Q"];  }
      set { this["CDR_Q"] = value;  }
    }


    public object CDR_R
    {
      get { return this["CDR_R"];  }
      set { this["CDR_R"] = value;  }
    }


    public object CDR_S
    {
      get { return this["CDR_S"];  }
      set { this["CDR_S"] = value;  }
    }


    public object CDR_T
    {
      get { return this["CDR_T"];  }
      set { this["CDR_T"] = value;  }
    }


    public object CDR_ALPHA
    {
      get { return this["CDR_ALPHA"] ; }
      set { this["CDR_ALPHA"] = value; }
    }


    public object CDR_BETA
    {
      get { return this["CDR_BETA"]; }
      set { this["CDR_BETA"] = value; }
    }

    /// <summary>
    /// Cache behind MacroSrc; nothing in this class clears it, so edits made to the CDR_* columns
    /// after the first read of MacroSrc do not reach it.
    /// </summary>
    MacroValue mMacroSrc;
    public MacroValue MacroSrc
    {
      get
      {
        if (mMacroSrc == null)
        {
          mMacroSrc = new MacroValue();
          // Each conversion passes a fallback as its second argument: 0 for the numeric fields,
          // null for the name.
          mMacroSrc.Alpha           = CDR_ALPHA            .ToDouble(0);
          mMacroSrc.MacroName       = CDR_NAME             .ToStringValue(null);
          mMacroSrc.D               = CDR_D                .ToDouble(0);
          mMacroSrc.J               = CDR_J                .ToDouble(0);
          mMacroSrc.R               = CDR_R                .ToDouble(0);
          mMacroSrc.H               = CDR_H                .ToDouble(0);
          mMacroSrc.N               = CDR_N                .ToDouble(0);
          mMacroSrc.G               = CDR_G                .ToDouble(0);
          mMacroSrc.B               = CDR_B                .ToDouble(0);
          mMacroSrc.S               = CDR_S                .ToDouble(0);
          mMacroSrc.I               = CDR_I                .ToDouble(0);
          mMacroSrc.K               = CDR_K                .ToDouble(0);
          mMacroSrc.P               = CDR_P                .ToDouble(0);
          mMacroSrc.M               = CDR_M                .ToDouble(0);
          mMacroSrc.L               = CDR_L                .ToDouble(0);
          mMacroSrc.F               = CDR_F                .ToDouble(0);
          mMacroSrc.C               = CDR_C                .ToDouble(0);
          mMacroSrc.Q               = CDR_Q                .ToDouble(0);
          mMacroSrc.O               = CDR_O                .ToDouble(0);
          mMacroSrc.E               = CDR_E                .ToDouble(0);
          // CDR_PROCESS is converted to the CamMacroTechnology enum with Milling as its fallback.
          mMacroSrc.Process         = (ValvoNia.Cad.Cam3D.CamMacroTechnology)CDR_PROCESS.ToEnumType(typeof(ValvoNia.Cad.Cam3D.CamMacroTechnology), ValvoNia.Cad.Cam3D.CamMacroTechnology.Milling);
          mMacroSrc.A               = CDR_A                .ToDouble(0);
          mMacroSrc.T               = CDR_T                .ToDouble(0);
          mMacroSrc.Beta            = CDR_BETA             .ToDouble(0);
          
        }
        return mMacroSrc;
      }
    }


    MacroValue mMacroDest;
    public MacroValue MacroDest
    {
      get
      {
        return mMacroDest;
      }
      set
      {
        // Reading MacroSrc here builds and caches the source macro if it has not been read yet.
        if (MacroSrc != null)
        {
          // Only a changed value is stored and notified, so assigning the same value again raises
          // no MacroDest event.
          if(mMacroDest != value)
          {
            mMacroDest = value;
            NotifyPropertyChanged("MacroDest");
          }
        }
      }
    }

    /// <summary>
    /// Backing field of MacroTechnology; it is not read from any row column, so it starts at the
    /// enum's zero value.
    /// </summary>
    ValvoNia.Cad.Cam3D.CamMacroTechnology MachineTechnology;
    public ValvoNia.Cad.Cam3D.CamMacroTechnology MacroTechnology
    {
      get
      {
        return MachineTechnology;
      }
      set
      {
        if (MachineTechnology != value)
        {
          MachineTechnology = value;

          NotifyPropertyChanged(nameof(CamMacro_Row.MacroTechnology));
          
          // MacroTechnologyFilterBinding is derived from this value, so its listeners must be told
          // as well or an int-bound filter would show the old technology.
          NotifyPropertyChanged("MacroTechnologyFilterBinding");
        }
      }
    }

    /// <summary>
    /// Int view of MacroTechnology for bindings; the setter routes through MacroTechnology, so the
    /// change check and both notifications apply, and the cast accepts any int, even one with no
    /// named enum member.
    /// </summary>
    public int MacroTechnologyFilterBinding
    {
        get { return (int) (MacroTechnology); }
        set { MacroTechnology = (ValvoNia.Cad.Cam3D.CamMacroTechnology) value; }
    }

    public CamMacro_Row(DataRow dtRow) : base(dtRow) { }
    public CamMacro_Row(DataTable dt) : base(dt) { }



    /// <summary>
    /// No defaults are written to the row; MacroSrc applies its own fallbacks when converting.
    /// </summary>
    public override void SetDefaultValue()
    {
    }
    bool ValvoNia.Base.Data.IReadOnlyPropertyObject.IsReadOnlyProperty(string propertyName)
    {
      // The id column is never editable.
      if (propertyName == "CDR_ID")
      {
        return true;
      }

   

      // MacroDest is editable only when MacroSrc is non-null; reading it here also builds the
      // cached source macro.
      if(propertyName == "MacroDest")
      {
        if(MacroSrc != null)
        {
          return false;
        }
        return true;
      }


      // Any other name, including the CDR_* columns, is editable.
      return false;
    }

    /// <summary>
    /// Returns false for every row, whatever its content.
    /// </summary>
    bool ValvoNia.Base.Data.IReadOnlyPropertyObject.CanDeleteObject()
    {
      return false;
    }
  }
}
