// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Schema.Kernel;

namespace Wpm.Implement.Manager
{
    public interface IEntityManager
    {
        IEntity CreateEntity(string entityTypeKey);
        IEntity GetEntity(long id, string entityTypeKey);
        IEntityList GetEntityList(string entityTypeKey);
        /// <summary>The 4.1.2 R1 wrapper's (178) form: the entity of that type with that id, as a list.</summary>
        IEntityList GetEntityList(string entityTypeKey, long id);
        IEntityList GetEntityList(string entityTypeKey, string fieldKey, ConditionOperator conditionOperator, object value);
        IEntityList GetEntityList(string entityTypeKey, LogicOperator logicOperator, string fieldKey1, ConditionOperator conditionOperator1, object value1, string fieldKey2, ConditionOperator conditionOperator2, object value2);
        long GetEntityListCount(string entityTypeKey, string fieldKey, ConditionOperator conditionOperator, object value);
        /// <summary>The 4.1.2 R2 wrapper's (102) form: two conditions, both to hold.</summary>
        long GetEntityListCount(string entityTypeKey, string fieldKey1, ConditionOperator conditionOperator1, object value1, string fieldKey2, ConditionOperator conditionOperator2, object value2);
        long GetEntityListCount(string entityTypeKey, LogicOperator logicOperator, string fieldKey1, ConditionOperator conditionOperator1, object value1, string fieldKey2, ConditionOperator conditionOperator2, object value2);
    }
}
