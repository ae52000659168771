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
    // The languages were named by another version of Langue (eng, frs, ...); they stand here under this version's
    // names. Abkhaz, Catalan, Swedish and Hungarian have no Langue here: chosen, they give English (ANGLAIS), as a
    // culture missing from the map does.
    public static Dictionary<string, Langue> MachineCultureMap { get; } = new Dictionary<string, Langue> {
      {"ab-GE", Langue.ANGLAIS },
      {"en-US", Langue.ANGLAIS },
      {"fr-FR", Langue.FRANCAIS },
      {"ca-ES", Langue.ANGLAIS },
      {"ja-JP", Langue.JAPONAIS },
      {"sv-SE", Langue.ANGLAIS },
      {"zh-CN", Langue.CHINOIS },
      {"hu-HU", Langue.ANGLAIS },
      {"it-IT", Langue.ITALIEN },
      {"pl-PL", Langue.POLONAIS },
      {"de-DE", Langue.ALLEMAND },
      {"pt-PT", Langue.PORTUGAIS },
      {"ru-RU", Langue.RUSSE },
      {"nl-NL", Langue.HOLLANDAIS },
      {"es-ES", Langue.ESPAGNOL },
      {"tr-TR", Langue.TURQUE },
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
        return Langue.ANGLAIS;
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
      case Langue.ANGLAIS: return "en-US";
      case Langue.FRANCAIS: return "fr-FR";
      case Langue.JAPONAIS: return "ja-JP";
      case Langue.CHINOIS: return "zh-CN";
      case Langue.ITALIEN: return "it-IT";
      case Langue.POLONAIS: return "pl-PL";
      case Langue.ALLEMAND: return "de-DE";
      case Langue.PORTUGAIS: return "pt-PT";
      case Langue.RUSSE: return "ru-RU";
      case Langue.HOLLANDAIS: return "nl-NL";
      case Langue.ESPAGNOL: return "es-ES";
      case Langue.TURQUE: return "tr-TR";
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
