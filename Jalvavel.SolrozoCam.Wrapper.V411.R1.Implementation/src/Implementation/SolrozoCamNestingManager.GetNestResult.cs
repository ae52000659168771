/*
 * Turns loosely typed nesting objects into PnNestResult, PnPosition and StockPlate models, reading
 * every field through reflection and resolving keys against MaterialData. GetNestResultPositions
 * builds a table of remaining quantity per nest part and hands that same dictionary to
 * GetNestResultPosition for each position in turn. Each call subtracts from the table, so
 * positions use up quantity in enumeration order, and a position that asks for more than its part
 * has left is split onto another part that still has quantity. Numbers and flags are parsed from
 * ToString() with TryParse, so an unparsable value becomes 0 or false, while a missing property or
 * null value throws a NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base.TradCombos;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
  public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
  {
    #region Methods

    /// <summary>
    /// Key holds the element's nesting_key, while NestingKey holds the key passed in by the caller.
    /// PartKey is the part data's id when it parses as an integer. Otherwise it is the NestdetId of
    /// the first nest part matching nesting_key, or an empty string when nothing matches or
    /// NestParts is null.
    /// </summary>
    private PnNestResult GetNestResult(object pnNestResult, string key, MaterialData materialData)
    {
      object nestDetObject = pnNestResult.GetType().GetProperty("element_nested").GetValue(pnNestResult);
      string nestingKey = nestDetObject.GetType().GetProperty("nesting_key").GetValue(nestDetObject).ToString();
      object nestPartObject = nestDetObject.GetType().GetProperty("part").GetValue(nestDetObject);
      object nestPartDataObject = nestPartObject.GetType().GetProperty("data").GetValue(nestPartObject);
      int partKey;
      string partKeyString;
      if (!int.TryParse(nestPartDataObject.GetType().GetProperty("id").GetValue(nestPartDataObject).ToString(), out partKey))
      {
        NestPart nestPart = materialData.NestParts?.FirstOrDefault(partn => partn.NestdetId.ToString() == nestingKey);
        partKeyString = nestPart?.NestdetId.ToString();
        if (string.IsNullOrEmpty(partKeyString))
        {
          partKeyString = string.Empty;
        }
      }
      else
      {
        partKeyString = partKey.ToString();
      }

      int qty;
      // qtt, leq and req each become 0 when their text does not parse as an integer.
      int.TryParse(pnNestResult.GetType().GetProperty("qtt").GetValue(pnNestResult).ToString(), out qty);

      var nestPart_qtt_restant = nestDetObject.GetType().GetProperty("qtt_restant").GetValue(nestDetObject);

      int leftQty;
      int.TryParse(pnNestResult.GetType().GetProperty("leq") .GetValue(pnNestResult).ToString(), out leftQty);
      
      int rightQty;
      int.TryParse(pnNestResult.GetType().GetProperty("req").GetValue(pnNestResult).ToString(), out rightQty);

      int numerocpleq;
      int.TryParse(nestPart_qtt_restant.GetType().GetProperty("numerocpleq").GetValue(nestPart_qtt_restant).ToString(), out numerocpleq);

      // Any numerocpleq other than 1 marks a part set, including the 0 left by a failed parse.
      bool isPartSet = (numerocpleq != 1);

      return new PnNestResult
      {
        Key = nestingKey,
        NestingKey = key,
        PartKey = partKeyString,
        Qty = qty,
        LeftQty = leftQty,
        RightQty = rightQty,
        IsPartSet = isPartSet,
      };
    }

    /// <summary>
    /// Returns an empty list when positions is null or not an IEnumerable&lt;object&gt;; otherwise
    /// NestParts must be non-null, because GroupBy is called on it directly.
    /// </summary>
    private List<PnPosition> GetNestResultPositions(object positions, MaterialData materialData)
    {
      var pnPositions = new List<PnPosition>();

      if (positions != null && positions is IEnumerable<object>)
      {
        // Quantity of each part
        var remainingQty = materialData.NestParts
          .GroupBy(part => part.NestdetId)
          .ToDictionary(x => x.Key, x => x.Sum(part => part.Quantity));

        foreach (var position in (positions as IEnumerable<object>))
        {
          // The same dictionary is passed to every call and changed by it, so the order of
          // positions decides which part receives any overflow.
          var nestPositions = GetNestResultPosition(position, materialData, remainingQty);
          if (nestPositions != null && nestPositions.Count > 0)
            pnPositions.AddRange(nestPositions);
        }
      }

      return pnPositions;
    }

    /// <summary>
    /// Returns one position, or two when the repetition count exceeds the remaining quantity of its
    /// part and another part still has quantity left.
    /// </summary>
    private List<PnPosition> GetNestResultPosition(object position, MaterialData materialData, Dictionary<int, int> nestDetIds)
    {
      var direction = position.GetType().GetProperty("direction").GetValue(position);
      var key = direction.GetType().GetProperty("id_pnprg_data").GetValue(direction).ToString();
      var partKeyName = direction.GetType().GetProperty("nestdet_id").GetValue(direction).ToString();

      NestPart nestPart = materialData.NestParts?.FirstOrDefault(part => part.NestdetId.ToString() == partKeyName);
      string partKeyString = nestPart?.NestdetId.ToString();
      if (string.IsNullOrEmpty(partKeyString))
      {
        partKeyString = string.Empty;
      }

      double.TryParse(position.GetType().GetProperty("angle").GetValue(position).ToString(), out double angle);
      double.TryParse(position.GetType().GetProperty("space").GetValue(position).ToString(), out double flammesGap);

      double.TryParse(position.GetType().GetProperty("origx").GetValue(position).ToString(), out double posX);
      double.TryParse(position.GetType().GetProperty("origy").GetValue(position).ToString(), out double posY);

      int.TryParse(position.GetType().GetProperty("rep").GetValue(position).ToString(), out int nbRep);
      
      int.TryParse(direction.GetType().GetProperty("flip_flop").GetValue(direction).ToString(), out int flip);
      // Any flip_flop other than 1 marks a part set, including 0 from a failed parse.
      bool isPartSet = !(flip == 1);

      // bool.TryParse accepts only "True" or "False" in any case; any other text leaves the flag
      // false.
      bool.TryParse(position.GetType().GetProperty("bleft").GetValue(position).ToString(), out bool symmetrieXY);

      var pnPositions = new List<PnPosition>();

      var pnPosition = new PnPosition
      {
        Key = key,
        PartKey = partKeyString,
        Angle = angle,
        FlamesGap = flammesGap,
        FlamesNb = nbRep,
        PosX = ValvoNia.Base.Tools.Math.Round(posX, 0.01, false),
        PosY = ValvoNia.Base.Tools.Math.Round(posY, 0.01, false),
      };

      pnPositions.Add(pnPosition);

      if (isPartSet)
      {
        pnPosition.PartSetKey = key;
      }

      // An angle of 270 becomes (270 - 180) % 360 = 90, and -200 becomes -380 % 360 = -20, because
      // the C# remainder keeps the sign of the dividend. With bleft set only SymY is set, without
      // it both axes are set; below 180, bleft sets SymX alone.
      if (System.Math.Abs(angle) >= 180)
      {
        pnPosition.Angle = (pnPosition.Angle - 180) % 360;
        if (symmetrieXY)
        {
          pnPosition.SymY = true;
        }
        else
        {
          pnPosition.SymY = pnPosition.SymX = true;
        }
      }
      else if (symmetrieXY)
      {
        pnPosition.SymX = true;
      }

      var sumNestDetIds = nestDetIds;

      // Positions whose nestdet_id matches no nest part are returned as they are and do not use up
      // any quantity.
      if (nestPart == null) return pnPositions;

      int updatePartKeyName = nestPart.NestdetId;

      // For example, with 5 remaining and a repetition count of 7 the entry drops to -2, giving an
      // overflow of 2. The entry is reset to 0, and this position keeps 5 repetitions.
      sumNestDetIds[updatePartKeyName] = sumNestDetIds[updatePartKeyName] - pnPosition.FlamesNb;

      if (nestDetIds[nestPart.NestdetId] >= 0) return pnPositions;

      int overflowQty = -nestDetIds[nestPart.NestdetId];

      nestDetIds[nestPart.NestdetId] = 0;

      pnPosition.FlamesNb -= overflowQty;

      // Every NestdetId in NestParts is a key of the dictionary, so this lookup finds an entry for
      // each part. When no part has quantity left, the overflow is dropped and only the reduced
      // position is returned.
      nestPart = materialData.NestParts?.FirstOrDefault(part => nestDetIds[part.NestdetId] > 0);

      if (nestPart != null)
      {
        updatePartKeyName = nestPart.NestdetId;
        // The whole overflow is subtracted even when it is larger than this part's remaining
        // quantity, so the entry can fall below zero.
        sumNestDetIds[updatePartKeyName] = sumNestDetIds[updatePartKeyName] - overflowQty;

        // A copy of the first position that differs only in its part and its repetition count,
        // which is the overflow.
        var pnPosition2 = new PnPosition
        {
          Key = pnPosition.Key,
          PartKey = nestPart.NestdetId.ToString(),
          Angle = pnPosition.Angle,
          BoxDimX = pnPosition.BoxDimX,
          BoxDimY = pnPosition.BoxDimY,
          BoxX = pnPosition.BoxX,
          BoxY = pnPosition.BoxY,
          FlamesGap = pnPosition.FlamesGap,
          FlamesNb = overflowQty,
          IsNormal = pnPosition.IsNormal,
          PartSetKey = pnPosition.PartSetKey,
          PivotX = pnPosition.PivotX,
          PivotY = pnPosition.PivotY,
          PosX = pnPosition.PosX,
          PosY = pnPosition.PosY,
          SymX = pnPosition.SymX,
          SymY = pnPosition.SymY,
        };

        pnPositions.Add(pnPosition2);
      }

      return pnPositions;
    }
    
    /// <summary>
    /// Quantity is read from the stock's thickness value and UsedQuantity from non_used_format_qtt,
    /// as assigned below.
    /// </summary>
    private StockPlate GetStockPlate(object stock, List<StockPlate> materialStockPlates, StockTypeCollection stockTypes)
    {
      int.TryParse(stock.GetType().GetProperty("thickness").GetValue(stock).ToString(), out int quantity);

      var stockType = stock.GetType().GetProperty("id_type").GetValue(stock);
      var stockTypeValue = SolrozoCamWrapperHelper.GetStringValue(stockType.GetType().GetProperty("type_key").GetValue(stockType), "type_key");

      int.TryParse(stock.GetType().GetProperty("id_format").GetValue(stock).ToString(), out int formatId);

      double.TryParse(stock.GetType().GetProperty("format_width").GetValue(stock).ToString(), out double width);
      double.TryParse(stock.GetType().GetProperty("format_length").GetValue(stock).ToString(), out double length);


      int.TryParse(stock.GetType().GetProperty("non_used_format_qtt").GetValue(stock).ToString(), out int notUsedQuantity);

      ValvoNia.Base.Enums.StockType usedStockType = default(ValvoNia.Base.Enums.StockType);

      // Enum.TryParse matches enum names regardless of case and also accepts numeric text. Failing
      // that, the first stock type whose translated text matches supplies its Index as the enum
      // value. When nothing matches, the enum's default value is kept.
      if (System.Enum.TryParse(stockTypeValue, true, out usedStockType))
      {
        // Pas besoin de d'aller plus loin
      }
      else
      {
        foreach (ValvoNia.Base.TradCombos.StockType availableStockType in stockTypes)
        {
          if (availableStockType.TradText.Equals(stockTypeValue, StringComparison.OrdinalIgnoreCase))
          {
            usedStockType = (ValvoNia.Base.Enums.StockType)availableStockType.Index;
            break;
          }
        }
      }

      var stockPlate = new StockPlate
      {
        StockType = usedStockType,
        Id = formatId,
        Length = length,
        Width = width,
        UsedQuantity = notUsedQuantity,
        Quantity = quantity,
      };

      // Material code, thickness, profile, material and order come from the first known plate with
      // the same format id; without one, those fields keep their defaults.
      var existingStockPlate = materialStockPlates.Where(solvevan => solvevan.Id == formatId).FirstOrDefault();

      if (existingStockPlate != null)
      {
        stockPlate.MaterialCode = existingStockPlate.MaterialCode;
        stockPlate.Thickness = existingStockPlate.Thickness;
        stockPlate.ProfileId = existingStockPlate.ProfileId;
        stockPlate.MaterialId = existingStockPlate.MaterialId;
        stockPlate.Commande = existingStockPlate.Commande;
      }

      return stockPlate;
    }

    #endregion Methods
  }
}
