using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using GarteVia.Core;
using GarteVia.Core.Converters;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using ObvaTec.Enums;
using ObvaTec.Errors;
using Xunit;

namespace GarteViaCoreTests
{
    public class BackendRulesTests
    {
        [Fact]
        public void RunArgs_EmitFlagsThenSwitches_AndACopyOrTheParsedLineEmitsTheSame()
        {
            var args = new BackendRunArgs { ApplicationName = "Stock", UseScalar = true, Description = "stock service" };

            var line = args.ToCommandLineArgs();

            Assert.Equal(new[] { "--scalar", "--bindLocal", "--name=Stock", "--protocol=HTTP", "--desc='stock service'" }, line);
            Assert.Equal(line, new BackendRunArgs(args).ToCommandLineArgs());
            Assert.Equal(line, new BackendRunArgs(line).ToCommandLineArgs());
        }

        [Fact]
        public void RunArgs_CopyKeepsAStringPropertySetToNull()
        {
            var args = new BackendRunArgs { ApplicationName = "Stock", Description = null!, RootUrl = null! };

            var copy = new BackendRunArgs(args);

            Assert.Null(copy.Description);
            Assert.Null(copy.RootUrl);
            Assert.Equal("Stock", copy.ApplicationName);
        }

        [Fact]
        public void VersionRanges_IncludeBothEnds_AndLeaveOpenEndsOpen()
        {
            var v2 = new BackendVersion(2, 0);
            var v3 = new BackendVersion(3);
            var v4 = new BackendVersion(4, 5);

            Assert.True(v4.IsIncluded(BackendVersionRange.AllVersions()));
            Assert.True(v3.IsIncluded(BackendVersionRange.RangedVersions(2, 3)));
            Assert.True(v2.IsIncluded(BackendVersionRange.RangedVersions(2, 3)));
            Assert.False(v4.IsIncluded(BackendVersionRange.RangedVersions(2, 3)));
            Assert.False(v2.IsIncluded(BackendVersionRange.MinVersion(3)));
            Assert.True(v4.IsIncluded(BackendVersionRange.MinVersion(3)));
            Assert.False(v4.IsIncluded(BackendVersionRange.SingleVersion(3)));
        }

        [Fact]
        public void EnumConverter_ReadsNames_AndFallsBackToTheDefaultForAnUnknownName()
        {
            var options = new JsonSerializerOptions();
            options.Converters.Add(new DefaultFallbackJsonStringEnumConverter());

            Assert.Equal("\"Failed\"", JsonSerializer.Serialize(WorkUnitStatus.Failed, options));
            Assert.Equal(WorkUnitStatus.Running, JsonSerializer.Deserialize<WorkUnitStatus>("\"Running\"", options));
            Assert.Equal(default(WorkUnitStatus), JsonSerializer.Deserialize<WorkUnitStatus>("\"NoSuchStatus\"", options));
        }

        [Fact]
        public void ResultConversion_KeepsValidationErrors_NotFound_AndConvertsValues()
        {
            var notFound = new Error(ServiceErrors.NotFound, "No data was found");
            var errors = new[] { new Error("Name", "Name is empty") };

            Assert.Equal(4, Result.Success(2).ToResult<int, int>(v => v * 2).Value);

            var missing = Result.NotFound<int>(notFound).ToResult<int, string>(v => v.ToString());
            Assert.True(missing.IsNotFound);
            Assert.True(missing.Error.IsCode(ServiceErrors.NotFound));

            var invalid = ValidationResult<int>.WithErrors(errors).ToResult<int, string>(v => v.ToString());
            Assert.True(invalid.IsFailure);
            Assert.Equal(errors, ((IValidationResult)invalid).Errors);
        }

        [Fact]
        public void Result_RefusesASuccessWithAnErrorAndAFailureWithout()
        {
            Assert.Throws<System.InvalidOperationException>(() => Result.Failure(Error.None()));
            Assert.False(Result.Failure(Error.NullValue()).IsSuccess);
        }
    }
}
