// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Wpm.Schema.Kernel;

namespace Wpm.Implement.Manager
{
    /// <summary>Creates entities of a model and answers queries on the saved ones (one or two field conditions).</summary>
    public class EntityManager : IEntityManager
    {
        private readonly Context context;
        private readonly Model model;

        public EntityManager(Context context, Model model)
        {
            this.context = context;
            this.model = model;
        }

        public IEntity CreateEntity(string entityTypeKey) => new Entity(context, model, entityTypeKey);

        public IEntity GetEntity(long id, string entityTypeKey)
        {
            lock (model.Entities)
            {
                return model.Entities.TryGetValue(id, out var entity) && string.Equals(entity.EntityTypeKey, Entity.Key(entityTypeKey), StringComparison.OrdinalIgnoreCase) ? entity : null;
            }
        }

        public IEntityList GetEntityList(string entityTypeKey) => new EntityList(() => OfType(entityTypeKey));

        public IEntityList GetEntityList(string entityTypeKey, long id) => new EntityList(() => OfType(entityTypeKey).Where(e => e.Id == id));

        public IEntityList GetEntityList(string entityTypeKey, string fieldKey, ConditionOperator conditionOperator, object value)
            => new EntityList(() => OfType(entityTypeKey).Where(e => Matches(e, fieldKey, conditionOperator, value)));

        public IEntityList GetEntityList(string entityTypeKey, LogicOperator logicOperator, string fieldKey1, ConditionOperator conditionOperator1, object value1, string fieldKey2, ConditionOperator conditionOperator2, object value2)
            => new EntityList(() => OfType(entityTypeKey).Where(e => logicOperator == LogicOperator.Or
                ? Matches(e, fieldKey1, conditionOperator1, value1) || Matches(e, fieldKey2, conditionOperator2, value2)
                : Matches(e, fieldKey1, conditionOperator1, value1) && Matches(e, fieldKey2, conditionOperator2, value2)));

        public long GetEntityListCount(string entityTypeKey, string fieldKey, ConditionOperator conditionOperator, object value)
            => OfType(entityTypeKey).Count(e => Matches(e, fieldKey, conditionOperator, value));

        public long GetEntityListCount(string entityTypeKey, string fieldKey1, ConditionOperator conditionOperator1, object value1, string fieldKey2, ConditionOperator conditionOperator2, object value2)
            => GetEntityListCount(entityTypeKey, LogicOperator.And, fieldKey1, conditionOperator1, value1, fieldKey2, conditionOperator2, value2);

        public long GetEntityListCount(string entityTypeKey, LogicOperator logicOperator, string fieldKey1, ConditionOperator conditionOperator1, object value1, string fieldKey2, ConditionOperator conditionOperator2, object value2)
        {
            var list = GetEntityList(entityTypeKey, logicOperator, fieldKey1, conditionOperator1, value1, fieldKey2, conditionOperator2, value2);
            list.Fill(false);
            return list.Count;
        }

        private List<IEntity> OfType(string entityTypeKey)
        {
            lock (model.Entities)
            {
                return model.Entities.Values.Where(e => string.Equals(e.EntityTypeKey, Entity.Key(entityTypeKey), StringComparison.OrdinalIgnoreCase)).OrderBy(e => e.Id).Cast<IEntity>().ToList();
            }
        }

        /// <summary>Compares a field with a value as the engine's query does: as text for equality, Contains, Like (% or * for any text) and IN (one of a ";"-separated list), as numbers otherwise.</summary>
        private static bool Matches(IEntity entity, string fieldKey, ConditionOperator conditionOperator, object value)
        {
            // "DefaultValue" is the record's default value (its name), as the 4.1.2 R2 wrapper (102) queries it.
            string left = string.Equals(Entity.Key(fieldKey), "DefaultValue", StringComparison.OrdinalIgnoreCase) && entity.GetFieldValue(fieldKey) == null
                ? entity.DefaultValue : entity.GetFieldValueAsString(fieldKey);
            string right = value is IEntity linked ? linked.Id.ToString(CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
            switch (conditionOperator)
            {
                case ConditionOperator.Equal:
                case ConditionOperator.IsEqual:
                case ConditionOperator.Equals:
                    return string.Equals(left, right, StringComparison.OrdinalIgnoreCase);
                case ConditionOperator.NotEqual:
                    return !string.Equals(left, right, StringComparison.OrdinalIgnoreCase);
                case ConditionOperator.Contains:
                    return left.IndexOf(right, StringComparison.OrdinalIgnoreCase) >= 0;
                case ConditionOperator.StartWith:
                    return left.StartsWith(right.TrimEnd('*'), StringComparison.OrdinalIgnoreCase);
                case ConditionOperator.IN:
                    return right.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Any(v => string.Equals(left, v.Trim(), StringComparison.OrdinalIgnoreCase));
                case ConditionOperator.Like:
                    return System.Text.RegularExpressions.Regex.IsMatch(left, "^" + System.Text.RegularExpressions.Regex.Escape(right).Replace("%", ".*").Replace(@"\*", ".*") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                default:
                    double.TryParse(left, NumberStyles.Any, CultureInfo.InvariantCulture, out var l);
                    double.TryParse(right, NumberStyles.Any, CultureInfo.InvariantCulture, out var r);
                    switch (conditionOperator)
                    {
                        case ConditionOperator.Greater: return l > r;
                        case ConditionOperator.GreaterOrEqual: return l >= r;
                        case ConditionOperator.Less: return l < r;
                        default: return l <= r;
                    }
            }
        }
    }
}
