/*
 * Defines a query that carries no data, with GetGraphicsApiDetailsResponseDto as its result type.
 * Equality depends on type alone, so any two non-null instances are equal and all of them share
 * one hash code. The == operator first checks references, which handles two nulls or the same
 * object, and only then calls Equals on a non-null left side.
 */
using System.Text;
using GarteVia.Core.Messaging;

namespace Jalvavel.Cad.HttpServices.Graphics.Endpoints.GetGraphicsApiDetails
{
    public sealed class GetGraphicsApiDetailsQueryDto : IQuery<GetGraphicsApiDetailsResponseDto>, IEquatable<GetGraphicsApiDetailsQueryDto>
    {
        public GetGraphicsApiDetailsQueryDto()
        {
        }

        private Type EqualityContract => typeof(GetGraphicsApiDetailsQueryDto);
        private bool PrintMembers(StringBuilder builder)
        {
            // There are no members to print, so it returns false to report that nothing was
            // written.
            return false;
        }

        public static bool operator !=(GetGraphicsApiDetailsQueryDto left, GetGraphicsApiDetailsQueryDto right) => !(left == right);
        public static bool operator ==(GetGraphicsApiDetailsQueryDto left, GetGraphicsApiDetailsQueryDto right)
            => ReferenceEquals(left, right) || (left is not null && left.Equals(right));
        public override int GetHashCode() => EqualityComparer<Type>.Default.GetHashCode(EqualityContract);
        public override bool Equals(object? obj) => Equals(obj as GetGraphicsApiDetailsQueryDto);
        public bool Equals(GetGraphicsApiDetailsQueryDto? other) => ReferenceEquals(this, other) || (other is not null && EqualityContract == other.EqualityContract);

        /// <summary>
        /// Clones (creates a copy) of this GetGraphicsApiDetailsQueryDto object
        /// </summary>
        public GetGraphicsApiDetailsQueryDto Clone() => new GetGraphicsApiDetailsQueryDto(this);

        /// <summary>
        /// Used by Clone, and there is no state to copy, so the clone equals the original by type.
        /// </summary>
        private GetGraphicsApiDetailsQueryDto(GetGraphicsApiDetailsQueryDto original)
        {
        }
    }
}
