/*
 * Holds one error record of a nestbar error type, a message and an optional PceId, all set once by
 * the constructor and exposed only through read-only properties.
 */
using ValvoNia.Base;
using TradCombos = ValvoNia.Base.TradCombos;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public class CheckError
    {
        public string Message { get => mMessage; }
        public TradCombos.NestbarErrorTypeValue Type { get => mType; }
        public int? PceId { get => mPceId; }

        private TradCombos.NestbarErrorTypeValue mType;
        private string mMessage;
        private int? mPceId;

        /// <summary>
        /// Leaving out pceId sets PceId to null.
        /// </summary>
        public CheckError(TradCombos.NestbarErrorTypeValue type, string message, int? pceId = null)
        {
            this.mType = type;
            this.mMessage = message;
            this.mPceId = pceId;
        }
    }
}
