/*
 * Picks one of two values by a condition and returns it as an object.
 */
using System;

namespace ValvoNia.Base.Tools
{
    public static class AssignmentFunctions
    {
        /// <summary>
        /// Value-type arguments come back boxed, so callers must cast.
        /// </summary>
        public static object SetValeur(object trueValue, object falseValue, Boolean condition)
        {

            if (condition)
            {
                return trueValue;
            }

            else
            {
                return falseValue;
            }


        }
        
    }
}
