namespace NormeLin.Lib.Enums
{
    /// <summary>
    /// Profile categories
    /// </summary>
    public enum ProfileCategory
    {
        #region Channel

        /// <summary>
        /// C Channel.
        /// </summary>
        CChannel = 0,

        /// <summary>
        /// Standard Channel.
        /// </summary>
        StandardChannel,

        /// <summary>
        /// Bent Channel.
        /// </summary>
        BentChannel,

        #endregion

        #region I Beam

        /// <summary>
        /// I Beam.
        /// </summary>
        IBeam,

        /// <summary>
        /// I Standard Beam.
        /// </summary>
        StandardIBeam,

        /// <summary>
        /// Welded I Beam.
        /// </summary>
        WeldedIBeam,

        #endregion

        #region Angle

        /// <summary>
        /// Angle.
        /// </summary>
        Angle,

        /// <summary>
        /// Bent Angle.
        /// </summary>
        BentAngle,

        #endregion
        
        #region Tube, Pipe, Girder

        /// <summary>
        /// Rectangular tube.
        /// </summary>
        RectangularTube,

        /// <summary>
        /// Pipe.
        /// </summary>
        Pipe,

        /// <summary>
        /// Box girder.
        /// </summary>
        BoxGirder,

        #endregion

        #region Bar

        /// <summary>
        /// Round bar.
        /// </summary>
        RoundBar,

        /// <summary>
        /// Rectangular bar.
        /// </summary>
        RectangularBar,

        /// <summary>
        /// Hexagonal bar.
        /// </summary>
        HexagonalBar,

        #endregion

        #region T Beam

        /// <summary>
        /// T Beam.
        /// </summary>
        TBeam,

        /// <summary>
        /// T Standard Beam.
        /// </summary>
        StandardTBeam,

        #endregion

        #region Plate

        /// <summary>
        /// Plate.
        /// </summary>
        Plate,

        /// <summary>
        /// Tread plate.
        /// </summary>
        TreadPlate,

        /// <summary>
        /// Grating plate.
        /// </summary>
        GratingPlate,

        #endregion

        #region Flat

        /// <summary>
        /// Flat.
        /// </summary>
        Flat,

        /// <summary>
        /// Bulb flat.
        /// </summary>
        BulbFlat,

        #endregion

        #region Z Beam

        /// <summary>
        /// Z Beam.
        /// </summary>
        ZBeam,

        /// <summary>
        /// Bent Z Beam.
        /// </summary>
        BentZBeam,

        #endregion

        #region Bent Profile

        /// <summary>
        /// Hat profile.
        /// </summary>
        HatProfile,

        /// <summary>
        /// E1 bent profile.
        /// </summary>
        E1BentProfile,

        /// <summary>
        /// E2 bent profile.
        /// </summary>
        E2BentProfile,

        /// <summary>
        /// W bent profile.
        /// </summary>
        WBentProfile,

        /// <summary>
        /// CC bent channel.
        /// </summary>
        CcBentChannel,

        /// <summary>
        /// Z bent profile.
        /// </summary>
        ZzBentProfile,

        /// <summary>
        /// CW bent profile.
        /// </summary>
        CwBentProfile,

        /// <summary>
        /// CU bent profile.
        /// </summary>
        CuBentProfile,

	    /// <summary>
	    /// Unitary element (exemple : drywall suspension).
	    /// </summary>
	    UnitaryElement,

	    /// <summary>
	    /// Linear meter element (exemple : extruded).
	    /// </summary>
	    LinearMeterElement,

	    /// <summary>
	    /// Square meter element (exemple : drywall).
	    /// </summary>
	    SquareMeterElement,


        #endregion

        /// <summary>
        /// Custom profile.
        /// </summary>
        CustomProfile,

        // Categories of other versions' sections (063's BaseBar, BaseC, BaseChannel, BoxGirder); values chosen.
        GarlavelBar = 35, // chosen
        Channel = 36, // chosen
        ChannelS = 37, // chosen
        Unknown = 38, // chosen

    }
}
