/*
 * Sets up the contact entity's database mapping using only the inherited base configuration,
 * adding no rules of its own.
 */
using ZalneBex.Default.Entities.Common.Contact;

namespace ZalneBex.Default.SqlData.Entities.Common.Contact;

#pragma warning disable CS0612 // Type or member is obsolete
internal sealed class ContactConfiguration : EntityTypeConfiguration<ContactEntity>
#pragma warning restore CS0612 // Type or member is obsolete
{
}
