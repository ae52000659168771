/*
 * Builds one bundle of parts for a workstation bundle, deciding whether each further nest item
 * fits and recording it when it does. CanAddNestitem checks a candidate against the state gathered
 * so far, and AddQtyItem then places it plus as many extra copies as the free width allows. The
 * first item added fixes the bundle's treatment, painting, profile category and unloading zone.
 * Every item added widens the stored height, width and length ranges and lowers the residual
 * width. Those ranges and the residual width are what later candidates are tested against.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using System.Collections.Generic;
using Core = ValvoNia;

namespace NormeLin.Plm.LinearNesting
{
    public class PartBundle
    {
        public List<ItemBundle> Items => this.items;
        public int NesId => this.nesId;
        public int UnloadingZone => this.bundleUnloadingZone;
        public WsBundle WsBundle => this.wsBundle;
        /// <summary>
        /// Smallest width that must stay free in the bundle; both the candidate check and the copy
        /// loop in AddQtyItem compare the remaining width with it.
        /// </summary>
        private const double MinResidualWidth = 5;
        /// <summary>
        /// A value of -1 marks treatment, painting and unloading zone as not yet fixed; AddQtyItem
        /// sets them from the first item.
        /// </summary>
        private int treatmentId = -1;
        private int paintingId = -1;
        private int bundleUnloadingZone = -1;
        public PartBundle(WsBundle wsBundle, int nesId)
        {
            this.wsBundle = wsBundle;
            this.items = new List<ItemBundle>();
            // Ten width units are held back from the workstation bundle width before any item is
            // placed.
            this.residualWidth = wsBundle.Width - 10;
            this.nesId = nesId;
        }

        public PartBundle()
        {
        }

        /// <summary>
        /// An empty bundle accepts any item without checks. Otherwise each failing rule sets the
        /// result to false, so the item is accepted only when every rule passes. The item argument
        /// itself is not read.
        /// </summary>
        public bool CanAddNestitem(NestItem.NestItem_Row item, Neststk.Neststk_Row neststkRow, Nestdet.Nestdet_Row nestdetRow, Core.Cad.Cam3D.BaseData.Profile prf, int unloadingZone)
        {
            bool a = true;
            if (this.items.Count > 0)
            {
                // Rejects the item when its width would leave less than MinResidualWidth free.
                if (this.residualWidth - prf.GetBundleWidth() < MinResidualWidth)
                {
                    a = false;
                }
                if (prf.GetProfileCategory() != this.profileCategory)
                    a = false;
                if (this.wsBundle.Treatment && this.treatmentId >= 0 && this.treatmentId != neststkRow.TRT_ID.ToInt32())
                {
                    a = false;
                }
                if (this.wsBundle.Painting && this.paintingId >= 0 && nestdetRow != null && this.paintingId != nestdetRow.PNT_ID.ToInt32())
                {
                    a = false;
                }
                // The spread between the lowest and highest item after adding must not exceed
                // wsBundle.Heigth. For example, with min 50, max 80 and a tolerance of 40, a new
                // height of 30 gives 80-30=50 > 40, so it is rejected. A height inside the current
                // range always passes.
                if (this.minHeight > 0)
                {
                    if (prf.GetBundleHeight() < this.minHeight)
                    {
                        if (this.maxHeight - prf.GetBundleHeight() > this.wsBundle.Heigth)
                            a = false;
                    }
                    else if (prf.GetBundleHeight() > this.maxHeight)
                    {
                        if (prf.GetBundleHeight() - this.minHeight > this.wsBundle.Heigth)
                            a = false;
                    }
                }
                // Applies the same spread rule to width, but only when Gap_Width is positive.
                if (this.wsBundle.Gap_Width > 0 && this.minWidth > 0)
                {
                    if (prf.GetBundleWidth() < this.minWidth)
                    {
                        if (this.maxWidth - prf.GetBundleWidth() > this.wsBundle.Gap_Width)
                            a = false;
                    }
                    else if (prf.GetBundleWidth() > this.maxWidth)
                    {
                        if (prf.GetBundleWidth() - this.minWidth > this.wsBundle.Gap_Width)
                            a = false;
                    }
                }
                if (this.minLength > 0 &&
                    (nestdetRow.PCE_LEN.ToDouble() < this.minLength &&
                    this.maxLength - nestdetRow.PCE_LEN.ToDouble() > this.wsBundle.Gap_Length || nestdetRow.PCE_LEN.ToDouble() - this.minLength > this.wsBundle.Gap_Length))
                    a = false;
                // When the bundle's zone is 0 or -1, any unloading zone is accepted.
                if (this.bundleUnloadingZone > 0 && unloadingZone != this.bundleUnloadingZone)
                    a = false;
            }
            return a;
        }



        /// <summary>
        /// Adds one ItemBundle for the row, then packs further copies into it while width and
        /// remainingQty allow. It returns the copy count so the caller can lower its own quantity.
        /// remainingQty is passed by value, so the decrements here are not seen by the caller.
        /// </summary>
        public int AddQtyItem(NestItem.NestItem_Row item, Neststk.Neststk_Row neststkRow, Nestdet.Nestdet_Row nestdetRow, Core.Cad.Cam3D.BaseData.Profile prf, int remainingQty, int unloadingZone)
        {
            ItemBundle ib = new ItemBundle(item);
            // Only the first item sets the treatment, painting, category and zone that
            // CanAddNestitem later compares against.
            if (this.items.Count == 0)
            {
                if (this.wsBundle.Treatment && this.treatmentId <= 0)
                    this.treatmentId = neststkRow.TRT_ID.ToInt32();

                if (this.wsBundle.Painting && this.paintingId <= 0)
                    this.paintingId = nestdetRow.PNT_ID.ToInt32();

                this.profileCategory = prf.GetProfileCategory();

                this.bundleUnloadingZone = unloadingZone;
            }

            this.items.Add(ib);
            remainingQty -= 1;
            this.residualWidth -= prf.GetBundleWidth();

            // Calcola altezze e larghezze
            double profHeight = prf.GetBundleHeight();

            // Zero stands for "no item yet", so the first item sets both the min and the max of
            // each range.
            if (this.minHeight == 0 || profHeight < this.minHeight)
            {
                this.minHeight = profHeight;
            }

            if (this.maxHeight == 0 || profHeight > this.maxHeight)
            {
                this.maxHeight = profHeight;
            }

            double profWidth = prf.GetBundleWidth();

            if (this.minWidth == 0 || profWidth < this.minWidth)
            {
                this.minWidth = profWidth;
            }

            if (this.maxWidth == 0 || profWidth > this.maxWidth)
            {
                this.maxWidth = profWidth;
            }

            if (this.minLength == 0 || nestdetRow.PCE_LEN.ToDouble() < this.minLength)
            {
                this.minLength = nestdetRow.PCE_LEN.ToDouble();
            }

            if (this.maxLength == 0 || nestdetRow.PCE_LEN.ToDouble() > this.maxLength)
            {
                this.maxLength = nestdetRow.PCE_LEN.ToDouble();
            }

            // The first piece already reduced residualWidth; the extra copies added here do too.
            while (remainingQty > 0 && this.residualWidth - prf.GetBundleWidth() > MinResidualWidth)
            {
                ib.Qty++;
                remainingQty -= 1;
                this.residualWidth -= prf.GetBundleWidth();
            }

            // Example: a width of 200 gives a residual of 190. A 40-wide profile with remainingQty
            // 10 leaves 150 after the first copy, then 110, 70 and 30. Since 30-40 is not above 5,
            // the loop stops and 4 is returned.
            return ib.Qty;
        }

        private WsBundle wsBundle;

        private List<ItemBundle> items;
        /// <summary>
        /// Altezza dell'elemento più basso
        /// </summary>
        private double minHeight = 0;
        /// <summary>
        /// Altezza dell'elemento più alto
        /// </summary>
        private double maxHeight = 0;
        /// <summary>
        /// Lunghezza dell'elemento più corto
        /// </summary>
        private double minLength = 0;
        /// <summary>
        /// Lunghezza dell'elemento più lungo
        /// </summary>
        private double maxLength = 0;
        /// <summary>
        /// Larghezza dell'elemento più stretto
        /// </summary>
        private double minWidth = 0;
        /// <summary>
        /// Larghezza dell'elemento più largo
        /// </summary>
        private double maxWidth = 0;
        /// <summary>
        /// Larghezza residua per nuovi inserimenti
        /// </summary>
        private double residualWidth;
        /// <summary>
        /// Category of the first item; every later item must match it.
        /// </summary>
        private Profile_Category profileCategory;
        private int nesId;
    }
}
