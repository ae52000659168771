/*
 * Holds a pair of strings, ComNam and Nam, set through the constructor or the properties, and
 * compares two instances by value through IEquatable.
 */
using System;

namespace Jalvavel.Forms.Plm.Import
{
    internal class NodeIgnore : IEquatable<NodeIgnore>
    {
        string _comNam;
        string _nam;

        public string ComNam
        {
            get => _comNam;
            set
            {
                _comNam = value;
            }
        }

        public string Nam
        {
            get => _nam;
            set
            {
                _nam = value;
            }
        }

        public NodeIgnore() { }

        public NodeIgnore(string comNam, string nam)
        {
            this._comNam = comNam;
            this._nam = nam;

        }

        /// <summary>
        /// Equal only when both Nam and ComNam match by ordinal, case-sensitive string equality; a
        /// null field equals only another null.
        /// </summary>
        public bool Equals(NodeIgnore other)
        {
            if (this._nam == other.Nam && this._comNam == other.ComNam)
                return true;
            else
                return false;
        }


    }
}
