/*
 * Turns a collection of characteristic records into domain objects and builds filter strings from
 * profile metadata. MapMSTRProfile and MapMSTRGrade read each record's Atnam as a
 * SapMSTRProfileCharacteristic member. The profile mapper puts known values into SpProfile
 * properties, keeps the rest as generic characteristics, and then derives completeness, section
 * type and name. The grade mapper keeps only quality and resilience and builds a material name
 * from two lookup tables. The methods are static and share no state, so they can be called in any
 * order.
 */
#region using
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Support;
using NormeLin;
using NormeLin.Plm.MetaData;
using Jalvavel.Processes.Base;
using Simple.OData.Client;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Linq;
#endregion using
namespace Jalvavel.Interfaces.Garvevan.Sap
{
  internal partial class OdPMapper : IDisposable
  {

    #region MSTR

    /// <summary>
    /// Works in a single pass over b, then derives IsComplete, SectionType and Name from the
    /// properties the loop filled. Those steps must stay after the loop because each one reads
    /// values that the loop sets.
    /// </summary>
    static SpProfile MapMSTRProfile(DataServiceCollection<Char> b)
    {
      SpProfile r = new SpProfile();
      r.ProfileClass = SapProfileClass.MSTR;

      foreach (Char ch in b)
      {
        // keep the characteristics that are not mapped to a profile property
        SapMSTRProfileCharacteristic spCh = SapMSTRProfileCharacteristic.Unknown;
        // A record whose Atnam does not parse to a SapMSTRProfileCharacteristic member is dropped
        // entirely and is not kept in Characteristics. Enum.TryParse is case-sensitive in this
        // overload.
        if (Enum.TryParse(ch.Atnam, out spCh) == true)
        {
          // _skipAdd becomes true only when the value was put into a property. If the same
          // characteristic arrives twice, the later value overwrites the property. An unmapped
          // characteristic is added once for each time it occurs.
          bool _skipAdd = false;

          switch (spCh)
          {
            case SapMSTRProfileCharacteristic.MS_PROFILO_TR:
              r.Cat = ch.StringValue;
              _skipAdd = true;
              break;

            // The characteristics listed here and any other parsed one that reaches default leave
            // _skipAdd false, so they end up in r.Characteristics.
            case SapMSTRProfileCharacteristic.MS_DEFORMAZIONE_TR:
            case SapMSTRProfileCharacteristic.MS_IN_TONF_AL_M_TR:
            case SapMSTRProfileCharacteristic.MS_Jx_TR:
            case SapMSTRProfileCharacteristic.MS_Jy_TR:
            case SapMSTRProfileCharacteristic.MS_Jz_TR:
            case SapMSTRProfileCharacteristic.MS_Jw_TR:
            case SapMSTRProfileCharacteristic.MS_P_Cor_TR:
            case SapMSTRProfileCharacteristic.MS_CORRENTE_TR:
            case SapMSTRProfileCharacteristic.MS_NORMA_TR:
            case SapMSTRProfileCharacteristic.MS_RESIL_TR:
            case SapMSTRProfileCharacteristic.MS_R1_TR:
            case SapMSTRProfileCharacteristic.MS_DATA_AG_TR:
            case SapMSTRProfileCharacteristic.MS_FASE_LIFE_TR:
            case SapMSTRProfileCharacteristic.MS_DATA_MIN_TR:
            case SapMSTRProfileCharacteristic.MS_DA_TRIESTE_TR:
            case SapMSTRProfileCharacteristic.MS_SALDI_AL_ARR_TR:
            case SapMSTRProfileCharacteristic.MS_Vpl_TR:
            case SapMSTRProfileCharacteristic.MS_Vpt_TR:
              break;

            case SapMSTRProfileCharacteristic.MS_DESIGN_TR: r.Desc = ch.StringValue; _skipAdd = true; break;
            case SapMSTRProfileCharacteristic.MS_B_TR: r.B = ch.DoublelValue; _skipAdd = true; break;
            case SapMSTRProfileCharacteristic.MS_H_TR: r.H = ch.DoublelValue; _skipAdd = true; break;
            // The pairing is not positional: MS_RC fills R, MS_TF_TR fills E and MS_TW_TR fills A.
            // R is not part of the completeness check below.
            case SapMSTRProfileCharacteristic.MS_RC: r.R = ch.DoublelValue; _skipAdd = true; break;
            case SapMSTRProfileCharacteristic.MS_TF_TR: r.E = ch.DoublelValue; _skipAdd = true; break;
            case SapMSTRProfileCharacteristic.MS_TW_TR: r.A = ch.DoublelValue; _skipAdd = true; break;
            default:
              break;
          }

          if (_skipAdd == false)
            r.Characteristics.Add(new SpCharacteristic(ch));
        }
      }

      // A profile counts as complete only with a non-blank Cat and strictly positive H, B, A and
      // E. Desc and R do not affect it.
      r.IsComplete = String.IsNullOrWhiteSpace(r.Cat) == false &&
        r.H > 0 && r.B > 0 && r.A > 0 && r.E > 0;

      // The first set that contains Cat wins, in the order I1, I2, I3, T1, U1, U2. A Cat listed in
      // two sets therefore gets the earlier classification. A Cat found in none of the sets gets
      // SectionType UPN, and SectionSubType keeps whatever value the constructor gave it.
      if (Constants.SapMSTRi1Shaped.Contains(r.Cat))
      {
        r.SectionType = SectionType.I;
        r.SectionSubType = SectionSubType.IpCollegBull;
      }
      else if (Constants.SapMSTRi2Shaped.Contains(r.Cat))
      {
        r.SectionType = SectionType.I;
        r.SectionSubType = SectionSubType.IpLeggera;
      }
      else if (Constants.SapMSTRi3Shaped.Contains(r.Cat))
      {
        r.SectionType = SectionType.I;
        r.SectionSubType = SectionSubType.IpNormale;
      }
      else if (Constants.SapMSTRt1Shaped.Contains(r.Cat))
      {
        r.SectionType = SectionType.T;
        r.SectionSubType = SectionSubType.TdFgPS;
      }
      else if (Constants.SapMSTRu1Shaped.Contains(r.Cat))
      {
        r.SectionType = SectionType.UPN;
        r.SectionSubType = SectionSubType.UpNormale;
      }
      else if (Constants.SapMSTRu2Shaped.Contains(r.Cat))
      {
        r.SectionType = SectionType.UPN;
        r.SectionSubType = SectionSubType.UpLeggera;
      }
      else
        r.SectionType = SectionType.UPN;

      // For example, Cat "IPE" with Desc "200" gives "IPE200", and a null Desc gives Cat alone.
      // Every incomplete profile gets the same "<SPSNEW>" name, so the name alone cannot tell them
      // apart.
      r.Name = r.IsComplete
       ? r.Cat + r.Desc
       : "<SPSNEW>";


      return r;
    }


