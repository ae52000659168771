/*
 * Defines a prerequisite that checks whether the HOME environment variable equals HOMEDRIVE plus
 * HOMEPATH, reporting Ok when it does and Warning otherwise. The static factory pairs this check
 * with its label and passes both to the base constructor.
 */
using System;

namespace Jalvavel.RabbitMQInstall.RabbitMQServerVersion.UserProfile
{
    public class UserProfilePrerequisite : RabbitMQServerPrerequisite
    {
        #region Override(s)

        public override bool NeedSpecialLaunch
        {
            get { return this._needSpecialLaunch; }
            set { this._needSpecialLaunch = value; }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Starts true for every instance, so a special launch is required unless a caller sets the
        /// property to false.
        /// </summary>
        private bool _needSpecialLaunch = true;
        #endregion
        #region Constructors

        public UserProfilePrerequisite(string label, RabbitMQServerPrerequisite.PrerequisitChecking checking)
            : base(label, checking)
        {
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Gets the user path prerequisite.
        /// </summary>
        public static UserProfilePrerequisite GetUserPathPrerequisite()
        {
            string label = "UserPath updated for Rabbit commandline tools";
            RabbitMQServerPrerequisite.PrerequisitChecking checking = new RabbitMQServerPrerequisite.PrerequisitChecking(
                    delegate()
                    {
                        // A missing variable reads as null and concatenates as empty text, so when
                        // HOME is unset the comparison fails and the result is Warning.
                        if (Environment.GetEnvironmentVariable("HOMEDRIVE") + Environment.GetEnvironmentVariable("HOMEPATH")
                            == Environment.GetEnvironmentVariable("HOME"))
                        {
                            return RabbitMQServerPrerequisiteState.Ok;
                        }
                        return RabbitMQServerPrerequisiteState.Warning;
                    }
                );

            return new UserProfilePrerequisite(label, checking);
        }
        #endregion
    }
}
