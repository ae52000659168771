/*
 * Registers an AutoMapper mapping from SupplierEntity to GenericTest, using AutoMapper's default
 * member matching.
 */
namespace NormeLin.Services.DataBase.Tests;

public class TestEntityMapper : AutoMapper.Profile
{
    public TestEntityMapper() : base()
    {
        CreateMap<ZalneBex.Default.Entities.Common.Supplier.SupplierEntity, GenericTest>();


    }

}
