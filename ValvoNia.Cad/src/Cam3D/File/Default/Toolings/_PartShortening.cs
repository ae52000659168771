/*
 * Describes a shortening tooling that adds only an amount to the _PartTooling base and serializes
 * it as an Amount element, starting at zero.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    using System;

    #region Class

    [Serializable]
    public class _PartShortening : _PartTooling
    {
        #region private

        private double amount;

        #endregion private

        #region public properties

        /// <summary>
        /// A shortening read from XML without an Amount element keeps zero.
        /// </summary>
        [XmlElement("Amount")]
        public double Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        #endregion public properties

        #region constructors

        /// <summary>
        ///		Default constructor
        /// </summary>
        public _PartShortening()
        {
            amount = 0.0;
        }

        #endregion constructors
    }

    #endregion Class

}
