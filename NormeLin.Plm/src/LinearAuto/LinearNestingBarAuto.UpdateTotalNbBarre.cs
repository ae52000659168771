/*
 * Keeps running totals for a bar in a chain of bars linked through Parent, where each bar's totals
 * are its parent's totals plus its own amounts. UpdateTotalNbBarre rebuilds the bar and packet
 * totals from the parent. UpdateInfoBarDeleteQty subtracts the amounts for a lower quantity.
 * IncreaseQuantity raises the bar quantity while every part still has stock. The other methods
 * walk the same chain: they sum the used part length, turn the chain into a solution collection,
 * or copy a bar alone or together with all of its ancestors.
 */
namespace NormeLin.Plm.LinearAuto
{
   public partial class LinearNestingBarAuto
   {
      public void UpdateTotalNbBarre()
      {
         int packetSize = 0;

         if (this._indexList != null && this._indexList.Count > 0)
         {
            // The last entry of _indexList is taken as the packet size. If _indexList is null or empty, the size
            // stays 0 and no packet count is computed.
            packetSize = this._indexList[this._indexList.Count - 1];
         }

         // At the root the totals are this bar's own. With _flag2 set, the packet count is BAR_QTY
         // divided by the packet size and rounded up; otherwise it is BAR_QTY itself. When
         // packetSize is 0, _totalPacket keeps its earlier value.
         if (this._parent == null)
         {
            if (packetSize > 0)
            {
               if (this._flag2)
               {
                  this._totalPacket = (int)System.Math.Ceiling(ValvoNia.Base.Extensions.ObjectExtensions.ToDouble((object)this.BAR_QTY, (double)0) / packetSize);
               }
               else
               {
                  this._totalPacket = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((object)this.BAR_QTY, 0);
               }
            }

            this._totalNbBarre = this.BAR_QTY;
         }
         else
         {
            // Below the root each total is the parent's total plus this bar's share, so the parent
            // must be updated first. For example, a parent TotalPacket of 4, BAR_QTY 7, a packet
            // size of 3 and _flag2 set give 4 + Ceiling(7/3) = 7.
            this._totalNbBarre = this._parent.TotalNbBarre + this.BAR_QTY;

            if (packetSize > 0)
            {
               if (this._flag2)
               {
                  this._totalPacket = this._parent.TotalPacket + (int)System.Math.Ceiling(ValvoNia.Base.Extensions.ObjectExtensions.ToDouble((object)this.BAR_QTY, (double)0) / packetSize);
               }
               else
               {
                  this._totalPacket = this._parent.TotalPacket + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((object)this.BAR_QTY, 0);
               }
            }
            else
            {
               this._totalPacket = this._parent.TotalPacket;
            }
         }
      }

      public void UpdateInfoBarDeleteQty(int newQty, int origQty)
      {
         // The quantity may only go down; a larger newQty throws before any total changes.
         if (newQty > origQty)
         {
            throw new System.InvalidOperationException(global::lm.iwe(676948));
         }

         // Each total drops by the per-bar value times the removed count. For example, going from
         // 5 to 3 with a scrap of 120 lowers _totalScrap by 240.
         this._totalNbBarre = this._totalNbBarre - (origQty - newQty);
         this._totalScrap = this._totalScrap - this.Scrap * (origQty - newQty);
         this._totalBarLength = this._totalBarLength - this.BarLength * (origQty - newQty);
         this._totalRiblon = this._totalRiblon - this.Riblon * (origQty - newQty);

         if (this._flag2)
         {
            // Starts at 1, so when _indexList is null or empty each bar counts as its own packet.
            int packetSize = 1;

            if (this._indexList != null && this._indexList.Count > 0)
            {
               packetSize = this._indexList[this._indexList.Count - 1];
            }

            // Packets are removed as the difference of rounded-up counts. With a size of 3, going
            // from 7 to 5 bars keeps Ceiling(7/3) = Ceiling(5/3) = 2 packets, so _totalPacket is unchanged.
            int origPackets = (int)System.Math.Ceiling(ValvoNia.Base.Extensions.ObjectExtensions.ToDouble((object)origQty, (double)0) / packetSize);
            int newPackets = (int)System.Math.Ceiling(ValvoNia.Base.Extensions.ObjectExtensions.ToDouble((object)newQty, (double)0) / packetSize);
            this._totalPacket = this._totalPacket - (origPackets - newPackets);
            return;
         }

         // Without packets, _totalPacket tracks the bar count itself, but only while it is positive.
         if (this._totalPacket > 0)
         {
            this._totalPacket = this._totalPacket - (origQty - newQty);
         }
      }

      public double GetLengthUsedPart()
      {
         double result = 0d;

         // Walks from this bar up through every ancestor. For each item it adds the item quantity
         // times the piece length times the BAR_QTY of the bar that holds it. For example, 2
         // pieces of 500 on a bar with BAR_QTY 3 add 3000.
         for (var bar = this; bar != null; bar = bar.Parent)
         {
            foreach (LinearNestingItemAuto item in bar.Items)
            {
               result += item.Quantity * ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(item.PartAuto.NestdetRow.PCE_LEN, (double)0) * ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((object)bar.BAR_QTY, 0);
            }
         }

         return result;
      }

