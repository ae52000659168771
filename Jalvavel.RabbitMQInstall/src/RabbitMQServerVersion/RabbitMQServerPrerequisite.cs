/*
 * Pairs a display label with a delegate that evaluates one prerequisite and returns its state.
 * Both are fixed at construction, while NeedSpecialLaunch stays writable and defaults to false.
 */
using System;

namespace Jalvavel.RabbitMQInstall.RabbitMQServerVersion
{
    public class RabbitMQServerPrerequisite
    {
        string label;

        PrerequisitChecking check;

        public string Label
        {
            get { return label; }
            private set { label = value; }
        }

        public PrerequisitChecking Check
        {
            get { return check; }
            private set { check = value; }
        }

        bool needSpecialLaunch=false;
        public virtual bool NeedSpecialLaunch
        {
            get { return needSpecialLaunch; }
            set { needSpecialLaunch = value; }
        }

        /// <summary>
        /// The delegate is checked before the label, and a null or empty label throws
        /// ArgumentNullException.
        /// </summary>
        public RabbitMQServerPrerequisite(string label, PrerequisitChecking checking)
        {
            if (checking == null)
            {
                throw new ArgumentNullException(nameof(checking));
            }

            if (string.IsNullOrEmpty(label))
            {
                throw new ArgumentNullException(nameof(label));
            }

            Label = label;
            Check = checking;
        }

        /// <summary>
        /// It takes no arguments, so any input must be captured by the delegate itself.
        /// </summary>
        public delegate RabbitMQServerPrerequisiteState PrerequisitChecking();
    }
}
