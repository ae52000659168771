/*
 * Serializable pair of a double Length and an int ToolCode with plain accessors; nothing
 * constrains either value, so zero, negative and default values pass through unchanged.
 */
using System;

namespace Jalvavel.Interfaces.Plm.Geka.Export
{
    #region Unloading

    [Serializable]
    public class Unloading
    {
        #region Member variables

        private double _length;

        private int _toolCode;

        #endregion

        #region Propreties

        public double Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public int ToolCode
        {
            get { return _toolCode; }
            set { _toolCode = value; }
        }


        #endregion
    }
    #endregion
}
