namespace ValvoNia.Base.Exceptions
{
    using System;

    /// <summary>
    /// Implementations mark an error as critical. TradMessage is read-only.
    /// </summary>
    public interface ITradException
    {
        Boolean Critical { get; set; }
        Boolean TradMessage { get; }
    }

    public enum ExceptionType
    {
        Warning = 0,
        Error = 1,

        /// <summary>Named only by ArcException, a piece of another version.</summary>
        Info = 2,

        /// <summary>Named by the Jalvavel.Solrozo.Base exceptions (a CAM application, folder, file or stock that is not there).</summary>
        Unexpected = 3,

        /// <summary>Named by NormeLin's (119) SQL exceptions: an operation the server stopped (timeout, lost connection, missing column or database).</summary>
        Aborted = 4,

        /// <summary>Named by NormeLin's (119) SQL exceptions for an error with no special handling.</summary>
        Normal = 5,

        /// <summary>Named by NormeLin's (119) metadata manager for an operation a locked row does not allow.</summary>
        IllegalOperation = 6,

        /// <summary>Named by ElnoRa's ImagesManagerException for a wrong argument; a value of its own.</summary>
        BadParameter = 7,

        /// <summary>Named by ValvoNia.Services.Cad's (055) ScribingComputationOptionsException; a value of its own.</summary>
        Default = 8,

        /// <summary>Named by Jalvavel.Forms' updater (120 src/Update) for a failure that stops the update; a value of its own.</summary>
        Fatal = 9,

        /// <summary>Named by Jalvavel.Forms' updater (120) and 082's CheckPartAutoProcessingException; a value of its own.</summary>
        Critical = 10,

        /// <summary>Named by 053's SiteLicenseException for a failed site-licence activation; a value of its own (chosen).</summary>
        Activation = 11,

        /// <summary>The name 082's BeltaZo data checker exceptions (DateExpirationExceptions) give Info.</summary>
        Information = Info,

        /// <summary>Named by the FabTrol export's (113) ExportErrorException for an error the user must act on; a value of its own (chosen).</summary>
        USER = 12,

        /// <summary>Named by 082's message checkers (MessageCheckers) for an exception of no type; a value of its own (chosen).</summary>
        None = 13,
    }
}
