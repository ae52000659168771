/*
 * Serializable snapshot of three plate nesting settings kept in the static Param class, so they
 * can travel by value over a remoting channel. FromParams copies the current values out, and
 * UpdateParams writes a received copy back.
 */
using System;

namespace ValvoNia.Base.Remoting
{
    [Serializable]
    public class RemotingPlateNestingParams
    {
        public bool MetDeleteOffcuts { get; set; }
        public double ProfileThicknessTolerance { get; set; }
        public bool MetAutoCheckAgiFile { get; set; }


        public static RemotingPlateNestingParams FromParams()
        {
            return new RemotingPlateNestingParams
            {
                MetDeleteOffcuts = Param.MetDeleteOffcuts,
                ProfileThicknessTolerance = Param.ProfileThicknessTolerance,
                MetAutoCheckAgiFile = Param.MetAutoCheckAgiFile
            };
        }

        public static void UpdateParams(RemotingPlateNestingParams plateNestingParams)
        {
            // The null check runs before any assignment, so a null argument leaves all three Param
            // values unchanged.
            if (plateNestingParams == null)
            {
                throw new ArgumentNullException("plateNestingParams");
            }
            Param.MetDeleteOffcuts = plateNestingParams.MetDeleteOffcuts;
            Param.ProfileThicknessTolerance = plateNestingParams.ProfileThicknessTolerance;
            Param.MetAutoCheckAgiFile = plateNestingParams.MetAutoCheckAgiFile;
        }
    }
}
