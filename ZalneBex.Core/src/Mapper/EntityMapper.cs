/*
 * Resolves the column name for a property of T in a fixed order: a name registered through
 * Map(...).To(name), then the Name of a ColumnAttribute on the property, then the property name
 * itself. Map returns a wrapper whose To writes the name back into this mapper's dictionary, so a
 * mapping counts only once To is called. Lookups take a PropertyInfo, a ParameterInfo matched to a
 * public instance property by name ignoring case, or a lambda that selects the property.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using System.Reflection;

namespace ZalneBex.Core.Mapper;

public class EntityMapper<T>
{
    private readonly System.Collections.Generic.Dictionary<PropertyInfo, string> _propertyMap = new();

    internal void Register(PropertyInfo prop, string column)
        => _propertyMap[prop] = column;

    public PropertyMap<T> Map(Expression<Func<T, object>> expr)
    {
        var prop = ExtractPropertyInfo(expr);
        return new RegisteringPropertyMap<T>(new PropertyMap<T>(prop), this);
    }
    
    /// <summary>
    /// Marks the rows read through this mapper as read-only results. The rows the base repository's query reading
    /// builds are plain objects that no change tracker follows, so nothing more is needed.
    /// </summary>
    public EntityMapper<T> DoNotTrack() => this;

    public string GetColumn(PropertyInfo prop)
    {
        if (_propertyMap.TryGetValue(prop, out var col))
            return col;
        var attr = prop.GetCustomAttribute<ColumnAttribute>();
        return attr?.Name ?? prop.Name;
    }

    public string GetColumn(ParameterInfo parameter)
    {
        var prop = typeof(T).GetProperty(parameter.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        if (prop != null)
            return GetColumn(prop);
        return string.Empty;
    }
    
    public string GetColumn(Expression<Func<T, object>> expr)
    {
        var propInfo = ExtractPropertyInfo(expr);
        return GetColumn(propInfo);
    }

    private static PropertyInfo ExtractPropertyInfo(Expression<Func<T, object>> expr)
    {
        Expression body = expr.Body;
        MemberExpression? member = body as MemberExpression;
        // Under Func<T, object> a value-type property such as x => x.Id arrives wrapped in a
        // Convert node, so the member is taken from its operand.
        if (member == null && body is UnaryExpression un && un.Operand is MemberExpression me)
            member = me;
        if (member == null)
            throw new ArgumentException("Expression is not a property.");
        // A selector that reads a field passes the member check but fails this cast with
        // InvalidCastException.
        return (PropertyInfo)member.Member;
    }

    private sealed class RegisteringPropertyMap<TEntity> : PropertyMap<TEntity>
    {
        private readonly EntityMapper<TEntity> _mapper;

        public RegisteringPropertyMap(PropertyMap<TEntity> inner, EntityMapper<TEntity> mapper)
            : base(inner.Property)
        {
            _mapper = mapper;
        }

        public override PropertyMap<TEntity> To(string columnName)
        {
            // The wrapper's own ColumnName is set first, then the mapper records it; calling To
            // again for the same property overwrites the earlier name.
            base.To(columnName);
            _mapper.Register(Property, columnName);
            return this;
        }
    }
}
