using System;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Common.UserGroupFunction;
using ZalneBex.Default.Entities.Shipping.VehicleClass;
using ZalneBex.Default.Extensions;
using Xunit;

namespace ZalneBexDefaultTests
{
    public class AuditInfoTests
    {
        private static readonly DateTime Stamp = new DateTime(2024, 5, 6, 7, 8, 9);

        [Fact]
        public void CreationAndModificationInfosStampDateAndUser()
        {
            var treatment = new TreatmentEntity();
            var user = new UserEntity { Id = 12 };

            treatment.SetCreationInfos(Stamp, user);
            treatment.SetModificationInfo(Stamp.AddDays(1), user);

            Assert.Equal(Stamp, treatment.CreationDate);
            Assert.Equal(12, treatment.CreationUserId);
            Assert.Equal(Stamp.AddDays(1), treatment.ModificationDate);
            Assert.Equal(12, treatment.ModificationUserId);
        }

        [Fact]
        public void NullableDatesAreFilledToo()
        {
            var link = new UserGroupFunctionEntity();

            link.SetCreationInfos(Stamp, new UserEntity { Id = 4 });

            Assert.Equal(Stamp, link.CreationDate);
            Assert.Equal(4, link.CreationUserId);
        }

        [Fact]
        public void MissingUserKeepsTheNullableIdButFailsTheRequiredOneAfterTheDate()
        {
            var treatment = new TreatmentEntity { ModificationUserId = 5 };
            treatment.SetModificationInfo(Stamp, null);
            Assert.Equal(5, treatment.ModificationUserId);
            Assert.Equal(Stamp, treatment.ModificationDate);

            var vehicleClass = new VehicleClassEntity();
            Assert.ThrowsAny<Exception>(() => vehicleClass.SetModificationInfo(Stamp, null));
            Assert.Equal(Stamp, vehicleClass.ModificationDate);
            Assert.ThrowsAny<Exception>(() => new TreatmentEntity().SetCreationInfos(Stamp, null));
        }
    }
}
