using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Mappers;
using NormeLin.Lib.Enums;
using NormeLin.Profiles;
using Xunit;

namespace NormeLin.HttpServices.Tests
{
    public class ProfileDimMapperTests
    {
        [Fact]
        public void Dimension_keys_map_both_ways_and_an_unknown_key_is_reported_as_not_handled()
        {
            var mapper = new MapperConfiguration(cfg => cfg.AddProfile<ProfileDimDtoMapper>()).CreateMapper();

            var dims = mapper.Map<List<ProfileDim>>(new List<ProfileDimDto> { ProfileDimDto.Tr1, (ProfileDimDto)99 });

            Assert.Equal((ProfileDim.Tr1, ProfileDim.Invalid), (dims[0], dims[1]));
            Assert.Equal(new[] { dims[1] }, dims.HaveInvalidDims(ProfileCategory.StandardChannel).Where(d => d == dims[1]));
            Assert.Equal(ProfileDimDto.Prc1, mapper.Map<ProfileDimDto?>(ProfileDim.Prc1));
            Assert.Null(mapper.Map<ProfileDimDto?>(ProfileDim.Geometry));
        }
    }
}
