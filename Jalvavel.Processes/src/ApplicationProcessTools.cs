namespace Jalvavel.Processes
{
	using System;
	
	/// <summary>
    /// Application process static methods.
    /// </summary>
    public static class ApplicationProcessTools
    {
        /// <summary>
        /// Other-version name: the step title a checker starts with, {0} its category and {1} its name (082's
        /// PlateNestingTechnosChecker); chosen, as 082's AutoMultiplicityChecker writes its start.
        /// </summary>
        public const string APPLICATION_PROCESS_STEP_NAME_ADAPTER = "{0} - {1}";

        /// <summary>
        /// Gets associated description
        /// from a given process type.
        /// </summary>
        /// <param name="type">The process type</param>
        /// <returns>Associated description.</returns>
        public static ApplicationProcessDescriptionAttribute GetDescription(Type type)
        {
            // Inherited attributes are ignored here, so a subclass without its own description
            // returns null.
            var attributes = (ApplicationProcessDescriptionAttribute[])type.GetCustomAttributes(typeof(ApplicationProcessDescriptionAttribute), false);
            // Null means the type carries no description; callers must handle it.
            return (attributes.Length > 0) ? attributes[0] : null;
        }
        
		/// <summary>
		/// Retourne wether the type is valid.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns>True if the type is valid, False otherwise.</returns>
		public static bool IsValid(Type type)
		{
			// Unlike the description lookup, conditions are also gathered from base classes.
			var attributes = (ConditionalParamAttribute[])type.GetCustomAttributes(typeof(ConditionalParamAttribute), true);
			if (attributes != null)
			{
				foreach (var attribute in attributes)
				{
					// All conditions must hold; the first false one rejects the type, and a type
					// with none is always valid.
					if (!attribute.Value)
					{
						return false;
					}
				}
			}
			return true;
		}
    }
}
