/*
 * Base wrapper exposing the Identifier of a Tekla Object held in obj. Each read builds a fresh
 * TIdentifier, a null obj reads as null, and writes to a null obj are dropped.
 */
using System;
using TS = Tekla.Structures;
using TSM = Tekla.Structures.Model;

namespace QuavoRio.V2020.Model
{
    [System.Serializable]
    public abstract class TObject : Api.Model.TObject 
    {
        public override Api.IIdentifier Identifier
        {
            get
            {
                if (obj is null) { return null; }

                return new TIdentifier((obj as TSM.Object).Identifier);
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Object).Identifier = (TS.Identifier)value.Obj;
                }
            }
        }
        public TObject() { }
        public TObject(object obj):base(obj)
        {
        }
    }
}
