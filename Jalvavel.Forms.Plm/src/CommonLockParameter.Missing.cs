// The lock parameter class that 053's carriage screen (FormCarriageManager) names for its lock's table and that no part holds, written from its caller.
namespace Jalvavel.Forms.Plm
{
    public static class CommonLockParameter
    {
        /// <summary>
        /// The table name the carriage screen's lock is placed under. No piece shows what it gives, so it throws.
        /// </summary>
        public static string GetLockVariableParameter()
        {
            throw new System.NotImplementedException("CommonLockParameter.GetLockVariableParameter: no piece shows the lock parameter it gives");
        }
    }
}
