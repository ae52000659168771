namespace QuavoRio.Api.Model
{
    /// <summary>
    /// HierarchicObject holds the HierarchicDefinition and set hierarchy parent and childiren to it.
    /// This interface is implemented in the TeklaStructuresModel.
    /// </summary>
    public interface IHierarchicObject : IModelObject, ITekla
    {
        /// <summary>
        /// Definition is the definition the object belongs to.
        /// </summary>
        IHierarchicDefinition Definition { get; set; }
        /// <summary>
        /// Objects form their own tree through Father and HierarchicChildren.
        /// </summary>
        IHierarchicObject Father { get; set; }
        System.Collections.ArrayList HierarchicChildren { get; set; }
        string Name { get; set; }
        bool AddObjects(System.Collections.ArrayList Objects);
        bool RemoveObjects(System.Collections.ArrayList Objects);
    }
}
