using System.Reflection;

namespace Jalvavel.DbUtils.Application.Tests;

/// <summary>
/// A test double of an interface: each call goes to the function given for its method name.
/// </summary>
public class Fake<T> : DispatchProxy where T : class
{
    private Dictionary<string, Func<object?[], object?>> calls = new();

    public static T With(Dictionary<string, Func<object?[], object?>> calls)
    {
        var proxy = Create<T, Fake<T>>();
        ((Fake<T>)(object)proxy).calls = calls;
        return proxy;
    }

    protected override object? Invoke(MethodInfo? method, object?[]? args) =>
        calls.TryGetValue(method!.Name, out var call)
            ? call(args ?? [])
            : throw new NotSupportedException($"{typeof(T).Name}.{method.Name} is not faked.");
}
