using System.Windows.Forms;

namespace ValvoNia.UI
{
    /// <summary>
    /// Предоставляет возможность работы со <see cref="ProgressBar"/> без необходимости <see langword="Invoke"/>.
    /// </summary>
    internal class ProgressBarManager
    {
        /// <summary>
        /// <see cref="ProgressBar"/>.
        /// </summary>
        private ProgressBar _pbar;

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="pbar"><see cref="ProgressBar"/>.</param>
        public ProgressBarManager(ProgressBar pbar)
        {
            // The bar is stored as given; every member below routes access through its owning
            // thread.
            _pbar = pbar;
        }

        /// <summary>
        /// Задать минимальное значение.
        /// </summary>
        /// <param name="value">Значение.</param>
        private void SetMinimumValue(int value)
        {
            _pbar.Minimum = value;
        }

        /// <summary>
        /// Получить минимальное значение.
        /// </summary>
        /// <returns>Значение.</returns>
        private int GetMinimumValue()
        {
            return _pbar.Minimum;
        }

        /// <summary>
        /// Получает или задает текущее минимальное значение.
        /// </summary>
        public int Minimum
        {
            get
            {
                // Reading from a background thread marshals to the interface thread and blocks
                // until the value is returned.
                if (_pbar.InvokeRequired)
                {
                    // Invoke returns object, so the boxed int is unboxed here; the empty array
                    // matches the parameterless delegate.
                    return (int)_pbar.Invoke(new GetValue(GetMinimumValue), new object[] { });
                }

                return _pbar.Minimum;
            }

            set
            {
                if (_pbar.InvokeRequired)
                {
                    // Setting from a background thread blocks the caller until the interface
                    // thread has applied the value.
                    _pbar.Invoke(new SetValue(SetMinimumValue), new object[] { value });
                    return;
                }

                // On the interface thread the value is set directly; ProgressBar itself rejects a
                // minimum below zero.
                _pbar.Minimum = value;
            }
        }

        /// <summary>
        /// Задать максимальное значение.
        /// </summary>
        /// <param name="value">Значение.</param>
        private void SetMaximumValue(int value)
        {
            _pbar.Maximum = value;
        }

        /// <summary>
        /// Получить максимальное значение.
        /// </summary>
        /// <returns>Значение.</returns>
        private int GetMaximumValue()
        {
            return _pbar.Maximum;
        }

        /// <summary>
        /// Получает или задает текущее максимальное значение.
        /// </summary>
        public int Maximum
        {
            get
            {
                if (_pbar.InvokeRequired)
                {
                    return (int)_pbar.Invoke(new GetValue(GetMaximumValue), new object[] { });
                }

                return _pbar.Maximum;
            }

            set
            {
                if (_pbar.InvokeRequired)
                {
                    // Same marshaling as Minimum; ProgressBar adjusts Minimum and Value when the
                    // new maximum is smaller than them.
                    _pbar.Invoke(new SetValue(SetMaximumValue), new object[] { value });
                    return;
                }

                _pbar.Maximum = value;
            }
        }

        /// <summary>
        /// Задать значение шага.
        /// </summary>
        /// <param name="value">Значение.</param>
        private void SetStepValue(int value)
        {
            _pbar.Step = value;
        }

        /// <summary>
        /// Получить значение шага.
        /// </summary>
        /// <returns>Значение.</returns>
        private int GetStepValue()
        {
            return _pbar.Step;
        }

        /// <summary>
        /// Получает или задает значение, с которым метод <see cref="PerformStep"/> добавит в строку выполнения.
        /// </summary>
        public int Step
        {
            get
            {
                if (_pbar.InvokeRequired)
                {
                    // Returns the step used by PerformStep, read on the owning thread.
                    return (int)_pbar.Invoke(new GetValue(GetStepValue), new object[] { });
                }

                return _pbar.Step;
            }

            set
            {
                if (_pbar.InvokeRequired)
                {
                    // Marshaled like the other setters so background work can change the step
                    // between calls to PerformStep.
                    _pbar.Invoke(new SetValue(SetStepValue), new object[] { value });
                    return;
                }

                _pbar.Step = value;
            }
        }

        /// <summary>
        /// Small private delegates give Invoke concrete types for the getters, setters and
        /// PerformStep.
        /// </summary>
        private delegate void SetValue(int Val);

        private delegate int GetValue();

        private delegate void Function();

        /// <summary>
        /// Perform step.
        /// </summary>
        public void PerformStep()
        {
            // Without a bar, PerformStep does nothing.
            if (_pbar != null)
            {
                if (_pbar.InvokeRequired)
                {
                    // Re-enters this same method on the interface thread, where InvokeRequired is
                    // false and the step is performed.
                    _pbar.Invoke(new Function(PerformStep));
                    return;
                }

                // Adds Step to Value; ProgressBar caps the result at Maximum, so extra steps stop
                // at the end.
                _pbar.PerformStep();
            }
        }
    }
}
