using System;
using System.Collections;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Assembly can hold plate-shaped parts and beams. An assembly is always identified
    /// by its main part and assembly number — even if you select just a secondary part of
    /// an assembly, the identifier is still the assembly's main part and assembly number.
    /// This interface is implemented in the TeklaStructuresModel.
    /// The Assembly class extends ModelObject and implements IAssembly 
    /// </summary>
    public interface IAssembly : IModelObject, ITekla
    {
        /// <summary>
        /// By the summary, an assembly is identified by its main part and assembly number.
        /// </summary>
        INumberingSeries AssemblyNumber { get; set; }
        string Name { get; set; }
        /// <summary>
        /// There are three Add overloads: a list, a sub-assembly, and a single assemblable object.
        /// </summary>
        bool Add(ArrayList Assemblables);
        bool Add(IAssembly Assembly);
        bool Add(IIAssemblable Object);
        bool CompareTo(IAssembly AssemblyToCompare);
        /// <summary>
        /// GetAssembly returns the assembly that contains this one.
        /// </summary>
        IAssembly GetAssembly();
        TAssembly.AssemblyTypeEnum GetAssemblyType();
        /// <summary>
        /// GetMainPart returns IModelObject, not IPart.
        /// </summary>
        IModelObject GetMainPart();
        /// <summary>
        /// GetSecondaries and GetSubAssemblies return untyped ArrayLists whose items must be cast.
        /// </summary>
        ArrayList GetSecondaries();
        ArrayList GetSubAssemblies();
        bool Remove(IModelObject Object);
        /// <summary>
        /// SetMainPart takes the part that will identify the assembly.
        /// </summary>
        bool SetMainPart(IPart Part);
    }
}
