/*
 * Holds one GuidPart at a fixed non-negative index, together with the GuidPartValue currently
 * chosen for it, and raises SelectedGuidChanged whenever a different selection is assigned.
 */
using System;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    public class GuidPartInstance
    {
        GuidPart _part;
        GuidPartValue _selectedGuid;
        int _index = -1;
        public GuidPartInstance(int index, GuidPart part)
        {
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            if (part == null)
            {
                throw new ArgumentNullException("part");
            }

            _index = index;
            _part = part;
        }
        public GuidPart Part
        {
            get { return _part; }
        }

        public GuidPartValue SelectedGuid
        {
            get { return _selectedGuid; }
            // The != compares references, since GuidPartValue defines no equality operator, so
            // assigning the same instance again raises no event, while assigning null after a
            // value does.
            set { if (_selectedGuid != value) { _selectedGuid = value; OnSelectedGuidChanged(); } }
        }

        public int Index=>_index;

        public event EventHandler SelectedGuidChanged;

        protected virtual void OnSelectedGuidChanged()
        {
            if (SelectedGuidChanged != null)
                SelectedGuidChanged(this, new EventArgs());
        }
    }
}
