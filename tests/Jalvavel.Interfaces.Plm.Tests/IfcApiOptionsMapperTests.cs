using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Ifc;
using Xunit;
using IfcOptionsDto = ZalneBex.Cad.Interface.Ifc.IfcOptionsDto;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The IFC-API import sends its options to the back end through its (internal) options mapper; the import itself waits
    // for the back-end model DTOs, so the mapper is run here as the import runs it: new mapper, ConvertIfcOption(options).
    public class IfcApiOptionsMapperTests
    {
        private static IfcOptionsDto Convert(IfcConverterOptions options)
        {
            Type mapperType = typeof(Jalvavel.Interfaces.Plm.Ifc.Import).Assembly.GetType("Jalvavel.Interfaces.Plm.Ifc_Api.Mappers.IfcConverterOptionsMapper", true);
            object mapper = Activator.CreateInstance(mapperType);
            return (IfcOptionsDto)mapperType.GetMethod("ConvertIfcOption").Invoke(mapper, new object[] { options });
        }

        [Fact]
        public void Options_go_over_by_name_and_only_prefixes_with_a_name_and_a_known_category_are_linked()
        {
            var options = new IfcConverterOptions();
            options.Unit = Unite.Imperial;
            options.Customer = CustomerOption.ByProperty;
            options.PrefixCategoryLinkIfcList.Add(new PrefixCategoryLinkIfcList { ProfilePrefix = "IPE", ProfileCategory = Profile_Category.T });
            options.PrefixCategoryLinkIfcList.Add(new PrefixCategoryLinkIfcList { ProfilePrefix = "", ProfileCategory = Profile_Category.A });
            options.PrefixCategoryLinkIfcList.Add(new PrefixCategoryLinkIfcList { ProfilePrefix = "XX", ProfileCategory = Profile_Category.Null });

            IfcOptionsDto dto = Convert(options);

            Assert.Equal(ZalneBex.Model.Cad.UnitSystem.Imperial, dto.Units);
            Assert.Equal(ZalneBex.Model.Cad.CustomerOption.ByProperty, dto.Customer);
            Assert.Equal(options.Precision, dto.Precision);
            Assert.Equal(new Dictionary<string, ZalneBex.Model.Cad.ProfileCategory> { { "IPE", ZalneBex.Model.Cad.ProfileCategory.T } }, dto.LinkCategoryProfiles);
        }
    }
}
