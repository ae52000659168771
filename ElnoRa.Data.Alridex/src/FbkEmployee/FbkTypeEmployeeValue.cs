/*
 * Groups a list of FTEValue entries with settings for a default entry, and raises PropertyChanged
 * whenever any property is assigned. GetStringValue and ToString both join the entries whose id
 * differs from IdFbtDefault, each with its own separator. ToString returns DefaultToString instead
 * when the list is empty or IsDefaultValue is false. Copy builds a new instance through CopyFrom,
 * equality compares every field, and == routes through Equals after handling nulls.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ElnoRa.Data.Alridex.FbkEmployee
{
    public class FbkTypeEmployeeValue : INotifyPropertyChanged
    {
        private List<FTEValue> values;
        private string defaultToString = string.Empty;
        private int maxTimeDefault;
        /// <summary>
        /// Starts true, so once a fresh instance has entries, ToString keeps the joined entry text.
        /// </summary>
        private bool isDefaultValue = true;
        private int idFbtDefault;
        private SortedSet<int> fbkTypIds;

        public List<FTEValue> Values
        {
            get
            {
                return values;
            }

            set
            {
                values = value;
                OnPropertyChanged(nameof(Values));
            }
        }

        public string DefaultToString
        {
            get
            {
                return this.defaultToString;
            }

            set
            {
                this.defaultToString = value;
                OnPropertyChanged(nameof(DefaultToString));
            }
        }

        public int MaxTimeDefault
        {
            get
            {
                return maxTimeDefault;
            }

            set
            {
                maxTimeDefault = value;
                OnPropertyChanged(nameof(MaxTimeDefault));
            }
        }
        public bool IsDefaultValue
        {
            get
            {
                return this.isDefaultValue;
            }

            set
            {
                this.isDefaultValue = value;
                OnPropertyChanged(nameof(IsDefaultValue));
            }
        }

        public int IdFbtDefault
        {
            get
            {
                return this.idFbtDefault;
            }

            set
            {
                this.idFbtDefault = value;
                OnPropertyChanged(nameof(IdFbtDefault));
            }
        }

        public SortedSet<int> FbkTypIds
        {
            get
            {
                return fbkTypIds;
            }

            set
            {
                fbkTypIds = value;
                OnPropertyChanged(nameof(FbkTypIds));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public FbkTypeEmployeeValue()
        {
            // Starting with an empty list lets the loops, CopyFrom and the SequenceEqual in Equals
            // run on a fresh instance without a null list.
            Values = new List<FTEValue>();
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event field is null, so the check avoids a
            // NullReferenceException.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public string GetStringValue(bool trad = false)
        {
            string value = string.Empty;
            for (int id = 0; id < Values.Count; id++)
            {
                // Entries with the default id are left out: with ids 1, 2, 3 and IdFbtDefault 2,
                // only the first and third appear, joined by " | ".
                if(Values[id].IdFbt != IdFbtDefault)
                {
                    if(value.Length > 0)
                        value +=" | ";
                    value += Values[id];
                }
            }
            return  value;
        }

        public override bool Equals(object obj)
        {
            if (obj is FbkTypeEmployeeValue value)
            {
                // The id set is compared by reference, so an instance and its Copy, which share
                // the set, can still be equal.
                if (value.values.SequenceEqual(values) && value.fbkTypIds == fbkTypIds && value.DefaultToString == DefaultToString && value.isDefaultValue == isDefaultValue
                    && value.idFbtDefault == idFbtDefault
                    && value.maxTimeDefault == maxTimeDefault)
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            string sReturn = string.Empty;
            for (int id = 0; id < Values.Count; id++)
            {
                if (Values[id].IdFbt != IdFbtDefault)
                {
                    if (sReturn.Length > 0)
                        sReturn += " / ";
                    sReturn += Values[id];
                }
            }
            // With IsDefaultValue true and two non-default entries, the result is like "A 01:00h /
            // B 00:30h". An empty list, or IsDefaultValue false, discards that text and returns
            // DefaultToString.
            if(Values.Count == 0 || !isDefaultValue)
                sReturn = this.DefaultToString;
            return sReturn;
        }

        public void CopyFrom(FbkTypeEmployeeValue fteValue)
        {
            // A new list means that adding or removing entries here leaves the source list alone,
            // but the FTEValue objects and the FbkTypIds set stay shared with the source.
            Values = new List<FTEValue>();
            foreach (var f in fteValue.Values)
            {
                // Adding to the list directly raises no PropertyChanged; only the Values
                // assignment above does.
                Values.Add(f);
            }
            DefaultToString = fteValue.DefaultToString;
            IsDefaultValue = fteValue.isDefaultValue;
            MaxTimeDefault = fteValue.maxTimeDefault;
            FbkTypIds = fteValue.fbkTypIds;
            this.IdFbtDefault = fteValue.idFbtDefault;
        }

        public FbkTypeEmployeeValue Copy()
        {
            FbkTypeEmployeeValue cop = new FbkTypeEmployeeValue();
            cop.CopyFrom(this);
            return cop;
        }

        public static bool operator ==(FbkTypeEmployeeValue val1, FbkTypeEmployeeValue val2)
        {
            // Operands are cast to object so these null checks compare references instead of
            // calling this operator again and recursing. Once both are non-null, control falls
            // through to Equals.
            if ((object)val1 == null)
            {
                if ((object)val2 == null)
                    return true;
            }
            if ((object)val1 != null)
            {
                if ((object)val2 == null)
                    return false;
            }
            if ((object)val1 == null)
            {
                if ((object)val2 != null)
                    return false;
            }
            return val1.Equals(val2);
        }

        public static bool operator !=(FbkTypeEmployeeValue val1, FbkTypeEmployeeValue val2)
        {
            return !(val1 == val2);
        }
    }
}
