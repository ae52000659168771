using System.ComponentModel.DataAnnotations;
using NormeLin.Lib;
using NormeLin.Lib.Enums;
using NormeLin.Lib.BuildInfo;
using NormeLin.Lib.Helpers;
using NormeLin.Lib.TypeInheritance;

namespace NormeLin.Generated
{
#pragma warning disable
#pragma warning restore
}
