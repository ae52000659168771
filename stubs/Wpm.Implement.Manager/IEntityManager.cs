// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Schema.Kernel;

namespace Wpm.Implement.Manager
{
    public interface IEntityManager
    {
        IEntity CreateEntity(string entityTypeKey);
        IEntity GetEntity(long id, string entityTypeKey);
        IEntityList GetEntityList(string entityTypeKey);
        IEntityList GetEntityList(string entityTypeKey, string fieldKey, ConditionOperator conditionOperator, object value);
        IEntityList GetEntityList(string entityTypeKey, LogicOperator logicOperator, string fieldKey1, ConditionOperator conditionOperator1, object value1, string fieldKey2, ConditionOperator conditionOperator2, object value2);
        long GetEntityListCount(string entityTypeKey, string fieldKey, ConditionOperator conditionOperator, object value);
        long GetEntityListCount(string entityTypeKey, LogicOperator logicOperator, string fieldKey1, ConditionOperator conditionOperator1, object value1, string fieldKey2, ConditionOperator conditionOperator2, object value2);
    }
}
