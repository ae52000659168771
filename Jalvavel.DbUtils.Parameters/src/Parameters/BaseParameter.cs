/*
 * Generic base for typed parameters. It holds the descriptive fields, the typed Value, the
 * sub-parameters and a TOption options object, and exposes them untyped through IParameter so
 * callers need not know TValue or TOption.
 */
namespace Jalvavel.DbUtils.Parameters;

using System;

public abstract partial class BaseParameter<TValue, TOption> : IParameter where TOption : IParameterOptions, new()
{
    private object parentEnableValue;

    public object Tag { get; set; }
    public ParameterType Type { get; private set; }
    public string Name { get; private set; }
    public string Description { get; private set; }
    public bool Enabled { get; private set; }
    public string Comment { get; private set; }
    public virtual TValue Value { get; set; }
    public List<IParameter> SubParameters { get; private set; }
    public TOption Options { get; private set; }

    public virtual bool Validate() => true;

    public IParameterOptions GetOptions() =>
        Options;

    public virtual object GetValue() =>
        Value;

    public object GetParentEnableValue() =>
        parentEnableValue;

    /// <summary>
    /// Reports the declared TValue, which can differ from what GetValue returns:
    /// ChoiceListParameter reports int[] yet may return a single int.
    /// </summary>
    public Type GetValueType() =>
        typeof(TValue);
}
