/*
 * Holds five plain values, four integers and one string, as a serializable record with simple
 * get/set properties and two constructors. It performs no validation or computation.
 */
namespace Jalvavel.Solrozo.Base.Model {
    using Helpers;

    using System;
    using System.Diagnostics;
    using Jalvavel.Solrozo.Base.Ini;

    /// <summary>
    /// The Serializable attribute lets .NET serialization handle instances.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("NesBon={this.NesBon}, NedId={this.NedId}, NedGuid={this.NedGuid}, NewQty={this.NewQty}")]
    public class NestdetUpdateInfo {
        private int _nesBon;
        private int _nedId;
        private string _nedGuid;
        private int _newQty;
        private int _mefId;

        public int NesBon
        {
            get
            {
                return _nesBon;
            }
            set
            {
                _nesBon = value;
            }
        }

        public int NedId
        {
            get
            {
                return _nedId;
            }
            set
            {
                _nedId = value;
            }
        }

        public string NedGuid
        {
            get
            {
                return _nedGuid;
            }
            set
            {
                _nedGuid = value;
            }
        }

        public int NewQty
        {
            get
            {
                return _newQty;
            }
            set
            {
                _newQty = value;
            }
        }

        public int MefId
        {
            get
            {
                return _mefId;
            }
            set
            {
                _mefId = value;
            }
        }



        /// <summary>
        /// Leaves every field at its default, which is 0 for the integers and null for NedGuid.
        /// </summary>
        public NestdetUpdateInfo() { }

        /// <summary>
        /// Parameter order differs from property order because mefId comes before newQty, and
        /// newQty defaults to 0. For example, new NestdetUpdateInfo(5, 7, g, 3) sets MefId to 3 and
        /// NewQty to 0.
        /// </summary>
        public NestdetUpdateInfo(int nesBon, int nedId, string nedGuid, int mefId, int newQty = 0) {
            this.NesBon = nesBon;
            this.NedId = nedId;
            this.NedGuid = nedGuid;
            this.MefId = mefId;
            this.NewQty = newQty;
        }

    }


}
