using System;
using DevComponents.DotNetBar;

namespace ElnoRa
{
    /// <summary>
    /// Classe permettant de gérer le zoom en fonction d'un slider (DotNetBar)
    /// </summary>
    public class ZoomSliderManager : IDisposable
    {
        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="sliderItem">Slider que l'on veut manager pour le zoom</param>
        /// <exception cref="ArgumentNullException"></exception>
        public ZoomSliderManager(SliderItem sliderItem)
        {
            // The centre point is computed from the slider range, so VALUE_MIN and VALUE_MAX alone
            // fix where the 100 % zoom sits. With 0 and 20000 it is 10000.
            if (sliderItem == null) throw new ArgumentNullException();
            m_ZoomCenterPoint = (Int32) Math.Round((VALUE_MIN + VALUE_MAX) / 2d);
            m_SliderItem = sliderItem;
            m_SliderItem.Minimum = VALUE_MIN;
            m_SliderItem.Maximum = VALUE_MAX;
            m_SliderItem.TrackMarker = true;
            m_SliderItem.Step = VALUE_STEP;
            // The handler is attached before the first Value is set, so that assignment goes
            // through the same mapping as a user move.
            m_SliderItem.ValueChanged += m_SliderItem_ValueChanged;
            m_SliderItem.Value = m_ZoomCenterPoint;
        }

        #endregion

        #region Variable privée

        /// <summary>
        /// Slider que l'on gère pour le zoom
        /// </summary>
        private SliderItem m_SliderItem;

        /// <summary>
        /// Valeur minimum du slider
        /// </summary>
        private const int VALUE_MIN = 0;

        /// <summary>
        /// Valeur maximum du slider
        /// </summary>
        private const int VALUE_MAX = 20000;

        /// <summary>
        /// Pas du slider
        /// </summary>
        private const int VALUE_STEP = 1000;

        /// <summary>
        /// Valeur du milieu du slider
        /// </summary>
        private int m_ZoomCenterPoint = -1;

        /// <summary>
        /// Valeur réel de la valeur de zoom au centre
        /// </summary>
        private double m_CenterValue = 100d;

        /// <summary>
        /// Valeur réelle minimum du zoom
        /// </summary>
        private double m_MinValue = 5d;

        /// <summary>
        /// Valeur réelle maximum du zoom
        /// </summary>
        private double m_MaxValue = 5000d;

        /// <summary>
        /// Valeur réelle actuelle du zoom
        /// </summary>
        private double m_Value = 100d;

        /// <summary>
        /// Event d'attachement à la fonction que l'on veut appeler quand le zoom change
        /// </summary>
        private EventHandler m_ValueChanged;

        #endregion

        #region Fonction privée

        /// <summary>
        /// Fonction appelé lorsque la valeur du slider change
        /// </summary>
        /// <param name="sender">.</param>
        /// <param name="e">.</param>
        private void m_SliderItem_ValueChanged(object sender, EventArgs e)
        {
            ManagerSliderValueChange();
        }

        /// <summary>
        /// Fonction de gestion quand la valeur du slider change
        /// </summary>
        private void ManagerSliderValueChange()
        {
            // The exact points (centre, max, min) are tested before the interpolations. Those
            // points then map straight to the stored zoom values with no rounding.
            if (m_SliderItem.Value == m_ZoomCenterPoint)
            {
                //Valeur du slider qui correspond à la valeur du milieu 
                Value = m_CenterValue;
            }
            else if (m_SliderItem.Value == VALUE_MAX)
            {
                //Valeur du slider qui correspond à la valeur maximum
                Value = m_MaxValue;
            }
            else if (m_SliderItem.Value == VALUE_MIN)
            {
                //Valeur du slider qui correspond à la valeur minimum
                Value = m_MinValue;
            }
            else if (m_SliderItem.Value > VALUE_MIN)
            {
                //Valeur du slider qui correspond à une valeur entre 0 et le point du milieu
                if (m_SliderItem.Value < m_ZoomCenterPoint)
                {
                    // This is the lower half, a linear scale from m_MinValue to m_CenterValue.
                    // Slider 5000 gives 0.5 * (100 - 5) + 5 = 52.5, which Math.Round turns into 52
                    // (to even).
                    double pourcentTheoric = (m_SliderItem.Value - (double) VALUE_MIN)/
                                             (m_ZoomCenterPoint - (double) VALUE_MIN);
                    double baseValue = m_CenterValue - m_MinValue;
                    // The zoom is rounded to a whole percentage even though Value is a double.
                    Value = (Int32) Math.Round((pourcentTheoric*baseValue) + m_MinValue);
                }
                    //Valeur du slider qui correspond à une valeur entre le point du milieu et le max
                else if (m_SliderItem.Value > m_ZoomCenterPoint && m_SliderItem.Value < VALUE_MAX)
                {
                    // This is the upper half, a separate linear scale from m_CenterValue to
                    // m_MaxValue, so each slider unit covers far more zoom here. Slider 15000
                    // gives 0.5 * (5000 - 100) + 100 = 2550.
                    double pourcentTheoric = (((double) m_SliderItem.Value - m_ZoomCenterPoint)/
                                              ((double) VALUE_MAX - m_ZoomCenterPoint));
                    double baseValue = (m_MaxValue - m_CenterValue);
                    Value = (Int32) Math.Round((pourcentTheoric*baseValue) + m_CenterValue);
                }
            }
        }

