/*
 * Sorts the items of two parameter lists into those held by only one list (differences) and those
 * held by both (equalities). The comparer keeps the two lists it is given and works on them
 * directly. Compare with insertDummies appends dummy copies to them, and Sort reorders them.
 * Differences and Equalities stay null until Compare has run.
 */
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Forms.Plm.Palletizing.Interface
{
    public class GenericPalletizingConfigurationComparer
    {
        private GenericConfigParamsList configParamsList1;
        private GenericConfigParamsList configParamsList2;
        /// <summary>
        /// Set by Compare, each as a new list built with ToList, so a later Sort of the source
        /// lists leaves them unchanged.
        /// </summary>
        private List<GenericConfigParams> differences;
        private List<GenericConfigParams> equalities;

        public List<GenericConfigParams> Differences
        {
            get { return differences; }
        }

        public List<GenericConfigParams> Equalities
        {
            get { return equalities; }
        }

        public GenericConfigParamsList ConfigParamsList1
        {
            get { return configParamsList1; }
        }

        public GenericConfigParamsList ConfigParamsList2
        {
            get { return configParamsList2; }
        }

        public GenericPalletizingConfigurationComparer(GenericConfigParamsList configParamsList1,
            GenericConfigParamsList configParamsList2)
        {
            this.configParamsList1 = configParamsList1;
            this.configParamsList2 = configParamsList2;
        }

        public void Compare(bool insertDummies = false)
        {
            // Except and Intersect match items by the Equals and GetHashCode of
            // GenericConfigParams. They return each distinct item only once, so duplicates within
            // a list collapse.
            // a1 and b1 are taken before the padding below, so the differences stay the items that
            // only one side holds (the padding makes the two lists alike).
            var a1 = configParamsList1.Except(configParamsList2).ToList();
            var b1 = configParamsList2.Except(configParamsList1).ToList();

            if (insertDummies)
            {
                // Each item found only in list 1 gets a Dummy-state copy appended to list 2, and
                // each item found only in list 2 gets one appended to list 1.
                foreach (var unit in a1)
                {
                    configParamsList2.Add(DummyUnitConfigParams(unit));
                }

                foreach (var unit in b1)
                {
                    configParamsList1.Add(DummyUnitConfigParams(unit));
                }
            }

            // With insertDummies this runs on the padded lists. The Intersect results follow the
            // order of configParamsList2, the first sequence.
            equalities = configParamsList2.Intersect(configParamsList1).ToList();
            // Items only in list 1 come first, then items only in list 2.
            differences = a1.Concat(b1).ToList();
        }

        /// <summary>
        /// Sorts both stored lists in place, using the ordering that GenericConfigParamsList.Sort
        /// applies.
        /// </summary>
        public void Sort()
        {
            configParamsList1.Sort();
            configParamsList2.Sort();
        }

        #region Utils
        /// <summary>
        /// Checks PalletConfigParams and then SlotConfigParams and copies the fields of the type
        /// that matches. Any other item becomes a plain GenericConfigParams built from p's
        /// ItemType, keeping only IdExterne and Name, and State is always Dummy.
        /// </summary>
        private GenericConfigParams DummyUnitConfigParams(GenericConfigParams p)
        {
            if(p is PalletConfigParams)
            {
                var typedParams = (PalletConfigParams) p;
                return new PalletConfigParams()
                {
                    IdExterne = typedParams.IdExterne, Name = typedParams.Name, State = ItemState.Dummy,
                    Width = typedParams.Width, Length = typedParams.Length, Height = typedParams.Height,
                    MaxHeight = typedParams.MaxHeight, MaxLoad = typedParams.MaxLoad
                };
            }
            
            if(p is SlotConfigParams)
            {
                var typedParams = (SlotConfigParams) p;

                return new SlotConfigParams()
                {
                    IdExterne = typedParams.IdExterne, Name = typedParams.Name, State = ItemState.Dummy,
                    PalletName = typedParams.PalletName, DepositAreaName = typedParams.DepositAreaName,
                    WareHouse = typedParams.WareHouse
                };
            }
            
            return new GenericConfigParams(p.ItemType)
            {
                IdExterne = p.IdExterne, Name = p.Name, State = ItemState.Dummy
            };
        }
        #endregion
    }
}
