/*
 * Accepts only integer identifiers strictly greater than zero, because 0 is passed as the
 * comparison bound: 1 passes, while 0 and negative values fail.
 */
using FluentValidation.Validators;

namespace GarteVia.Core.SqlData.Validators
{
    /// <summary>
    /// Валидатор для проверки идентификаторов
    /// </summary>
    public class IdValidator<T> : GreaterThanValidator<T, int>, IIdValidator
    {
        public override string Name => "IdValidator";
        public IdValidator() : base(0)
        {
        }
    }
}
