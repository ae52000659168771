using FluentValidation;

namespace GarteVia.Core.SqlData.Extensions.Data;

public static partial class ValidatorExtensions
{
    /// <summary>
    /// Chosen: the length of the NormeLin text columns (address lines, city, state, email: 128 in 137's Address table;
    /// the contact's name, first name, function, email: 128 in its Contact table), for the rules that give none.
    /// </summary>
    public const int DefaultTextLength = 128;

    /// <summary>
    /// Written here: the NormeLin shared validators (004's address validator) call the text rules without a length.
    /// </summary>
    public static IRuleBuilderOptions<T, string> SetTextRules<T>(this IRuleBuilder<T, string> ruleBuilder)
        => SetTextRules(ruleBuilder, DefaultTextLength);

    /// <summary>
    /// Written here: the NormeLin shared validators (004's contact validator) call the name rules without a length.
    /// </summary>
    public static IRuleBuilderOptions<T, string> SetNameRules<T>(this IRuleBuilder<T, string> ruleBuilder)
        => SetNameRules(ruleBuilder, DefaultTextLength);

    /// <summary>
    /// Written here: the NormeLin shared validators (004's contact validator) call the nullable text rules without a
    /// length.
    /// </summary>
    public static IRuleBuilderOptions<T, string?> SetNullableTextRules<T>(this IRuleBuilder<T, string?> ruleBuilder)
        => SetNullableTextRules(ruleBuilder, DefaultTextLength);
}
