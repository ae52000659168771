/*
 * Converts the nesting objects of an external tube CAM model into PlateNesting records, reading
 * every value by property name through reflection because the source types are only known as
 * object. ProcessNestings drives the work: AssignNestingInfo builds one record per source nesting
 * and, when the stock is available, fills its results, positions and stock bar through
 * GetNestResultList, ReadPositionList and GetStocBarFromTuyau. A nesting used several times whose
 * results carry quantities above one is then split into one record per use, each with its own
 * copied positions and recomputed results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System.Reflection;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
   public partial class SolrozoCamTubeManager:SolrozoCamBase,ISolrozoCamTubeManager
   {
       /// <summary>
       /// Returns an empty list when nestings is null; old must not be null, since its flags are
       /// read for every nesting.
       /// </summary>
       private List<Jalvavel.Solrozo.Base.Model.PlateNesting> ProcessNestings(Jalvavel.Solrozo.Base.Model.MaterialData old, List<INestingTube> nestings, bool isTubeType, Dictionary<string, string> globalKeys)
       {
         List<Jalvavel.Solrozo.Base.Model.PnNestResult> partResults = null;
         int nestingIndex = 0;
         List<Jalvavel.Solrozo.Base.Model.PnPosition> newPositionList = null;
         var result = new List<Jalvavel.Solrozo.Base.Model.PlateNesting>();
         if (nestings != null)
         {
           foreach (var source in nestings)
           {
             Jalvavel.Solrozo.Base.Model.PlateNesting nesting = AssignNestingInfo(source, old, isTubeType);
             if (nesting != null)
             {
               // A non-empty program name found under the nesting's Name in globalKeys replaces
               // MefName; a missing key or empty value leaves MefName unchanged.
               if (old.KeepSolrozoProgramName && globalKeys != null)
               {
                 string globalProgName;
                 if (globalKeys.TryGetValue(nesting.Name, out globalProgName))
                 {
                   if (!string.IsNullOrEmpty(globalProgName))
                   {
                     nesting.MefName = globalProgName;
                   }
                 }
               }
               result.Add(nesting);
               // Multiplicity 1 or a result list with no quantity above one keeps the nesting as a
               // single record.
               if (nesting.Multiplicity > 1)
               {
                 if (nesting.NestResults != null && nesting.NestResults.Any(res => res.Qty > 1))
                 {
                   // The original record becomes the first use: its multiplicity drops to 1 and
                   // the stock plate records one use of the full count. These changes happen
                   // before the loop, so every copy is built from the already-updated record.
                   int multiplicity = nesting.Multiplicity;
                   nesting.Multiplicity = 1;
                   // partResults keeps the original per-part quantities, and each CopyPositions
                   // call below is given them.
                   partResults = nesting.NestResults.ToList();
                   nesting.NestResults = Jalvavel.Solrozo.Base.Helpers.SolrozoHelper.PositionsToNestResults(nesting.Positions);
                   nesting.Positions = CopyPositions(nesting.Positions, partResults);
                   nesting.StockPlate.TotalUsedQuantity = multiplicity;
                   nesting.StockPlate.UsedQuantity = 1;
                   nestingIndex = 1;
                   // For multiplicity 3 this runs with indices 1 and 2, adding up to two copies
                   // after the original at index 0. A null or empty position list skips that copy,
                   // but the index still advances, so the indices of later copies keep their gaps.
                   do
                   {
                     newPositionList = CopyPositions(nesting.Positions, partResults);
                     if (newPositionList != null && newPositionList.Count > 0)
                     {
                       var currentNesting = new Jalvavel.Solrozo.Base.Model.PlateNesting(nesting)
                       {
                         Positions = newPositionList,
                         NestResults = Jalvavel.Solrozo.Base.Helpers.SolrozoHelper.PositionsToNestResults(newPositionList),
                         Index=nestingIndex
                       };
                       result.Add(currentNesting);
                     }
                     ++nestingIndex;
                   }
                   while (nestingIndex < multiplicity);
                 }
               }
             }
           }
         }
         return result;
       }

    /// <summary>
    /// The name is used as both Key and Name. Numeric fields are parsed from their string form, so
    /// a value that does not parse ends as 0, and Index always starts at 0.
    /// </summary>
    private Jalvavel.Solrozo.Base.Model.PlateNesting AssignNestingInfo(object nesting, Jalvavel.Solrozo.Base.Model.MaterialData old, bool isTubeType)
    {
      object nestingHead = nesting.GetType().GetProperty(global::bx.yx(18939)).GetValue(nesting);
      string name = nestingHead.GetType().GetProperty(global::bx.yx(18879)).GetValue(nestingHead).ToString();
      string key = name;
      int multiplicity = 0;
      int.TryParse(nestingHead.GetType().GetProperty(global::bx.yx(18866)).GetValue(nestingHead).ToString(), out multiplicity);
      double frontWaste;
      double.TryParse(nestingHead.GetType().GetProperty(global::bx.yx(18850)).GetValue(nestingHead).ToString(), out frontWaste);
      double totalWaste;
      double.TryParse(nestingHead.GetType().GetProperty(global::bx.yx(18901)).GetValue(nestingHead).ToString(), out totalWaste);
      double utilLength;
      double.TryParse(nestingHead.GetType().GetProperty(global::bx.yx(18895)).GetValue(nestingHead).ToString(), out utilLength);
      double lengthUsed;
      double.TryParse(nestingHead.GetType().GetProperty(global::bx.yx(18829)).GetValue(nestingHead).ToString(), out lengthUsed);
      int index = 0;
      var plateNesting = new Jalvavel.Solrozo.Base.Model.PlateNesting()
      {
        Key = key,
        Name = name,
        Multiplicity = multiplicity,
        FrontWaste = frontWaste,
        TotalWaste = totalWaste,
        UtilLength = utilLength,
        LengthUsed = lengthUsed,
        Index = index
      };
      object amperage = nesting.GetType().GetProperty(global::bx.yx(18884)).GetValue(nesting);
      // Amperage is optional and stays unset when the source value is null.
      if (amperage != null)
        plateNesting.Amperage = amperage.ToString();
      object nestingState = nestingHead.GetType().GetProperty(global::bx.yx(18840)).GetValue(nestingHead);
      object stateInfo = nestingState.GetType().GetProperty(global::bx.yx(18786)).GetValue(nestingState);
      string stateName = stateInfo.GetType().GetProperty(global::bx.yx(18798)).GetValue(stateInfo).ToString();
      // The state name is compared with three fixed strings: one maps to Nested, two others map to
      // CalculatedOnly, and anything else maps to Unknown.
      plateNesting.Stage = stateName == global::bx.yx(18815)
        ? Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Nested
        : (stateName == global::bx.yx(18759) || stateName == global::bx.yx(18730)
          ? Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.CalculatedOnly
          : Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Unknown);
      object versionInfo = nestingState.GetType().GetProperty(global::bx.yx(18749)).GetValue(nestingState);
      int version;
      int.TryParse(versionInfo.GetType().GetProperty(global::bx.yx(18701)).GetValue(versionInfo).ToString(), out version);
      plateNesting.Version = version;
      // Without stock plates and outside tube mode, NestResults, Positions and StockPlate stay at
      // their defaults, which is why ProcessNestings checks NestResults for null.
      if (old.StockPlates != null || isTubeType)
      {
        plateNesting.NestResults = this.GetNestResultList(nestingHead.GetType().GetProperty(global::bx.yx(18716)).GetValue(nestingHead), key, old);
        plateNesting.Positions = this.ReadPositionList(nestingHead.GetType().GetProperty(global::bx.yx(19169)).GetValue(nestingHead), old);
        plateNesting.StockPlate = this.GetStocBarFromTuyau(nestingHead.GetType().GetProperty(global::bx.yx(19181)).GetValue(nestingHead), old.StockPlates);
        plateNesting.FormatIdentifier = plateNesting.StockPlate.Id.ToString();
      }

      return plateNesting;
    }

    /// <summary>
    /// Anything that is null or not a sequence of reference-type objects yields an empty list
    /// rather than an error.
    /// </summary>
    private List<Jalvavel.Solrozo.Base.Model.PnNestResult> GetNestResultList(object results, string nestingKey, Jalvavel.Solrozo.Base.Model.MaterialData stock)
    {
      var pnNestResultList = new List<Jalvavel.Solrozo.Base.Model.PnNestResult>();
      if (results != null && results is IEnumerable<object>)
      {
        foreach (object result in (results as IEnumerable<object>))
        {
          var pnNestResult = this.AssignNestResultInfo(result, nestingKey, stock);
          if (pnNestResult != null)
            pnNestResultList.Add(pnNestResult);
        }
      }
       return pnNestResultList;
    }

    /// <summary>
    /// The part key comes from the referenced data's id when that property exists and parses as an
    /// integer, normalised through int.ToString, so " 42" becomes "42". Otherwise it falls back to
    /// the NestdetId of the first NestPart whose PartKey matches the item key, and to an empty
    /// string when no part matches.
    /// </summary>
    private Jalvavel.Solrozo.Base.Model.PnNestResult AssignNestResultInfo(object result, string nestingKey, Jalvavel.Solrozo.Base.Model.MaterialData stock)
    {
      object item = result.GetType().GetProperty(global::bx.yx(19055)).GetValue(result);
      string key = item.GetType().GetProperty(global::bx.yx(19058)).GetValue(item).ToString();
      object reference = item.GetType().GetProperty(global::bx.yx(19015)).GetValue(item);
      object referenceData = reference.GetType().GetProperty(global::bx.yx(19042)).GetValue(reference);
      PropertyInfo idProperty = referenceData.GetType().GetProperty(global::bx.yx(19000));
      // A missing id property gives null, which int.TryParse rejects, sending control to the
      // lookup branch.
      string idText = idProperty != null ? idProperty.GetValue(referenceData).ToString() : null;
      string partKey;
      int id;
      if (int.TryParse(idText, out id))
      {
        partKey = id.ToString();
      }
      else
      {
        List<Jalvavel.Solrozo.Base.Model.NestPart> nestParts = stock.NestParts;
        Jalvavel.Solrozo.Base.Model.NestPart nestPart = nestParts != null ? nestParts.FirstOrDefault(p => p.PartKey == key) : null;
        string nestdetKey = nestPart != null ? nestPart.NestdetId.ToString() : null;
        if (nestdetKey == null)
          nestdetKey = string.Empty;
        partKey = nestdetKey;
      }
      int quantity;
      int.TryParse(result.GetType().GetProperty(global::bx.yx(18954)).GetValue(result).ToString(), out quantity);
      object partSet = item.GetType().GetProperty(global::bx.yx(18970)).GetValue(item);
      int partSetFlag;
      // IsPartSet is true for every flag other than 1, including a value that fails to parse and
      // so reads as 0.
      int.TryParse(partSet.GetType().GetProperty(global::bx.yx(18945)).GetValue(partSet).ToString(), out partSetFlag);
      return new Jalvavel.Solrozo.Base.Model.PnNestResult()
      {
        Key = key,
        NestingKey = nestingKey,
        PartKey = partKey,
        Qty = quantity,
        IsPartSet = partSetFlag != 1
      };
    }

    /// <summary>
    /// Follows the same rules as GetNestResultList: non-sequences give an empty list and null rows
    /// are dropped.
    /// </summary>
    private List<Jalvavel.Solrozo.Base.Model.PnPosition> ReadPositionList(object positions, Jalvavel.Solrozo.Base.Model.MaterialData stock)
    {
      var list = new List<Jalvavel.Solrozo.Base.Model.PnPosition>();
      if (positions != null && positions is IEnumerable<object>)
      {
        foreach (object position in (positions as IEnumerable<object>))
        {
          Jalvavel.Solrozo.Base.Model.PnPosition positionRow = this.AssignPositionRowInfo(position, stock);
          if (positionRow != null)
            list.Add(positionRow);
        }
      }
       return list;
    }

    private Jalvavel.Solrozo.Base.Model.PnPosition AssignPositionRowInfo(object position, Jalvavel.Solrozo.Base.Model.MaterialData stock)
    {
      // A position is built only when the type of its inner value lacks the second named property;
      // otherwise null is returned and ReadPositionList leaves that row out.
      return position.GetType().GetProperty(global::bx.yx(18964)).GetValue(position).GetType().GetProperty(global::bx.yx(19424)) == null ? this.GetPositionFromTuyau(position, stock) : null;
    }
    }
}
