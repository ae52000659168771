/*
 * A pair of settable path flags in which height control starts enabled and speed reduction starts
 * disabled, so a new instance means height control on.
 */
using ValvoNia;

namespace Jalvavel.Hmi.Models
{
    public class ModalPathFlags
    {
        private bool _heightControl = true;
        private bool _speedReduction;

        public bool HeightControl
        {
            get { return _heightControl; }
            set { _heightControl = value; }
        }
        public bool SpeedReduction
        {
            get { return _speedReduction; }
            set { _speedReduction = value; }
        }

    }
}
