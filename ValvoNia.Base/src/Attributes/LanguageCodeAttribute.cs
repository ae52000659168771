/*
 * Tags a property or field with a language code and an optional sub code, which ToString joins.
 * The constructor checks that each is non-blank, already trimmed and already lowercase under the
 * current culture.
 */
using System;

namespace ValvoNia.Base.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class LanguageCodeAttribute: Attribute
{
    private string code;
    private string subCode;

    public string Code { get { return code; } }

    public string SubCode { get { return subCode; } }

    public LanguageCodeAttribute(string code, string subCode = null)
    {
        if (string.IsNullOrWhiteSpace(code))
        {
            throw new ArgumentNullException(nameof(code), "code cannot be null or white space only!");
        }
        if (code.Trim().ToLower() != code)
        {
            throw new ArgumentException($"code not valid!", nameof(code));
        }
        // A null sub code is allowed, but an empty or blank one is rejected, so ToString drops the
        // sub code only when it is null.
        if (subCode != null)
        {
            if (string.IsNullOrWhiteSpace(subCode))
            {
                throw new ArgumentNullException(nameof(subCode), $"{nameof(subCode)} cannot be null or white space only!") ;
            }
            if (subCode.Trim().ToLower() != subCode)
            {
                throw new ArgumentException($"sub code not valid!", "subCode");
            }
        }
        this.code = code;
        this.subCode = subCode;
    }

    public override string ToString()
    {
        if (string.IsNullOrEmpty(subCode))
        {
            return code;
        }
        // For example, code "fr" with sub code "be" gives "fr-be".
        return $"{code}-{subCode}";
    }
}
