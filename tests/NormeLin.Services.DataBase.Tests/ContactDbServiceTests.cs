using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.SqlData;
using Xunit;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Entities.Common.User;

namespace NormeLin.Services.DataBase.Tests
{
    /// <summary>
    /// The contact database service as AddDataSqlInMemoryMocking registers it, with the user service it names its
    /// users through.
    /// </summary>
    public class ContactDbServiceTests
    {
        [Fact]
        public async Task GetByContactTypeIds_GivesTheSuppliersContacts_WithTheirCreationUsersName()
        {
            var services = ProfileDbServiceTests.Services();
            using (var scope = services.CreateScope())
            {
                var db = scope.ServiceProvider.GetRequiredService<DataDbContext>();
                // The signed-in user (1) whom the context stamps as the contacts' creator.
                db.Add(new UserEntity { Id = 1, Login = "anna", Name = "Anna Berg" });
                db.AddRange(new ContactEntity { Name = "VAN DAM", SupplierId = 8 }, new ContactEntity { Name = "OTHER", SupplierId = 9 });
                await db.SaveChangesAsync();
            }

            var contacts = await services.CreateScope().ServiceProvider.GetRequiredService<IDbContactService>()
                .GetByContactTypeIds(new[] { 8 }, ContactType.Supplier, ContactLink.AdditionalProperties.CreationUserName);

            var contact = Assert.Single(contacts.Value!);
            Assert.Equal("VAN DAM", contact.Data.Name);
            Assert.Equal("Anna Berg", contact.GetAllAdditionalProperties()![ContactLink.AdditionalProperties.CreationUserName]);
        }
    }
}
