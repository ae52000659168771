/*
 * Holds four integer counters, serialized as the Nesting, SinglePart, Operation and Bundle
 * elements, which stay at -1 until they are set. The constructor calls Reset, so a new instance
 * reports that nothing is exported. SomeDataAreExported becomes true once any counter rises above
 * zero.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Psr
{
    [Serializable()]
    public class LastId
    {
        #region Private Fields

        private int _nesting;
        private int _singlePart;
        private int _operation;
        private int _bundle;

        #endregion Private Fields

        #region Public Properties

        /// <value>
        /// NestingId
        /// </value>
        [XmlElement(ElementName = "Nesting")]
        public int Nesting
        {
            get { return _nesting; }
            set { _nesting = value; }
        }

        [XmlElement(ElementName = "SinglePart")]
        public int SinglePart
        {
            get { return _singlePart; }
            set { _singlePart = value; }
        }

        [XmlElement(ElementName = "Operation")]
        public int Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        [XmlElement(ElementName = "Bundle")]
        public int Bundle
        {
            get { return _bundle; }
            set { _bundle = value; }
        }

        #endregion Public Properties

        #region Constructors

        public LastId()
        {
            Reset();
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Zero counts as not exported, just like the -1 reset value. For example, Nesting 0 with
        /// the rest at -1 returns false, while Bundle 1 returns true.
        /// </summary>
        public bool SomeDataAreExported()
        {
            if (Nesting > 0) return true;
            if (SinglePart > 0) return true;
            if (Operation > 0) return true;
            if (Bundle > 0) return true;
            return false;
        }

        /// <summary>
        /// Uses -1 rather than 0 as the unset mark. The four assignments are independent, so their
        /// order does not matter.
        /// </summary>
        public void Reset()
        {
            Nesting = -1;
            SinglePart = -1;
            Bundle = -1;
            Operation = -1;
        }

        #endregion Public Methods
    }
}
