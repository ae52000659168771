/*
 * Exception that can carry the missing thickness; its Message is always the same translated text
 * and does not include Thickness.
 */
using ValvoNia.Base;
using System;

namespace NormeLin.Plm.PlateOffcutDir
{
    public class ProfileNotExistingException : Exception
    {
        /// <summary>
        /// Left at 0 when the parameterless constructor is used.
        /// </summary>
        public readonly double Thickness;

        public override string Message
        {
            get { return Traduction.TradWord("Profile_Thickness_Is_Not_Existing"); }
        }

        public ProfileNotExistingException() : base()
        {
        }

        public ProfileNotExistingException(double thickness) : base()
        {
            this.Thickness = thickness;
        }
    }
}
