/*
 * Hierarchy nodes that group model objects: each definition has a type, a name, an identifier, a
 * Father link and a list of children, and adds or removes objects in batches passed as untyped
 * ArrayLists.
 */
namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Explicit values 0 to 4; zero, the default of an unset field, is the custom type.
    /// </summary>
    public enum HierarchicDefinitionTypeEnum
    {
        DOT_HIERARCHIC_CUSTOM_TYPE = 0,
        DOT_HIERARCHIC_LOGICAL_BUILDING_AREA = 1,
        DOT_HIERARCHIC_OBJECT_TYPE = 2,
        DOT_HIERARCHIC_TASK_WORK_TYPE = 3,
        DOT_HIERARCHIC_TASK_SCENARIO = 4
    }
    /// <summary>
    /// HierarchicDefinition class extends ModelObject using IHierarchicDefinition as interface.
    /// This interface is implemented in the TeklaStructuresModel.
    /// </summary>
    public interface IHierarchicDefinition : IModelObject, ITekla
    {
        string CustomType { get; set; }
        bool Drawable { get; set; }
        IHierarchicDefinition Father { get; set; }
        System.Collections.ArrayList HierarchicChildren { get; set; }
        string HierarchyIdentifier { get; set; }
        HierarchicDefinitionTypeEnum HierarchyType { get; set; }
        string Name { get; set; }
        bool AddObjects(System.Collections.ArrayList Objects);
        bool RemoveObjects(System.Collections.ArrayList Objects);
    }
}
