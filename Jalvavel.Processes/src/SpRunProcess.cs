namespace Jalvavel.Processes
{
    using ProgramManager;

    /// <summary>
    /// Run application processs for new version.
    /// </summary>
    [ApplicationProcessDescription( "Run Process", "Generic" )]
    public class SpRunProcess : SpRunProcess<ProcessArgs>
    {
        /// <summary>
        /// Binds the generic run process to the default argument type.
        /// </summary>
        public SpRunProcess( int softStyle ) : base( softStyle ) { }
    }
}
