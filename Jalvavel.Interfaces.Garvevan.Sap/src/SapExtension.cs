/*
 * Converts between DateTime and SAP timestamps in the fixed yyyyMMddHHmmss form, finds the latest
 * change timestamp across Odp records and their confirmations, decodes a nesting id string into a
 * bon number and a bar id, and normalizes part marks. The Odp decoding helpers all go through the
 * string DecodeBonBar, which cuts the nesting id by character position. The timestamp maxima are
 * taken on the raw strings and only then parsed.
 */
using PriroBex.Base.Sap;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
  public static class SapExtension
  {
    public const string TimeStampFormat = "yyyyMMddHHmmss";

    public static string ToSapTimeStamp(this DateTime dateTime)
    {
      return dateTime.ToString(TimeStampFormat);
    }
    /// <summary>
    /// Returns null instead of throwing when the string is null, does not exactly match the
    /// 14-digit pattern, or is not a valid date.
    /// </summary>
    public static DateTime? ToDateTime(this string sapTimeStamp)
    {
      if (DateTime.TryParseExact(sapTimeStamp,
        TimeStampFormat,
        CultureInfo.InvariantCulture,
        DateTimeStyles.None,
        out DateTime result))
      {
        return result;
      }

      return null;
    }

    /// <summary>
    /// Retourne le dernier timestamp des enregistements d'opérations sigma
    /// </summary>
    /// <param name="odpList"></param>
    /// <returns></returns>
    public static DateTime? GetMaxTimeStamp(this IEnumerable<Odp> odpList)
    {
      if (odpList == null)
      {
        throw new ArgumentNullException(nameof(odpList));
      }

      // The maximum is taken over strings, not dates. The format is fixed-width with the largest
      // unit first, so the largest string is the latest time. An empty list gives null.
      var lastTimeStamp = odpList.Max(c => c.ChangedTimestamp);

      if (!string.IsNullOrWhiteSpace(lastTimeStamp))
      {
        return lastTimeStamp.ToDateTime();
      }

      return null;
    }

    /// <summary>
    /// Retourne le dernier timestamp des enregistements de confirmations
    /// </summary>
    /// <param name="odpList"></param>
    /// <returns></returns>
    public static DateTime? GetMaxConfTimeStamp(this IEnumerable<Odp> odpList)
    {
      if (odpList == null)
      {
        throw new ArgumentNullException(nameof(odpList));
      }

      // Flattens every confirmation of every Odp before taking the maximum, so the result can come
      // from any Odp. If there are no confirmations at all, the result is null.
      var lastTimeStamp = odpList.SelectMany(o => o.OdpToOpeCnfNav).Max(c => c.ChangedTimestamp);

      if (!string.IsNullOrWhiteSpace(lastTimeStamp))
      {
        return lastTimeStamp.ToDateTime();
      }

      return null;
    }

    /// <summary>
    /// Decodes by position: the first 6 characters are the bon number and everything from index 11
    /// on is the bar id, while characters 6 to 10 are ignored. For example, a 17-character id that
    /// starts with 123456 and ends with 000042 gives numBon 123456 and barId 42. A null id or one
    /// shorter than 17 characters returns false, and the out values are only meaningful when the
    /// result is true.
    /// </summary>
    public static bool DecodeBonBar(this string zzNestingId, out int numBon, out int barId)
    {
      numBon = -1;
      barId = -1;
      if (zzNestingId != null && zzNestingId.Length >= 17)
      {
        var matriculeRN = zzNestingId.Substring(0, 6);
        var matriculeBar = zzNestingId.Substring(11);

        return int.TryParse(matriculeRN, out numBon)
          && int.TryParse(matriculeBar, out barId);
      }
      return false;
    }

    /// <summary>
    /// Returns defaultValue when the id cannot be decoded, so the caller chooses between null and
    /// its own sentinel.
    /// </summary>
    public static int? GetBarId(this string zzNestingId, int? defaultValue = null)
    {
      int numBon = -1;
      int barId = -1;
      if (DecodeBonBar(zzNestingId, out numBon, out barId))
      {
        return barId;
      }

      return defaultValue;
    }

    public static int? GetBarId(this Odp odp, int? defaultValue = null)
    {
      if (DecodeBonBar(odp, out _, out int barId))
      {
        return barId;
      }
      return defaultValue;
    }

    /// <summary>
    /// Returns null when the nesting id does not decode. Note that the constructor takes barId
    /// before numBon.
    /// </summary>
    public static SapNestingDescription GetNestingDescription(this Odp odp)
    {
      if (DecodeBonBar(odp, out int numBon, out int barId))
      {
        return new SapNestingDescription(barId, numBon);
      }

      return null;
    }

    /// <summary>
    /// Unlike the string overload, a null Odp throws instead of returning false.
    /// </summary>
    public static bool DecodeBonBar(this Odp odp, out int numBon, out int barId)
    {
      if (odp == null)
      {
        throw new ArgumentNullException(nameof(odp));
      }

      numBon = -1;
      barId = -1;
      if (DecodeBonBar(odp.ZzNestingId, out numBon, out barId))
      {
        return true;
      }
      return false;
    }
    /// <summary>
    /// Normalise les matricules de pièce pour compariasion entre fichiers
    /// </summary>
    /// <param name="original"></param>
    /// <returns></returns>
    public static string NormalizePartMark(this string original)
    {
      // supprime les 0 de tête
      string withoutLeadingZeros = original.TrimStart('0');

      // récupère le mat. normalisé
      var matRegExp = new Regex(Jalvavel.Processes.Base.RegExpCad.PieceMarkNormalizedRegEx, RegexOptions.IgnoreCase);

      // If the pattern matches, only the matched part is kept; otherwise the string with its
      // leading zeros removed is returned unchanged. A null original throws at TrimStart.
      var regexResult = matRegExp.Match(withoutLeadingZeros);
      if (regexResult.Success)
      {
        withoutLeadingZeros = regexResult.Value;
      }

      return withoutLeadingZeros;
    }
  }
}