    /// <summary>
    /// Uses the same record format as MapMSTRProfile but produces an SpMaterial. Only the quality
    /// and resilience characteristics survive, and those two drive the composed Name.
    /// </summary>
    static SpMaterial MapMSTRGrade(DataServiceCollection<Char> b)
    {
      SpMaterial r = new SpMaterial();
      r.ProfileClass = SapProfileClass.MSTR;

      foreach (Char ch in b)
      {
        // copy the Characteristic fitting with our Characteristics
        SapMSTRProfileCharacteristic spCh = SapMSTRProfileCharacteristic.Unknown;
        if (Enum.TryParse(ch.Atnam, out spCh) == true)
        {
          bool _skipAdd = false;

          switch (spCh)
          {
            #region unused characteristics
            case SapMSTRProfileCharacteristic.MS_DEFORMAZIONE_TR:
            case SapMSTRProfileCharacteristic.MS_IN_TONF_AL_M_TR:
            case SapMSTRProfileCharacteristic.MS_Jx_TR:
            case SapMSTRProfileCharacteristic.MS_Jy_TR:
            case SapMSTRProfileCharacteristic.MS_Jz_TR:
            case SapMSTRProfileCharacteristic.MS_Jw_TR:
            case SapMSTRProfileCharacteristic.MS_P_Cor_TR:
            case SapMSTRProfileCharacteristic.MS_CORRENTE_TR:
            case SapMSTRProfileCharacteristic.MS_NORMA_TR:
            case SapMSTRProfileCharacteristic.MS_R1_TR:
            case SapMSTRProfileCharacteristic.MS_DATA_AG_TR:
            case SapMSTRProfileCharacteristic.MS_PROFILO_TR:
            case SapMSTRProfileCharacteristic.MS_FASE_LIFE_TR:
            case SapMSTRProfileCharacteristic.MS_DATA_MIN_TR:
            case SapMSTRProfileCharacteristic.MS_DA_TRIESTE_TR:
            case SapMSTRProfileCharacteristic.MS_SALDI_AL_ARR_TR:
            case SapMSTRProfileCharacteristic.MS_Vpt_TR:
            case SapMSTRProfileCharacteristic.MS_Vpl_TR:
            case SapMSTRProfileCharacteristic.MS_DESIGN_TR:
            case SapMSTRProfileCharacteristic.MS_B_TR:
            case SapMSTRProfileCharacteristic.MS_D2_TR:
            case SapMSTRProfileCharacteristic.MS_G2_TR:
            case SapMSTRProfileCharacteristic.MS_H_TR:
            case SapMSTRProfileCharacteristic.MS_IT_TR:
            case SapMSTRProfileCharacteristic.MS_KG_M_TR:
            case SapMSTRProfileCharacteristic.MS_KG_S_TR:
            case SapMSTRProfileCharacteristic.MS_RC:
            case SapMSTRProfileCharacteristic.MS_TF_TR:
            case SapMSTRProfileCharacteristic.MS_TW_TR:
            case SapMSTRProfileCharacteristic.MS_U1_TR:
            case SapMSTRProfileCharacteristic.MS_U2_TR:
            case SapMSTRProfileCharacteristic.MS_V1_TR:
            case SapMSTRProfileCharacteristic.MS_V2_TR:
            case SapMSTRProfileCharacteristic.MS_W1_TR:
            case SapMSTRProfileCharacteristic.MS_W2_TR:
            case SapMSTRProfileCharacteristic.MS_DATA_TR:
            case SapMSTRProfileCharacteristic.MS_CREATOD_IN_TR:
            case SapMSTRProfileCharacteristic.MS_MODIFICATO_IN_TR:
            #endregion unused characteristics
            // Every case in the region above falls through to default. As a result, each parsed
            // characteristic other than quality and resilience is skipped. A newly mapped
            // characteristic needs its own case placed after default, as the two below are.
            default:
              _skipAdd = true;
              break;
            // Atnam is rewritten before the add, so the stored characteristic carries the shared
            // material name instead of the MSTR-specific one. Char is a class here, so the record
            // inside b stays renamed after the call returns.
            case SapMSTRProfileCharacteristic.MS_QUALITA_TR:
              r.Quality = ch.StringValue;
              ch.Atnam = SapSharedMaterialCharacteristicsName.MS_QUALITA_.ToString();
              break;

            case SapMSTRProfileCharacteristic.MS_RESIL_TR:
              r.Resilience = ch.StringValue;
              ch.Atnam = SapSharedMaterialCharacteristicsName.MS_RESIL_.ToString();
              break;
          }

          // Only the two renamed characteristics reach this add. If either appears more than once,
          // it is added once per occurrence, and the last one seen sets the property.
          if (_skipAdd == false)
            r.Characteristics.Add(new SpCharacteristic(ch));
        }
      }

      #region Quality Name
      // The full quality string decides the name. A quality with no match leaves r.Name null.
      if (r.Quality != null)
        switch (r.Quality)
        {
          case "S235":
            r.Name = "Fe 360 B FN";
            break;

          case "S355":
            r.Name = "Fe 510 D FF";
            break;

          case "S275":
            r.Name = "Fe 430 C FF";
            break;

          case "S335":
            r.Name = "Fe 490 DD";
            break;

          case "S235W":
            r.Name = "Fe 360 B FN-0 CORTEN";
            break;

          case "S275N":
            r.Name = "Fe 430 D FF";
            break;

          case "S2200":
            r.Name = "Fe 360 D2 FF";
            break;

          case "S2310":
            r.Name = "Fe 460 D2 FF";
            break;

          case "S2225":
            r.Name = "Fe 430 D2 FF";
            break;

          case "S3275":
            r.Name = "Fe 490 DD2";
            break;

          case "S2355":
            r.Name = "Fe 510 D2 F";
            break;

          case "S2375":
            r.Name = "Fe 570 D2 F";
            break;
        }
      #endregion Quality Name

      #region Resilience Name
      // Resilience appends a suffix to whatever the quality step left in Name. For example,
      // Quality "S355" with Resilience "C32" gives "Fe 510 D FF-30 C". When Name is still null, +=
      // treats null as empty, so the result is only the suffix, such as "-30 C". An unmatched or
      // missing resilience leaves Name as it was.
      if (r.Resilience != null)
        switch (r.Resilience)
        {
          case "E51":
            r.Name += "-20 C";
            break;

          case "C32":
            r.Name += "-30 C";
            break;

          case "KW6":
            r.Name += "20 C CORTEN";
            break;

          case "GB8":
            r.Name += "-60 C";
            break;

          // This suffix and several others are appended with no leading separator. For example,
          // Quality "S235" with Resilience "01" gives "Fe 360 B FN20 C".
          case "01":
            r.Name += "20 C";
            break;

          case "27":
            r.Name += "-20 C";
            break;

          case "G4":
            r.Name += "+20 C";
            break;

          case "GR":
            r.Name += "0 C";
            break;

          case "KS":
            r.Name += "-30 C CORTEN";
            break;

          case "K5":
            r.Name += "-40 C";
            break;

          case "KR":
            r.Name += "0 C";
            break;

          case "ML":
            r.Name += "-50 C";
            break;

          case "NM":
            r.Name += "visibili";
            break;

          case "WM":
            r.Name += "-50 C CORTEN";
            break;

          case "LT":
            r.Name += "-45 C FINGRANAL";
            break;

          case "MT":
            r.Name += "-45 C";
            break;

          case "NT":
            r.Name += "-45 C CORTEN";
            break;

          case "0F":
            r.Name += "+23 C";
            break;

          case "2A":
            r.Name += "+40 C";
            break;

          case "RE":
            // These two suffixes take their leading word from Vocabulary.result_neg, so the
            // resulting name depends on that resource value. All other suffixes are fixed
            // literals.
            r.Name += Vocabulary.result_neg + " 6 C/m²";
            break;

          case "W233":
            r.Name += "-30 C";
            break;

          case "A144":
            r.Name += "-40 C";
            break;

          case "W144":
            r.Name += Vocabulary.result_neg + " 40 C";
            break;

          case "F553":
            r.Name += "Fingranal 75° 15 mm";
            break;

          case "F255":
            r.Name += "Fingranal 50° 25 mm";
            break;

          case "F366":
            r.Name += "Fingranal 50° 35 mm";
            break;

          case "F563":
            r.Name += "Fingranal 35° 15 mm";
            break;

          case "A277":
            r.Name += "-20 C";
            break;

          case "FN257":
            r.Name += "Fingranal 50 80";
            break;
        }
      #endregion Resilience Name
      return r;
    }

    static SpTreatment MapMSTRTreatment(DataServiceCollection<Char> b)
    {
      return null;
    }

    #endregion MSTR

    /// <summary>
    /// Keeps the metadata rows whose MDT_ROW_ID, after ToInt32(0), equals prfId and formats each
    /// one as "MDT_CODE=MDT_C". For example, a row with MDT_CODE "A" and MDT_C "10" becomes "A=10".
    /// The list follows the table's enumeration order and is empty when no row matches.
    /// </summary>
    static internal List<String> Filters4MSTRProfile(MetaData_Table profileMetadataTable, Int32 prfId)
    {
      return profileMetadataTable.Where(m => m.MDT_ROW_ID.ToInt32(0) == prfId)
        .Select(m => String.Format("{0}={1}", m.MDT_CODE, m.MDT_C)).ToList();
    }
  }
}
