/*
 * Exposes a Tekla.Structures.Model.BaseComponent through IBaseComponent by casting the inherited
 * obj field and forwarding each call. Name and Number read as an empty string and 0 when obj is
 * null, and writes are then ignored. The attribute methods have no such guard and fail on a null
 * obj.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2020.Model
{

    [Serializable]
    public class TBaseComponent: TModelObject, IBaseComponent
    {
        public string Name
        {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.BaseComponent)obj).Name;
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseComponent)obj).Name = value; }
        }
        public int Number
        {
            get => obj == null ? 0 : ((global::Tekla.Structures.Model.BaseComponent)obj).Number;
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseComponent)obj).Number = value; }
        }

        /// <summary>
        /// Unlike TAssembly(), this constructor creates no underlying component and leaves obj as
        /// the base constructor sets it.
        /// </summary>
        public TBaseComponent( ){ }
        public TBaseComponent( object obj ): base( obj ) { }

        /// <summary>
        /// The overload is chosen by the type of the ref argument. The value arrives through that
        /// parameter, and the library's bool result is returned unchanged.
        /// </summary>
        public bool GetAttribute( string AttrName, ref double DValue ) => ((global::Tekla.Structures.Model.BaseComponent)obj).GetAttribute( AttrName, ref DValue );
        public bool GetAttribute( string AttrName, ref int Value ) => ((global::Tekla.Structures.Model.BaseComponent)obj).GetAttribute( AttrName, ref Value );
        public bool GetAttribute( string AttrName, ref string StrValue ) => ((global::Tekla.Structures.Model.BaseComponent)obj).GetAttribute( AttrName, ref StrValue );

        public bool LoadAttributesFromFile( string Filename ) => ((global::Tekla.Structures.Model.BaseComponent)obj).LoadAttributesFromFile( Filename );

        public void SetAttribute( string AttrName, double DValue ) => ((global::Tekla.Structures.Model.BaseComponent)obj).SetAttribute( AttrName, DValue );
        public void SetAttribute( string AttrName, int Value ) => ((global::Tekla.Structures.Model.BaseComponent)obj).SetAttribute( AttrName, Value );
        public void SetAttribute( string AttrName, string StrValue ) => ((global::Tekla.Structures.Model.BaseComponent)obj).SetAttribute( AttrName, StrValue );
    }
}
