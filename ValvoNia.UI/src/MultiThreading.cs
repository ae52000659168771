using ValvoNia.Base.Tools;
using System;
using System.Windows.Forms;

namespace ValvoNia.UI
{
    /// <summary>
    /// Класс, предоставляющий возможность взаимодействия с элементом в любом потоке.
    /// </summary>
    public partial class MultiThreading : Base.Controls.IInvoker
    {
        /// <summary>
        /// Элемент.
        /// </summary>
        private Control _control;

        /// <summary>
        /// Элемент.
        /// </summary>
        public Control Control
        {
            get
            {
                return _control;
            }
        }

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public MultiThreading()
            : this(null)
        {
        }

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="control">Элемент.</param>
        public MultiThreading(Control control)
        {
            // A given control wins; otherwise a window is looked up at construction time.
            if (control != null)
            {
                _control = control;
                return;
            }

            _control = GetActiveControl();
        }

        /// <summary>
        /// Получить активный элемент.
        /// </summary>
        /// <returns>Экземпляр класса <see cref="Control"/>, представляющий активный элемент.</returns>
        /// <remarks>
        /// Данные извлекаются через PInvoke, применяется функция <see langword="GetActiveWindow"/>.
        /// Также функция пытается извлечь первый элемент из коллекции <see cref="Application.OpenForms"/>, если предыдущие методы не увенчались успехом.
        /// </remarks>
        private static Control GetActiveControl()
        {
            Control activeControl = null;
            // Asks Windows for the active window of the calling thread; a zero handle is only
            // logged.
            var handle = WinApi.GetActiveWindow();
            if (handle != IntPtr.Zero)
            {
                activeControl = Control.FromHandle(handle);
            }
            else
            {
                Base.Log.WriteLine("Окно не получено.");
            }

            // The first open form takes precedence over the active window, which is returned only
            // when no forms are open.
            if (Application.OpenForms.Count > 0)
            {
                return Application.OpenForms[0];
            }
            else
            {
                return activeControl;
            }
        }

        /// <summary>
        /// Вызвать метод (<see cref="_control"/>).
        /// </summary>
        /// <param name="methodInvoker">Метод.</param>
        public void InvokeMethod(MethodInvoker methodInvoker)
        {
            // Lookup is retried lazily, because at construction there may not yet have been any
            // form.
            if (_control == null)
            {
                _control = GetActiveControl();
            }

            if (_control != null)
            {
                InvokeMethod(_control, methodInvoker);
                return;
            }

            // With no control at all, the action runs directly on the caller's thread.
            methodInvoker.Invoke();
        }

        /// <summary>
        /// Установить элемент.
        /// </summary>
        /// <param name="control">Элемент.</param>
        public void SetControl(Control control)
        {
            if (control != null)
            {
                _control = control;
                return;
            }

            _control = GetActiveControl();
        }

        /// <summary>
        /// Вызвать метод для элемента.
        /// </summary>
        /// <param name="control">Элемент.</param>
        /// <param name="methodInvoker">Метод.</param>
        public static void InvokeMethod(Control control, MethodInvoker methodInvoker)
        {
            // Without a pending cross-thread call the action runs at once on the current thread.
            if (control.InvokeRequired)
            {
                // Тут нет проверок на видимость элемента намеренно.
                if (!control.IsDisposed && control.IsHandleCreated)
                {
                    // Invoke is synchronous: the caller waits until the interface thread has run
                    // the action.
                    control.Invoke(methodInvoker);
                }
            }
            else
            {
                methodInvoker.Invoke();
            }
        }

        /// <summary>
        /// Shows that work is running on the element: the wait cursor, set on the interface thread
        /// (a progress API that Jalvavel.Forms.Data's message screens call; StopProgress ends it).
        /// </summary>
        public void StartProgress()
        {
            InvokeMethod(() => { if (_control != null) _control.UseWaitCursor = true; });
        }

        /// <summary>
        /// Ends what StartProgress shows.
        /// </summary>
        public void StopProgress()
        {
            InvokeMethod(() => { if (_control != null) _control.UseWaitCursor = false; });
        }

        /// <summary>
        /// Explicit implementation adapts a plain Action to MethodInvoker for the instance
        /// overload.
        /// </summary>
        void Base.Controls.IInvoker.InvokeMethod(Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            // The lambda captures action, so it is executed later on whichever thread InvokeMethod
            // chooses.
            InvokeMethod(() => action());
        }
    }
}
