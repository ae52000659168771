/*
 * Converts a logic-layer simple indicator into a dto. It copies the indicator and nests its Main
 * and Secondary values in a separate value dto.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Mappers.Stock
{
    internal static class SimpleIndicatorMapper
    {
        internal static ISimpleIndicatorDto ToDto(this ISimpleIndicator simpleIndicator)
        {
            ISimpleIndicatorDto result = default(ISimpleIndicatorDto);

            // A null indicator yields null rather than an empty dto.
            if (!ReferenceEquals(simpleIndicator, null))
            {
                result = new SimpleIndicatorDto()
                {
                    Indicator = simpleIndicator.Indicator,
                    Value = new SimpleIndicatorValueDto()
                    {
                        Main = simpleIndicator.Main,
                        Secondary = simpleIndicator.Secondary
                    }
                };
            }

            return result;
        }
    }
}
