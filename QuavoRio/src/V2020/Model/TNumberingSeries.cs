/*
 * Wraps a Tekla NumberingSeries, a prefix and start number pair, in the inherited obj field. With
 * obj null, reads give an empty Prefix and a StartNumber of 0, and writes are ignored. The
 * parameterless and (Prefix, Number) constructors create a new Tekla series, while the object
 * constructor wraps one passed in.
 */
using QuavoRio.Api.Model;
using System;
using TS = Tekla.Structures;
using TSM = Tekla.Structures.Model;

namespace QuavoRio.V2020.Model
{
    [System.Serializable]
    public class TNumberingSeries : Api.Model.TNumberingSeries
    {
        public override string Prefix
        {
            get
            {
                if (obj is null) { return string.Empty; }
                return (obj as TSM.NumberingSeries).Prefix;
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.NumberingSeries).Prefix = value;
                }
            }
        }
        public override int StartNumber
        {
            get
            {
                if (obj is null) { return 0; }
                return (obj as TSM.NumberingSeries).StartNumber;
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.NumberingSeries).StartNumber = value;
                }
            }
        }
        public TNumberingSeries()
        {
            obj = new TSM.NumberingSeries();
        }
        public TNumberingSeries(string Prefix, int Number)
        {
            obj = new TSM.NumberingSeries(Prefix, Number);
        }
        public TNumberingSeries(object obj) : base(obj)
        {

        }
    }
}
