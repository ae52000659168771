/*
 * Holds a weld's length and three flags (all-around, shop weld, AISC symbol) and converts them to
 * and from one comma-separated line tagged with the ATTRIBUTE prefix. Printf writes the prefix,
 * the length, the first two flags as 0 or 1 and the AISC flag as bool text, and Scanf reads the
 * same order back. Equals and GetHashCode use the four values but not the prefix.
 */
using ValvoNia.Base.Tools;
using System;
using Newtonsoft.Json;
namespace ValvoNia.Cad.Cam.Blocs.Welding
{
    public class CamWeldAttribute
    {
        #region Constructeurs
        /// <summary>
        /// A new attribute is a zero-length shop weld, not all around, using the AISC symbol.
        /// Printf on it gives the prefix number followed by ",0,0,1,True".
        /// </summary>
        public CamWeldAttribute()
        {
            Prefixe = CamWeldType.ATTRIBUTE;
            length = 0;
            aroundWeld = false;
            shopWeld = true;
            useAiscSymbol = true;
        }
        #endregion

        #region Variables 
        private CamWeldType prefixe;
        private double length;
        private Boolean aroundWeld, shopWeld, useAiscSymbol;
        #endregion

        #region Accesseurs
        public CamWeldType Prefixe
        {
            get { return prefixe; }

            set { prefixe = value; }
        }

        public double Length
        {
            get { return length; }

            set { length = value; }
        }

        public bool AroundWeld
        {
            get { return aroundWeld; }

            set { aroundWeld = value; }
        }

        public bool ShopWeld
        {
            get { return shopWeld; }

            set { shopWeld = value; }
        }

        public bool UseAiscSymbol
        {
            get { return useAiscSymbol; }

            set { useAiscSymbol = value; }
        }
        #endregion

        /// <summary>
        /// Expects the prefix followed by four fields: length, around, shop and AISC. Field 0 is
        /// skipped because CamWeld has already routed the line by it. Each flag reads a nonzero int
        /// as true, so "1,0,1" gives around = true, shop = false, AISC = true; the AISC flag also
        /// reads the bool text Printf writes.
        /// </summary>
        public void Scanf(string buffer)
        {
            string[] result = null;
            char[] split = { ',' };

            // With a limit of five pieces, any text after the fourth comma stays inside result[4]
            // instead of forming new fields.
            result = buffer.Split(split, 5);

            if (result[1] != null)
            {
                length = ConversionFunctions.StringToDouble(result[1]);
            }

            if (result[2] != null)
            {
                aroundWeld = (ConversionFunctions.StringToInt(result[2]) != 0);
            }

            if (result[3] != null)
            {
                shopWeld = (ConversionFunctions.StringToInt(result[3]) != 0);
            }

            if (result[4] != null)
            {
                bool aisc;
                useAiscSymbol = Boolean.TryParse(result[4].Trim(), out aisc) ? aisc : (ConversionFunctions.StringToInt(result[4]) != 0);
            }
        }

        public void Printf(ref string buffer)
        {
            // Length is written with the invariant culture, so its decimal mark is a dot and never
            // a comma that would split the field. Convert.ToInt32 turns each of the first two
            // flags into 1 or 0.
            buffer = String.Concat(new string[] 
            {
                Convert.ToInt32(prefixe).ToString(), ",", 
                length.ToString(System.Globalization.CultureInfo.InvariantCulture), ",", 
                Convert.ToInt32(aroundWeld).ToString(), ",", 
                Convert.ToInt32(shopWeld).ToString(),",",
                useAiscSymbol.ToString()
            });
        }

        public override string ToString()
        {
            string sResult = null;

            //Calcul de la phrase de commande
            Printf(ref sResult);

            return sResult;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            CamWeldAttribute bWeldAttribute = obj as CamWeldAttribute;
            if (bWeldAttribute == null)
            {
                return false;
            }

            // Prefixe is left out, so two attributes with the same values but different prefixes
            // compare equal.
            if (length == bWeldAttribute.Length)
            {
                if (aroundWeld == bWeldAttribute.AroundWeld)
                {
                    if (shopWeld == bWeldAttribute.shopWeld)
                    {
                        if (useAiscSymbol == bWeldAttribute.UseAiscSymbol)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Each step multiplies the running hash by 397 before xoring in the next field, so a
            // field's position affects the result. It hashes exactly the four fields that Equals
            // compares, so equal attributes hash alike.
            int hash = length.GetHashCode();
            hash = (hash * 397) ^ aroundWeld.GetHashCode();
            hash = (hash * 397) ^ shopWeld.GetHashCode();
            hash = (hash * 397) ^ useAiscSymbol.GetHashCode();
            return hash;
        }
    }


}
