/*
 * Pairs a DrawingSequence value with a text code whose display text is looked up through
 * Traduction.TradWord on the first read of Text and then kept for later reads.
 */
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Feedback.Fabtrol
{
    public class DrawingSequenceType
    {
        private DrawingSequence _value;
        private string _textCode;
        private string _text;

        public int IntValue { get { return (int)_value; } }

        public DrawingSequence Value { get { return _value; } }

        public string Text
        {
            get
            {
                // The lookup is retried on every read while it keeps returning null.
                if (_text == null) _text = Traduction.TradWord(_textCode);

                return _text;
            }
        }

        public DrawingSequenceType(DrawingSequence value, string text)
        {
            _value = value;
            _textCode = text;
        }
    }
}
