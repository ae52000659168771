using System;

namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// Classe mathématiques
    /// </summary>
    public static class Math
    {
        /// <summary>The precision 1e-6 for Round(value, precision).</summary>
        public const double Eps6 = 0.000001;

        #region PGCD
        
        /// <summary>
        /// Calcul le PGCD entre 2 nombres
        /// </summary>
        /// <param name="n1">Valeur n°1</param>
        /// <param name="n2">Valeur n°2</param>
        /// <returns>PGCD</returns>
        public static int PGCD(int n1, int n2)
        {
            //Variables
            int r;

            //Tester les valeurs
            if(n1 == 0 || n2 == 0)
            {
                // A zero operand gives 0 instead of the other value.
                return 0;
            }

            //Organiser
            if(n1 < n2)
            {
                // Swap so that n1 holds the larger value before the remainder loop.
                r = n1;
                n1 = n2;
                n2 = r;
            }

            //Calculer
            while(true)
            {
                // Euclid's remainder step, for example 48 and 18 give 12, then 6, then 0, so the
                // result is 6.
                r = n1 % n2;
                if(r == 0)
                {
                    return n2;
                }

                n1 = n2;
                n2 = r;
            }
        }

        /// <summary>
        /// Calcul le PGCD entre plusieurs nombres
        /// </summary>
        /// <param name="nTab">Tableau de nombres</param>
        /// <returns>PGCD</returns>
        public static int PGCD(params int[] nTab)
        {
            //Variables
            int r,
                i;

            //Tester les valeurs
            if(nTab == null)
            {
                throw new ArgumentNullException();
            }
            if(nTab.Length == 0)
            {
                return 0;
            }
            if(nTab.Length == 1)
            {
                // A single value is returned as is, without a call to the two-value overload.
                return nTab[0];
            }

            //Calculer
            r = nTab[0];
            for(i = 1; i < nTab.Length; i++)
            {
                // Folds pairwise. A zero anywhere turns r into 0, and every later step keeps it 0.
                r = PGCD(r, nTab[i]);
            }
            return r;
        }

        #endregion

        #region Arrondis
        
        /// <summary>
        /// Retourne la valeur arrondi
        /// </summary>
        /// <param name="value">Valeur</param>
        /// <param name="toEven">Arrondi simple si vrai (si faux, la valeur arrondie impaire est ramenée à la valeur paire précédente)</param>
        /// <returns>Valeur arrondi</returns>
        public static double Round(double value, bool toEven = false)
        {
            //Variables
            double r,
                tmp,
                tmp2;

            //Arrondir
            r = System.Math.Round(value, MidpointRounding.AwayFromZero);
            // An odd integer is pulled down to the previous even one. 5 becomes 4, and -3 becomes
            // -4 because floor(-1.5) is -2.
            if(toEven == false)
            {
                r = System.Math.Floor(r);
                tmp = System.Math.Floor(r / 2.0d);
                tmp2 = System.Math.Abs(r - (2.0d * tmp));
                if(tmp2 > 0)
                {
                    r -= 1.0d;
                }
            }
            return r;
        }

        /// <summary>
        /// retourne la valeur arrondie a la valeur la plus proche paire precent.
        /// </summary>
        /// <param name="value">Valeur</param>
        /// <param name="digits">Nombre de decimales</param>
        /// <param name="toEven">Arrondi simple si vrai</param>
        /// <returns>Valeur arrondi</returns>
        public static double Round(double value,int digits,bool toEven=false)
        {
            decimal result;

            // Infinities, NaN and the double extremes are returned unchanged because they lie
            // outside the decimal range and could not be converted below.
            if (value == Double.NegativeInfinity || value == Double.PositiveInfinity || value == Double.MinValue
                || value == Double.MaxValue || Double.IsNaN(value))
            {
                return value;
            }

            // Rounding to 8 decimals first removes binary noise before the decimal conversion, so
            // a stored value a hair below a midpoint still rounds the intended way.
            result = Convert.ToDecimal(System.Math.Round(value, 8, MidpointRounding.AwayFromZero));
            result = System.Math.Round(result, digits, MidpointRounding.AwayFromZero);
            if (toEven == false)
            {
                double tempValue = 1;
                if (digits > 0)
                {
                    tempValue = System.Math.Pow(10, digits);
                }

                // Truncate, not round, to the last kept decimal. Example: 1.37 with 1 digit gives
                // floor(13.7)/10 = 1.3.
                result = System.Math.Floor(Convert.ToDecimal(System.Math.Round(value, 8, MidpointRounding.AwayFromZero)) * Convert.ToDecimal(tempValue)) / Convert.ToDecimal(tempValue);

                // Half of the scaled value, floored, then doubled back: an even last digit gives a
                // difference of 0, an odd one gives one step. For 1.3, tmp = 0.6 and tmp2 = 0.1.
                decimal tmp = System.Math.Floor((result) * Convert.ToDecimal(tempValue) / 2) / Convert.ToDecimal(tempValue);
                decimal tmp2 = System.Math.Abs(result - (2 * tmp));
                // The tolerance is a hundredth of a step, so decimal residue is not mistaken for
                // an odd digit. For 1 digit it is 0.001.
                decimal precision = 1 / (100 * Convert.ToDecimal(tempValue));

                // An odd last digit is moved one step toward zero, so 1.3 becomes 1.2 and -1.3
                // becomes -1.2.
                if (tmp2 > precision)
                {
                    if (result > 0)
                    {
                        result -= Decimal.One / Convert.ToDecimal(tempValue);
                    }
                    else
                    {
                        result += Decimal.One / Convert.ToDecimal(tempValue);
                    }

                    if (digits > 0)
                    {
                        result = Convert.ToDecimal(Round(Convert.ToDouble(result), digits));
                    }
                }
            }
            return Convert.ToDouble(result);
        }

        public static double Round(double value, double precision, bool toEven = false)
        {
            int iDigits;

            if (precision < 1)
            {
                iDigits = 0;

                // Counts decimal shifts until precision reaches 1. For example 0.1 gives 1 digit.
                while (precision < 1)
                {
                    precision *= 10;
                    iDigits += 1;
                }

                return Round(value, iDigits, toEven);
            }
            else
            {
                return Round(value, Convert.ToInt32(System.Math.Floor(precision)), toEven);
            }
        }

        /// <summary>
        /// Retourne la valeur arrondi positif
        /// </summary>
        /// <param name="value">Valeur</param>
        /// <param name="digits">Nombre de decimales</param>
        /// <returns>Valeur arrondi</returns>
        public static double AbsRound(double value, int digits)
        {
            //Arrondir
            double r = System.Math.Round(value, digits, MidpointRounding.AwayFromZero);
            r = System.Math.Abs(r);

            //Retourner résultat
            return r;
        }

        /// <summary>
        /// Indique si la valeur des degrés est identique entre les deux valeurs
        /// </summary>
        /// <param name="firstValue">Valeur n°1</param>
        /// <param name="secondValue">Valeur n°2</param>
        /// <param name="precision">Précision recherchée, par défaut 0.01 (valeur de retour 0.5 gon ou 0.01 deg)</param>
        /// <returns>True si la valeur est "égale",-else-, false</returns>
        public static bool CompareAngleValue(double firstValue, double secondValue, double precision = 0.01)
        {
            //Variables
            double tmp1round,
                tmp2round,
                maxError = 0.0d,
                maxRound = 0.0d;

            //Précision demandé
            switch(precision)
            {
                // The switch matches these exact double constants, so any other precision throws
                // below.
                case 0.01: // 0.5 gon
                    // Values are scaled so the tolerance is a whole unit. With 0.01, the scale is
                    // ×100 and the difference must be under 1, that is under 0.01.
                    maxError = 1.0d;
                    maxRound = 100.0d;
                    break;
                case 0.05: // 2.5 gon
                    // Scaled ×100 with a tolerance of 5, which is 0.05 in the original unit.
                    maxError = 5.0d;
                    maxRound = 100.0d;
                    break;
                case 0.1: // 5 gon
                    // Scaled ×10 with a tolerance of 1, which is 0.1 in the original unit.
                    maxError = 1.0d;
                    maxRound = 10.0d;
                    break;
                default:
                    throw new InvalidOperationException();
            }

            //Arrondis en fonction de la précision
            tmp1round = Round(firstValue * maxRound, 0.01d);
            tmp2round = Round(secondValue * maxRound, 0.01d);

            //Retourner résultat
            return (System.Math.Abs(tmp1round - tmp2round) < maxError);
        }
        
        #endregion
    }
}
