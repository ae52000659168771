using System.ComponentModel.DataAnnotations;
using NormeLin.Lib;
using NormeLin.Lib.Enums;

namespace NormeLin.Generated
{
#pragma warning disable
#pragma warning restore
}
