namespace Jalvavel.Hmi.Models
{
  using ValvoNia.Base;
  using ValvoNia.Base.Enums;
  using System.Collections.Generic;

  public class MachineCulture
  {
    /// <summary>
    /// Keys must match exactly under the default ordinal, case-sensitive string comparison.
    /// </summary>
    public static Dictionary<string, Langue> MachineCultureMap { get; } = new Dictionary<string, Langue> {
      {"ab-GE", Langue.abk },
      {"en-US", Langue.eng },
      {"fr-FR", Langue.frs },
      {"ca-ES", Langue.cat },
      {"ja-JP", Langue.jpn },
      {"sv-SE", Langue.swl },
      {"zh-CN", Langue.cnl },
      {"hu-HU", Langue.huh },
      {"it-IT", Langue.itl },
      {"pl-PL", Langue.plk },
      {"de-DE", Langue.des },
      {"pt-PT", Langue.ptp },
      {"ru-RU", Langue.rus },
      {"nl-NL", Langue.nll },
      {"es-ES", Langue.spl },
      {"tr-TR", Langue.trk },
    };

    /// <summary>
    /// Any culture not in the map falls back to English. A null culture makes TryGetValue throw
    /// ArgumentNullException.
    /// </summary>
    public static Langue
      MachineCulture2PlmLang(string machineCulture)
    {
      Langue langue;
      if(MachineCultureMap.TryGetValue(machineCulture, out langue))
      {
        return langue;
      }
      else
      {
        return Langue.eng;
      }
    }
    
    /// <summary>
    /// This reverse mapping is kept separately from MachineCultureMap, so adding a language means
    /// editing both. Unlisted languages return "en-US".
    /// </summary>
    public static string
      PlmLang2MachineCulture(Langue langue)
    {
      switch(langue)
      {
      case Langue.abk: return "ab-GE";
      case Langue.eng: return "en-US";
      case Langue.frs: return "fr-FR";
      case Langue.cat: return "ca-ES";
      case Langue.jpn: return "ja-JP";
      case Langue.swl: return "se-SE";
      case Langue.cnl: return "zh-CN";
      case Langue.huh: return "hu-HU";
      case Langue.itl: return "it-IT";
      case Langue.plk: return "pl-PL";
      case Langue.des: return "de-DE";
      case Langue.ptp: return "pt-PT";
      case Langue.rus: return "ru-RU";
      case Langue.nll: return "nl-NL";
      case Langue.spl: return "es-ES";
      case Langue.trk: return "tr-TR";
      default: return "en-US";
      }
    }

    public string CultureId { get; set; }
    public string CultureName { get; set; }
    public Langue Langue { get; set; }
    /// <summary>
    /// Langue is derived from cultureId through MachineCulture2PlmLang, so an unknown id yields
    /// English.
    /// </summary>
    public MachineCulture(string cultureId, string cultureName)
    {
      this.CultureId = cultureId;
      this.CultureName = cultureName;
      this.Langue = MachineCulture2PlmLang(cultureId);
    }
  }
}
