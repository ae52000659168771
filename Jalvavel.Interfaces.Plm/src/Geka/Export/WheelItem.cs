/*
 * Pairs a one-character string with an integer Index; LoadDefaultWheelList builds a new bindable
 * list of letters, digits and four symbols on each call.
 */
using System;
using System.ComponentModel;

namespace Jalvavel.Interfaces.Plm.Geka.Export
{
    #region WheelItem

    [Serializable]
    public class WheelItem
    {
        #region Member variables

        private string _character;

        private int _index;

        #endregion

        #region Propreties
        
        public string Character
        {
            get { return _character; }
            set { _character = value; }
        }

        
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        #endregion

        public static BindingList<WheelItem> LoadDefaultWheelList()
        {
            BindingList<WheelItem> wheelList = new BindingList<WheelItem>();
            for (char letter = 'A'; letter <= 'Z'; letter++)
            {
                // Letters take indices 0 to 225 in steps of 9, e.g. 'C' gives 2 * 9 = 18.
                wheelList.Add(new WheelItem { Character = letter.ToString(), Index = (letter - 'A') * 9 });
            }

            for (char digit = '0'; digit <= '9'; digit++)
            {
                // 234 is 26 * 9, so digits continue the letter sequence: '0' is 234 and '9' is
                // 315.
                wheelList.Add(new WheelItem { Character = digit.ToString(), Index = 234 + (digit - '0') * 9 });
            }

            var specialCharString = "/$+-";
            for (int i = 0; i < specialCharString.Length; i++)
            {
                // 324 is 36 * 9, continuing after '9'; the four symbols get 324, 333, 342 and 351,
                // for 40 entries spaced 9 apart.
                wheelList.Add(new WheelItem { Character = specialCharString[i].ToString(), Index = 324 + (i * 9) });
            }

            return wheelList;
        }
    }
    #endregion
}
