/*
 * Cycles through an array of LanguageImageItem objects as a slideshow, advancing every ten seconds
 * from a one-shot System.Timers.Timer. Callers Load an array while stopped, then Run, Pause, Stop
 * or step with Next and Previous. Run, Stop, Next and Previous raise CurrentImageChanged when they
 * act. The state field, the selected index and the timer are shared between caller threads and the
 * timer callback, which runs on a thread pool thread, so subscribers may be called off the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Timers;

namespace ElnoRa.SpInfo
{
    internal sealed class ImagesManager : IDisposable
    {
        private enum State
        {
            Stopped,
            Running,
            Pause,
        }

        /// <summary>
        /// Null whenever nothing usable is loaded; a null array and an empty array passed to Load
        /// both end up here as null.
        /// </summary>
        private LanguageImageItem[] imagesForCurrentLanguage;
        /// <summary>
        /// Stopped means no image is selected and the timer is off; Pause keeps the index but stops
        /// the timer.
        /// </summary>
        private State etat = State.Stopped;
        private bool imagesLoaded = false;
        /// <summary>
        /// Holds -1 while Stopped; otherwise it is a valid index into imagesForCurrentLanguage.
        /// </summary>
        private int selectedImageIndex = - 1;
        private Timer timer = null;
        public bool HaveImage
        {
            get { return imagesForCurrentLanguage != null && imagesForCurrentLanguage.Length > 0; }
        }
        public LanguageImageItem CurrentImage
        {
            get 
            {
                // Only non-Stopped states guarantee a valid index, since Run sets it to 0 when
                // leaving Stopped and Stop resets it to -1.
                if (etat != State.Stopped)
                    return imagesForCurrentLanguage[selectedImageIndex];
                else
                    return null;
            }
        }
        public int SelectedImageIndex
        {
            get { return selectedImageIndex; }
        }
        public bool IsRunning
        {
            get { return etat != State.Stopped; }
        }

        private EventHandler currentImageChanged;
        public event EventHandler CurrentImageChanged
        {
            // Compare-and-swap loop: it retries if another thread replaced the delegate between
            // the read and the write, so concurrent subscriptions are not lost.
            add 
            {
                EventHandler original;
                EventHandler newDelegate;
                do
                {
                    original = currentImageChanged;
                    newDelegate = (EventHandler)Delegate.Combine(original, value);
                } while (System.Threading.Interlocked.CompareExchange(ref currentImageChanged, newDelegate, original) != original);
            }
            remove
            {
                EventHandler original;
                EventHandler newDelegate;

                do
                {
                    original = currentImageChanged;
                    newDelegate = (EventHandler)Delegate.Remove(original, value);
                } while (System.Threading.Interlocked.CompareExchange(ref currentImageChanged, newDelegate, original) != original);
            }
        }
        #region Constructor
        public ImagesManager()
        {
            // A 10000 ms interval with AutoReset off makes the timer fire once per Start; Next and
            // Previous restart it after each change, which produces the repeating cycle.
            timer = new Timer();
            timer.Elapsed += timerEvent;
            timer.Interval = 10000;
            timer.AutoReset = false;
        }
        #endregion

        #region Private method
        /// <summary>
        /// Runs on a thread pool thread; a tick that arrives after Pause or Stop does nothing
        /// because the state is checked first.
        /// </summary>
        private void timerEvent(object sender, ElapsedEventArgs e)
        {
            if (etat == State.Running)
                this.Next();
        }
        private void RaiseImageChanged()
        {
            // Copying to a local keeps a concurrent removal from turning the field null between
            // the check and the call.
            EventHandler handler = this.currentImageChanged;
            if (handler != null)
                handler(this, new EventArgs());
        }
        #endregion

        #region Public method
        public void Run()
        {
            // Requires a prior successful Load, and a second Run while running is ignored.
            // Resuming from Pause keeps the current index; only starting from Stopped goes back to
            // image 0.
            if (imagesLoaded && etat != State.Running)
            {
                if (etat == State.Stopped)
                {
                    this.selectedImageIndex = 0;
                }
                etat = State.Running;
                RaiseImageChanged();
                timer.Start();
            }
        }
        public void Stop()
        {
            if (etat != State.Stopped)
            {
                // In Pause the timer is already stopped.
                if (etat == State.Running)
                    timer.Stop();
                etat = State.Stopped;
                this.selectedImageIndex = -1;
                RaiseImageChanged();
            }
        }
        public void Pause()
        {
            if (etat == State.Running)
            {
                timer.Stop();
                etat = State.Pause;
            }
        }
        /// <summary>
        /// Throws ImagesManagerException unless stopped, so the array never changes under a running
        /// or paused slideshow.
        /// </summary>
        public void Load(LanguageImageItem[] images)
        {
            if (etat == State.Stopped)
            {
                if (images == null)
                {
                    imagesForCurrentLanguage = null;
                    imagesLoaded = false;
                }
                else if (images.Length == 0)
                {
                    imagesForCurrentLanguage = null;
                    imagesLoaded = false;
                }
                else
                {
                    imagesForCurrentLanguage = images;
                    imagesLoaded = true;
                }
            }
            else
                throw new ImagesManagerException();
        }
        public void Next()
        {
            // With a single image nothing happens, so the one-shot timer is not restarted and that
            // image stays shown. While paused, stepping still restarts the timer, but its tick is
            // ignored until Run.
            if (etat != State.Stopped && imagesForCurrentLanguage.Length > 1)
            {
                timer.Stop();
                int nextIndex = selectedImageIndex + 1;
                // Wraps around: with 3 images, index 2 goes to 0.
                if ((nextIndex < imagesForCurrentLanguage.Length))
                    selectedImageIndex = nextIndex;
                else
                    selectedImageIndex = 0;
                RaiseImageChanged();
                timer.Start();
            }
        }
        public void Previous()
        {
            if (etat != State.Stopped && imagesForCurrentLanguage.Length > 1)
            {
                timer.Stop();
                int previousIndex = selectedImageIndex - 1;
                // Wraps around: with 3 images, index 0 goes to 2.
                if (previousIndex < 0)
                    selectedImageIndex = imagesForCurrentLanguage.Length - 1;
                else
                    selectedImageIndex = previousIndex;
                RaiseImageChanged();
                timer.Start();
            }
        }
        #endregion

        #region IDisposable
        private bool disposed = false;
        public void Dispose()
        {
            if (!this.disposed)
            {
                // Stop must come first: it puts the state back to Stopped, which Load(null) needs
                // in order not to throw.
                this.Stop();
                if (this.timer != null)
                {
                    // Unhooking the handler before disposal keeps later ticks from reaching
                    // timerEvent.
                    this.timer.Elapsed -= this.timerEvent;
                    this.Load(null);
                    this.timer.Dispose();
                    this.timer = null;
                }

                this.disposed = true;
            }
        }
        #endregion
    }
}
