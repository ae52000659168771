using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// Part with Quantity virtual instances keyed by their index 0..Quantity-1, so each physical
    /// piece can receive its own guid.
    /// </summary>
    public class GuidPart : KeyedCollection<int, GuidPartInstance>
    {
        private GuidAssembly _assembly;

        private int _id = -1;
        public int Id
        {
            get { return _id; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
        }

        private int _quantity;
        public int Quantity
        {
            get { return _quantity; }
        }

        /// <summary>
        /// -1 marks an unset unit; the constructor rejects that value.
        /// </summary>
        private Unite _unit = (Unite)(-1);
        /// <summary>
        /// Candidate guid values for this part's instances; Load matches stored records against
        /// this list.
        /// </summary>
        private List<GuidPartValue> _guidList = new List<GuidPartValue>();
        public List<GuidPartValue> GuidList
        {
            get { return _guidList; }
        }

        private string _profileName;
        public string ProfileName
        {
            get { return _profileName; }
        }

        private string _materialName;
        public string MaterialName
        {
            get { return _materialName; }
        }

        private double _length;
        public double Length
        {
            get { return _length; }
        }

        private double _width;
        public double Width
        {
            get { return _width; }
        }

        private bool _masterPart;
        public bool MasterPart
        {
            get { return _masterPart; }
        }

        /// <summary>
        /// Same lock-free add/remove pattern as the assembly's event; raised whenever any
        /// instance's selection changes.
        /// </summary>
        private EventHandler _selectedGuidChanged;
        public event EventHandler SelectedGuidChanged
        {
            add
            {
                EventHandler handler2;
                EventHandler handler = _selectedGuidChanged;

                do
                {
                    handler2 = handler;
                    EventHandler combined = (EventHandler)Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _selectedGuidChanged, combined, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler handler = _selectedGuidChanged;

                do
                {
                    handler2 = handler;
                    EventHandler removed = (EventHandler)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _selectedGuidChanged, removed, handler2);
                }
                while (handler != handler2);
            }
        }

        public Unite Unit
        {
            get { return _unit; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GuidPart"/> class.
        /// </summary>
        /// <param name="assembly">Parent guid assembly.</param>
        /// <param name="id">Entry id of the guid part.</param>
        /// <param name="name">Name of the guid part.</param>
        /// <param name="quantity">Quantity of the guid part.</param>
        /// <param name="profileName">Profile name of the guid part.</param>
        /// <param name="materialName">Material name of the guid part.</param>
        /// <param name="length">Length of the guid part</param>
        /// <param name="width">Width of the guid part.</param>
        /// <param name="masterPart">Determines if the guid part is masterpart.</param>
        /// <param name="unit">Determines the unit of the guid part.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        ///		The parameter <paramref name="id"/> is less or equal zero.
        ///		- or -
        ///		The parameter <paramref name="quantity"/> is less or equal zero.
        ///		- or -
        ///		The parameter <paramref name="unit"/> is not set.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        ///		The parameter <paramref name="name"/> is null or has only whitespaces.
        ///		- or -
        ///		The parameter <paramref name="assembly"/> is null.
        /// </exception>
        public GuidPart(GuidAssembly assembly, int id, string name, int quantity, string profileName, string materialName, double length, double width, bool masterPart, Unite unit)
        {
            // Checks run in this order, so only the first failing argument is reported.
            if (id <= 0)
            {
                throw new ArgumentOutOfRangeException("id");
            }
            else if (quantity <= 0)
            {
                throw new ArgumentOutOfRangeException("quantity");
            }
            else if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException("name");
            }
            else if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }
            else if ((int)unit == -1)
            {
                throw new ArgumentOutOfRangeException("unit");
            }

            _assembly = assembly;
            _id = id;
            _name = name;
            _quantity = quantity;
            _profileName = profileName;
            _materialName = materialName;
            _length = length;
            _width = width;
            _masterPart = masterPart;
            _unit = unit;

            // Creates exactly quantity instances, e.g. quantity 3 gives keys 0, 1 and 2. Each
            // instance is subscribed once at creation; instances are not unsubscribed anywhere
            // shown.
            for (int i = 0; i < _quantity; i++)
            {
                GuidPartInstance instance = new GuidPartInstance(i, this);
                instance.SelectedGuidChanged += instance_SelectedGuidChanged;
                this.Add(instance);
            }
        }

        protected virtual void OnSelectedGuidChanged()
        {
            if (_selectedGuidChanged != null)
            {
                _selectedGuidChanged(this, new EventArgs());
            }
        }

        protected override int GetKeyForItem(GuidPartInstance item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // The key is the instance index, so indexing by int returns the instance with that
            // index, which here matches its position.
            return item.Index;
        }

        void instance_SelectedGuidChanged(object sender, EventArgs e)
        {
            OnSelectedGuidChanged();
        }

        /// <summary>
        /// <para>Validates the guid part.</para>
        /// <para>The guid part is valid if all guid part instances (virtual part instances that correspond to the quantity of the guid part) have a selected guid and every selected guid is unique.</para>
        /// </summary>
        /// <returns>true if the guid part is valid; otherwise, false.</returns>
        public bool Validate()
        {
            // Uniqueness uses GuidPartValue's own equality and hash code. Any unset instance or
            // repeated value makes the part invalid; e.g. quantity 2 with both instances holding
            // the same value fails.
            HashSet<GuidPartValue> guidHash = new HashSet<GuidPartValue>();

            foreach (GuidPartInstance instance in this)
            {
                if (instance.SelectedGuid == null)
                {
                    return false;
                }

                if (guidHash.Contains(instance.SelectedGuid))
                {
                    return false;
                }

                guidHash.Add(instance.SelectedGuid);
            }

            return true;
        }

        /// <summary>
        /// Resets all selected guids to null.
        /// </summary>
        public void Reset()
        {
            foreach (GuidPartInstance item in this)
            {
                // Each assignment may raise the instance's change event, so a reset can notify
                // listeners once per instance.
                item.SelectedGuid = null;
            }
        }
    }
}