      public bool HavePartGuid(System.Data.DataTable dtFabdetGuid)
      {
         // Returns false without looking at any item when GestionGuid is off or the table is null
         // or has no rows.
         if (!ValvoNia.Base.Param.GestionGuid || dtFabdetGuid == null || dtFabdetGuid.Rows.Count == 0)
         {
            return false;
         }

         var result = false;

         foreach (LinearNestingItemAuto item in this._items)
         {
            // Cut items are skipped. Each other item is looked up by its PCE_ID in a row filter on
            // the table, and the first match ends the search.
            if (!(item is CutLinearNestingItemAuto))
            {
               object pceId = item.PartAuto.NestdetRow.PCE_ID;
               string pceIdText = pceId == null ? null : pceId.ToString();

               if (dtFabdetGuid.Select(global::lm.iwe(677874) + pceIdText).Length != 0)
               {
                  result = true;
                  break;
               }
            }
         }

         return result;
      }

      public bool AlreadyExistInArbo(ValvoNia.Base.Enums.PriorityNesting barPriority)
      {
         var result = false;
         var arbo = this.Arbo;

         // Starts at index 1, so the first entry of Arbo is never compared with this bar.
         for (int i = 1; i < arbo.Count; i++)
         {
            result = this.SameBar(arbo[i]);

            if (result)
            {
               break;
            }
         }

         return result;
      }

      public LinearNestingBarAutoCollection CreateSolution(int nbPartRemaining)
      {
         var bar = this;
         var solution = new LinearNestingBarAutoCollection();
         // The collection's totals come from this bar alone, because its running totals already
         // include every ancestor.
         solution.NbBarre = this.TotalNbBarre;
         solution.LongueurBarre = this.TotalBarLength;
         solution.Scrap = this.TotalScrap;
         solution.Riblon = this.TotalRiblon;
         solution.Level = this.Level;
         solution.NbPacket = this.TotalPacket;
         solution.MaxScrapLength = this.MaxScrapLength;
         this.InSolution = true;
         solution.NbPartNotProcessed = nbPartRemaining;
         solution.NbBarScrap = this.NbBarScrap;

         // Bars are added from this bar up to the root, so the root is added last, after the loop.
         while (bar.Parent != null)
         {
            bar.InSolution = true;
            solution.Add(bar);
            bar = bar.Parent;
         }

         solution.Add(bar);
         return solution;
      }

      public LinearNestingBarAuto DupliqueBar()
      {
         var copy = new LinearNestingBarAuto(this._profileAuto, this.Parent, this.NestDorrevikAuto, this._wsAuto, this._wsAutoSec);

         copy.Completed = this._completed;
         copy._barQty = this._barQty;
         copy.LevelCollection = this._levelCollection;
         copy.LevelPartAuto = this._levelPartAuto;
         copy.IsOKPacket = this._flag2;
         copy.NbBarAvailablePacket = this._indexList;
         // The copy takes this bar's running totals; items are copied from the copy's current item
         // count, so none is duplicated.
         copy.CopyParentTotals(this);
         int index = copy.Items.Count;

         while (index < this.Items.Count)
         {
            var item = new LinearNestingItemAuto(copy, this.Items[index]);

            item.PartAuto = this.Items[index].PartAuto;
            item.Flange = this.Items[index].Flange;
            copy.Items.Add(item);
            index++;
         }

         return copy;
      }

      public LinearNestingBarAuto DupliqueBarAndParent()
      {
         // Inserting each ancestor at the front gives root-first order, so each copy can be linked
         // to the copy of its own parent made in the step before.
         var parents = new System.Collections.Generic.List<LinearNestingBarAuto>();
         var parent = this._parent;

         while (parent != null)
         {
            parents.Insert(0, parent);
            parent = parent.Parent;
         }

         LinearNestingBarAuto current = null;

         for (int index = 0; index < parents.Count; index++)
         {
            var parentCopy = parents[index].DupliqueBar();

            parentCopy.Parent = current;
            current = parentCopy;
         }

         // The result hangs on a new chain of copies; this code does not change the Parent links
         // of the original bars.
         var result = this.DupliqueBar();
         result.Parent = current;

         return result;
      }

      public void IncreaseQuantity()
      {
         // Each pass of the loop reserves one more bar's worth of parts for every item.
         if (this.NestDorrevikAuto.NotCompleted && this.BAR_QTY < this.maxQty)
         {
            bool canIncrease = true;

            while (canIncrease)
            {
               for (int i = 0; i < this.Items.Count; i++)
               {
                  this.Items[i].PartAuto.QtyUse += this.Items[i].Quantity;
                  canIncrease = this.Items[i].PartAuto.RemainingQty >= 0;

                  // When a part's remaining quantity goes negative, the reservations made in this
                  // pass for items 0 through i are undone, and canIncrease stays false, which ends
                  // the loop.
                  if (!canIncrease)
                  {
                     for (int j = i; j >= 0; j--)
                     {
                        this.Items[j].PartAuto.QtyUse -= this.Items[j].Quantity;
                     }

                     break;
                  }
               }

               if (canIncrease)
               {
                  ++this._barQty;
                  ++this._nestDorrevikAuto.QtyUse;
                  // After a full pass, the bar quantity and the nest's used count each grow by
                  // one. Another pass runs only while the nest is not completed and BAR_QTY is
                  // still below maxQty.
                  canIncrease = this._nestDorrevikAuto.NotCompleted && this.BAR_QTY < this.maxQty;
               }
            }
         }
      }
   }
}
