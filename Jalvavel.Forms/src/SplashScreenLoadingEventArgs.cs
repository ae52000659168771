/*
 * Event data for a splash-screen loading step that also acts as a bindable model. Each settable
 * property raises PropertyChanged only when its value really changes, so listeners can refresh the
 * splash display. The object keeps the splash screen it was built for and a MultiThreading helper
 * that wraps it. Handlers can reach that helper through Invoker, and ShowExceptionMessage sends an
 * error display to the splash screen through it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
    public class SplashScreenLoadingEventArgs : EventArgs, INotifyPropertyChanged
    {
        private readonly FormSplashScreen _splashScreen;
        private readonly ValvoNia.UI.MultiThreading _invoker;
        private string _version;
        private string _userName;
        /// <summary>
        /// Starts as an empty string, while the other string fields start as null.
        /// </summary>
        private string _serialNumber = string.Empty;
        private int _progressValue;
        private bool _progressBarVisible;
        private string _stepString;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Version
        {
            get { return _version; }
            set
            {
                // Strings are compared by value, so assigning an equal string raises no event.
                if (_version != value)
                {
                    _version = value;
                    OnPropertyChanged(nameof(Version));
                }
            }
        }

        public string UserName
        {
            get { return _userName; }
            set
            {
                if (_userName != value)
                {
                    _userName = value;
                    OnPropertyChanged(nameof(UserName));
                }
            }
        }

        public string StepString
        {
            get { return _stepString; }
            set
            {
                if (_stepString != value)
                {
                    _stepString = value;
                    OnPropertyChanged(nameof(StepString));
                }
            }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                    OnPropertyChanged(nameof(SerialNumber));
                }
            }
        }

        public int ProgressValue
        {
            get { return _progressValue; }
            set
            {
                if (_progressValue != value)
                {
                    // Values outside 0–100 are ignored without error: setting 150 keeps the old
                    // value and raises nothing.
                    if (value >= 0 && value <= 100)
                    {
                        _progressValue = value;
                        OnPropertyChanged(nameof(ProgressValue));

                    }
                }
            }
        }

        public bool ProgressBarVisible
        {
            get { return _progressBarVisible; }

            set
            {
                if (_progressBarVisible != value)
                {
                    _progressBarVisible = value;
                    OnPropertyChanged(nameof(ProgressBarVisible));
                }
            }
        }

        public ValvoNia.UI.MultiThreading Invoker
        {
            get { return _invoker; }
        }

        public SplashScreenLoadingEventArgs(FormSplashScreen splashScreen)
        {
            _splashScreen = splashScreen;
            // One helper is built per args object, and it is bound to the splash screen given
            // here.
            _invoker = new ValvoNia.UI.MultiThreading(_splashScreen);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void ShowExceptionMessage(Exception ex, bool spLicenseConflictException, Delegate clearUsedModule)
        {
            // The lambda captures the three arguments and passes them unchanged to the splash
            // screen's own ShowExceptionMessage.
            _invoker.InvokeMethod(new MethodInvoker(() => _splashScreen.ShowExceptionMessage(ex, spLicenseConflictException, clearUsedModule)));
        }
    }
}
