/*
 * Adapts a Tekla.Structures.Model.Assembly, held in the inherited obj field, to IAssembly so
 * callers use only wrapper types. Every member casts obj to Assembly and forwards the call.
 * Wrapper arguments are unwrapped through their Obj property first, and returned model objects are
 * wrapped again in TAssembly or TModelObject. The properties tolerate a null obj by returning null
 * or an empty string and ignoring writes, but the methods have no guard and fail when obj is null.
 */
using QuavoRio.Api.Model;
using System;
using System.Collections;

namespace QuavoRio.V2020.Model
{
    
    [Serializable]
    public class TAssembly: TModelObject, IAssembly
    {
        public INumberingSeries AssemblyNumber
        {
            get => obj == null ? null : new TNumberingSeries( ((global::Tekla.Structures.Model.Assembly)obj).AssemblyNumber );
            set { if (obj != null)((global::Tekla.Structures.Model.Assembly)obj).AssemblyNumber = (global::Tekla.Structures.Model.NumberingSeries)value.Obj; }
        }
        public string Name
        {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.Assembly)obj).Name;
            set { if (obj != null)((global::Tekla.Structures.Model.Assembly)obj).Name = value; }
        }
        /// <summary>
        /// Unlike TBaseComponent, the parameterless constructor creates a fresh underlying
        /// Assembly, so the properties and Insert have something to act on right away.
        /// </summary>
        public TAssembly( ) { obj = new global::Tekla.Structures.Model.Assembly(); }
        public TAssembly( object assembly ): base( assembly ){ }

        /// <summary>
        /// Builds a new list holding the underlying IAssemblable of each wrapper. Every element
        /// must be a TIAssemblable, or the foreach cast throws InvalidCastException. An empty input
        /// is passed on as an empty list.
        /// </summary>
        public bool Add( ArrayList Assemblables )
        {
            ArrayList Assemblables2 = new ArrayList();
            foreach( TIAssemblable object2 in Assemblables )
                Assemblables2.Add( (global::Tekla.Structures.Model.IAssemblable)object2.Obj );
            return ((global::Tekla.Structures.Model.Assembly)obj).Add( Assemblables2 );
        }
        public bool Add( IAssembly Assembly ) => ((global::Tekla.Structures.Model.Assembly)obj).Add( (global::Tekla.Structures.Model.Assembly)Assembly.Obj );
        public bool Add( IIAssemblable Object ) => ((global::Tekla.Structures.Model.Assembly)obj).Add( (global::Tekla.Structures.Model.IAssemblable)Object.Obj );
        
        public bool CompareTo( IAssembly AssemblyToCompare ) => ((global::Tekla.Structures.Model.Assembly)obj).CompareTo( (global::Tekla.Structures.Model.Assembly)AssemblyToCompare.Obj );
        public override bool Delete( ) => ((global::Tekla.Structures.Model.Assembly)obj).Delete();
        public IAssembly GetAssembly( ) => new TAssembly( ((global::Tekla.Structures.Model.Assembly)obj).GetAssembly() );
        /// <summary>
        /// Converts between the two enums by member name with Enum.GetName and Enum.Parse, so each
        /// Tekla assembly type needs a member of the same name in the Api enum.
        /// </summary>
        public QuavoRio.Api.Model.TAssembly.AssemblyTypeEnum GetAssemblyType( ) => (QuavoRio.Api.Model.TAssembly.AssemblyTypeEnum)Enum.Parse( typeof( QuavoRio.Api.Model.TAssembly.AssemblyTypeEnum ), Enum.GetName( typeof( QuavoRio.Api.Model.TAssembly.AssemblyTypeEnum), ((global::Tekla.Structures.Model.Assembly)obj).GetAssemblyType())); 
        /// <summary>
        /// The main part is wrapped as a plain TModelObject whatever its actual part type.
        /// </summary>
        public IModelObject GetMainPart( ) => new TModelObject( ((global::Tekla.Structures.Model.Assembly)obj).GetMainPart() );
        public ArrayList GetSecondaries( )
        {
            ArrayList Secondaries = ((global::Tekla.Structures.Model.Assembly)obj).GetSecondaries();
            ArrayList ret = new ArrayList();
            foreach ( global::Tekla.Structures.Model.ModelObject o in Secondaries )
            {
                ret.Add( new TModelObject( o ) );
            }
            return ret;
        }
        /// <summary>
        /// Unlike GetSecondaries, this list comes back as the library returns it, so its items are
        /// library objects rather than wrappers.
        /// </summary>
        public ArrayList GetSubAssemblies() => ((global::Tekla.Structures.Model.Assembly)obj).GetSubAssemblies();
        public override bool Insert( ) => ((global::Tekla.Structures.Model.Assembly)obj).Insert();
        public override bool Modify( ) => ((global::Tekla.Structures.Model.Assembly)obj).Modify();
       
        public bool Remove( IModelObject Object ) => ((global::Tekla.Structures.Model.Assembly)obj).Remove( (global::Tekla.Structures.Model.ModelObject)Object.Obj );
        public override bool Select() => ((global::Tekla.Structures.Model.Assembly)obj).Select();
        public bool SetMainPart( IPart Part ) => ((global::Tekla.Structures.Model.Assembly)obj).SetMainPart( (global::Tekla.Structures.Model.Part)Part.Obj );
    }
}
