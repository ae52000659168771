/*
 * Draws a semi-transparent box with centred text over a control's client area, using the Graphics
 * the caller passes in from that control's paint handling. The constructor binds the overlay to
 * one control. BackColor, TextColor, MessageString and Enabled each store a new value only when it
 * differs and then invalidate the control, so the next paint shows the change. Draw does nothing
 * while Enabled is false, which is the initial state, and Dispose only clears the control
 * reference.
 */
using System;
using System.Windows.Forms;

namespace ValvoNia.UI
{
    /// <summary>
    /// Предоставляет возможность отображения сообщения на элементе (исключительно при вызове событий отрисовки).
    /// </summary>
    public class MessageOverlay : IDisposable
    {
        /// <summary>
        /// "Основа", на которой будет осуществляться рисование.
        /// </summary>
        private Control _control;

        /// <summary>
        /// Цвет фона сообщения. По умолчанию светло-серый (224, 223, 227).
        /// </summary>
        private System.Drawing.Color _backColor = System.Drawing.Color.FromArgb(224, 223, 227);

        /// <summary>
        /// Цвет текста сообщения. По умолчанию <see cref="System.Drawing.Color.Black"/>.
        /// </summary>
        private System.Drawing.Color _textColor = System.Drawing.Color.Black;

        /// <summary>
        /// Фон.
        /// </summary>
        public System.Drawing.Color BackColor
        {
            get
            {
                return _backColor;
            }

            set
            {
                // An equal colour returns early, so setting the same colour again causes no
                // repaint.
                if (!_backColor.Equals(value))
                {
                    _backColor = value;
                    // Invalidate only queues a repaint; the new colour appears when the control's
                    // paint handler calls Draw again.
                    _control.Invalidate();
                }
            }
        }

        /// <summary>
        /// Текст.
        /// </summary>
        public System.Drawing.Color TextColor
        {
            get
            {
                return _textColor;
            }

            set
            {
                if (!_textColor.Equals(value))
                {
                    _textColor = value;
                    _control.Invalidate();
                }
            }
        }

        /// <summary>
        /// Сообщение.
        /// </summary>
        private string _messageString = string.Empty;

        public string MessageString
        {
            get
            {
                return _messageString;
            }

            set
            {
                // The comparison is by string value, so assigning the same text again does not
                // repaint.
                if (value != _messageString)
                {
                    _messageString = value;
                    _control.Invalidate();
                }
            }
        }

        /// <summary>
        /// Отображать ли элемент.
        /// </summary>
        private bool _enabled = false;

        public bool Enabled
        {
            get
            {
                return _enabled;
            }

            set
            {
                // Turning the overlay off also invalidates, so the next paint draws the control
                // without the box.
                if (_enabled != value)
                {
                    _enabled = value;
                    _control.Invalidate();
                }
            }
        }

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="control">Элемент, на котором осуществляется рисование.</param>
        /// <exception cref="ArgumentNullException"><paramref name="control"/> равен <see langword="null"/>.</exception>
        public MessageOverlay(Control control)
        {
            if (control == null)
            {
                // Rejecting null here lets the setters and Draw use _control without checking it.
                throw new ArgumentNullException(nameof(control));
            }

            _control = control;
        }

        /// <summary>
        /// Нарисовать сообщение.
        /// </summary>
        /// <param name="g">Объект графики для рисования.</param>
        public void Draw(System.Drawing.Graphics g)
        {
            if (_enabled)
            {
                // The box is inset by one pixel on each side. For a 200×100 client area at 0,0 it
                // becomes X=1, Y=1, Width=198, Height=98.
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(
                    _control.ClientRectangle.X + 1,
                    _control.ClientRectangle.Y + 1,
                    _control.ClientRectangle.Width - 2,
                    _control.ClientRectangle.Height - 2);

                // An alpha of 100 out of 255 replaces any alpha in BackColor and keeps only its
                // RGB, so the control's own drawing shows through the fill.
                var fillColor = System.Drawing.Color.FromArgb(100, _backColor);
                // Both gradient colours are the same, so the 45° angle has no visible effect and
                // the fill is flat.
                using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, fillColor, fillColor, 45F))
                {
                    g.FillRectangle(brush, rect);
                }

                // A new 12-point Calibri font, string format and text brush are created on every
                // call and released by the using blocks.
                using (var font = new System.Drawing.Font("Calibri", 12))
                {
                    using (var format = new System.Drawing.StringFormat())
                    {
                        // Centring on both axes places the text in the middle of the inset box,
                        // and text that does not fit is laid out within that rectangle.
                        format.Alignment = System.Drawing.StringAlignment.Center;
                        format.LineAlignment = System.Drawing.StringAlignment.Center;
                        using (var textBrush = new System.Drawing.SolidBrush(_textColor))
                        {
                            g.DrawString(_messageString, font, textBrush, rect, format);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Освободить ресурсы.
        /// </summary>
        public void Dispose()
        {
            // Only the reference is cleared; the control itself is not disposed.
            _control = null;
        }
    }
}
