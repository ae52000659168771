/*
 * Declares an Entity Framework Core type configuration for TranslationEntity whose constructor
 * adds no mapping of its own, leaving any setup to the base class.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Default.Entities.Common.Translation;
using ZalneBex.Core.SqlData;

namespace ZalneBex.Default.SqlData.Entities.Common.Translation
{
    internal class TranslationConfiguration: EntityTypeConfiguration<TranslationEntity>
    {
        public TranslationConfiguration()
        {
        }
    }
}