        /// <summary>
        /// Fonction de gestion quand la valeur du zoom change
        /// </summary>
        private void ManagerValueChange()
        {
            // This is the inverse of ManagerSliderValueChange. A zoom outside [m_MinValue,
            // m_MaxValue] matches no branch and leaves the slider where it is.
            if (m_Value == m_CenterValue)
            {
                //Valeur du slider qui correspond à la valeur du milieu 
                m_SliderItem.Value = m_ZoomCenterPoint;
            }

            else if (m_Value == m_MaxValue)
            {
                //Valeur du slider qui correspond à la valeur maximum
                m_SliderItem.Value = VALUE_MAX;
            }

            else if (m_Value == m_MinValue)
            {
                //Valeur du slider qui correspond à la valeur minimum
                m_SliderItem.Value = VALUE_MIN;
            }

            else if (m_Value > m_MinValue)
            {
                //Valeur du slider qui correspond à une valeur entre 0 et le point du milieu
                if (m_Value < m_CenterValue)
                {
                    // Zoom 52 gives (52 - 5) / 95 * 10000, about 4947.4, so the slider goes to
                    // 4947. Going back from there gives 52 again, not 52.5.
                    double pourcentTheoric = (m_Value - m_MinValue)/(m_CenterValue - m_MinValue);
                    double baseValue = m_ZoomCenterPoint - VALUE_MIN;
                    m_SliderItem.Value = (Int32) Math.Round((pourcentTheoric*baseValue) + VALUE_MIN);
                }
                    //Valeur du slider qui correspond à une valeur entre le point du milieu et le max
                else if (m_Value > m_CenterValue && m_Value < m_MaxValue)
                {
                    double pourcentTheoric = ((m_Value - m_CenterValue)/(m_MaxValue - m_CenterValue));
                    double baseValue = (VALUE_MAX - m_ZoomCenterPoint);
                    m_SliderItem.Value = (Int32) Math.Round((pourcentTheoric*baseValue) + m_ZoomCenterPoint);
                }
            }
        }

        #endregion

        #region Propriété

        /// <summary>
        /// Valeur qui est le coeur du zoom
        /// </summary>
        public double CenterValue
        {
            get { return m_CenterValue; }
            set
            {
                // Assigning the same value does nothing. Otherwise the slider would be
                // repositioned for no change.
                if (m_CenterValue != value)
                {
                    // The centre must stay strictly between min and max, or one half of the scale
                    // would have a zero or negative span. Out-of-range values are ignored
                    // silently.
                    if (value >= m_MaxValue) return;
                    if (value <= m_MinValue) return;
                    m_CenterValue = value;
                    ManagerValueChange();
                }
            }
        }


        /// <summary>
        /// Valeur minimum de l'échelle de zoom
        /// </summary>
        public double MinValue
        {
            get { return m_MinValue; }
            set
            {
                // Changing a bound only repositions the slider for the current zoom. m_Value
                // itself is not clamped to the new range.
                if (m_MinValue != value)
                {
                    m_MinValue = value;
                    ManagerValueChange();
                }
            }
        }

        /// <summary>
        /// Valeur maximum de l'échelle de zoom
        /// </summary>
        public double MaxValue
        {
            get { return m_MaxValue; }
            set
            {
                if (m_MaxValue != value)
                {
                    m_MaxValue = value;
                    ManagerValueChange();
                }
            }
        }

        /// <summary>
        /// Valeur actuel du zoom
        /// </summary>
        public double Value
        {
            get { return m_Value; }
            set
            {
                // This equality test ends the round trip. ManagerValueChange moves the slider, the
                // slider handler may assign Value again, and only a differing value goes further.
                if (m_Value != value)
                {
                    m_Value = value;
                    // The slider is moved before listeners are notified, so they see both in
                    // agreement.
                    ManagerValueChange();
                    OnValueChanged();
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Event d'attachement à la fonction que l'on veut appeler quand le zoom change
        /// </summary>
        public event EventHandler ValueChanged
        {
            add { m_ValueChanged += value; }
            remove { m_ValueChanged -= value; }
        }

        #endregion

        #region Méthode virtuelles

        /// <summary>
        /// Fonction qui dit que la valeur a changé
        /// </summary>
        protected virtual void OnValueChanged()
        {
            if (m_ValueChanged != null)
                m_ValueChanged(this, new EventArgs());
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Fonction qui nettoie tous les objets
        /// </summary>
        public void Dispose()
        {
            // Only the slider subscription is removed. The slider itself is not disposed, since it
            // belongs to the caller.
            if (m_SliderItem != null)
            {
                m_SliderItem.ValueChanged -= m_SliderItem_ValueChanged;
            }
        }

        #endregion
    }
}
