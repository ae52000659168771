/*
 * Supplies the EF type configuration for AddressEntity and adds nothing to what its base
 * constructor sets up.
 */
using ObvaTec;
using ZalneBex.Default.Entities.Common.Address;

namespace ZalneBex.Default.SqlData.Entities.Common.Address
{
    sealed class AddressConfiguration : EntityTypeConfiguration<AddressEntity>
    {
        public AddressConfiguration() : base()
        {
        }
    }
}
