/*
 * Builds a conditional string by chaining: the first branch whose predicate is true keeps its
 * value, and later ElseIf calls pass it through unchanged; Value, ToString and the implicit string
 * conversion give null when no branch matched, while Else returns its argument in that case.
 */
namespace ObvaTec.Tools;

public class StringIf
{
    private string? _value;
    private bool _predicate;

    public string? Value {
        get {
            if (_predicate) {
                return _value;
            }
            return null;
        }
    }

    internal StringIf(string? value, bool predicate)
    {
        _value = value;
        _predicate = predicate;
    }

    public StringIf ElseIf(bool predicate, string value)
    {
        if (_predicate) {
            return this;
        }
        return new StringIf(value, predicate);
    }

    public string Else(string value)
    {
        if (_predicate) {
            return _value!;
        }
        return value;
    }

    public override string ToString()
    {
        return Value!;
    }

    public static implicit operator string(StringIf value)
    {
        return value.Value!;
    }
}
