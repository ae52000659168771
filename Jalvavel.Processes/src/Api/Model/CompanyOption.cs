/*
 * Defines an option value tied to a CompanyOptionType, with equality based on the option type
 * alone. Value is stored and shown in the debugger view but never compared, so two options with
 * the same type and different values count as equal. GetHashCode uses the same key, which keeps
 * hash-based collections consistent with this equality.
 */
using System;
using System.Diagnostics;

using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Api.Model
{
    [DebuggerDisplay("OptionType={this.OptionType}, Value={this.Value}")]
    public class CompanyOption : IEquatable<CompanyOption>
    {
        public CompanyOptionType OptionType { get; private set; }
        public string Value { get; private set; }

        public CompanyOption(CompanyOptionType optionType, string value)
        {
            this.OptionType = optionType;
            this.Value = value;
        }

        public bool Equals(CompanyOption other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {            
            // Any non-CompanyOption argument, including null, gives false before the operator
            // runs.
            return other is CompanyOption && this == (CompanyOption)other;
        }

        public override int GetHashCode()
        {
            // Hashing only OptionType matches the equality rule; hashing Value too would split
            // equal options into different buckets.
            return this.OptionType.GetHashCode();
        }

        public static bool operator ==(CompanyOption left, CompanyOption right)
        {
            // The casts to object force reference comparison; using == on the typed operands would
            // call this operator again and recurse without end.
            if ((object)left == null && (object)right == null)
            {
                return true;
            }

            if ((object)left == null)
            {
                return false;
            }

            if ((object)right == null)
            {
                return false;
            }

            if (left.OptionType == right.OptionType)
            {
                return true;
            }

            return false;;
        }

        public static bool operator !=(CompanyOption left, CompanyOption right)
        {
            return !(left == right);
        }
    }
}
