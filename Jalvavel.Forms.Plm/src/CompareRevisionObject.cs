/*
 * Holds an ID, four revision numbers and a quantity, and treats two instances as equal when all
 * six fields match. Equals compares the fields one at a time, the == operator handles nulls before
 * deferring to Equals, and != negates ==.
 */
using System;

namespace Jalvavel.Forms.Plm
{
    public class CompareRevisionObject
    {
        private int _ID;
        private int _rev1;
        private int _rev2;
        private int _rev3;
        private int _rev4;
        private int _qty;
        public int ID { get { return _ID; } set { _ID = value; } }
        public int Rev1 { get { return _rev1; } set { _rev1 = value; } }
        public int Rev2 { get { return _rev2; } set { _rev2 = value; } }
        public int Rev3 { get { return _rev3; } set { _rev3 = value; } }
        public int Rev4 { get { return _rev4; } set { _rev4 = value; } }
        public int Quantity { get { return _qty; } set { _qty = value; } }

        public CompareRevisionObject() { }
        /// <summary>
        /// Arguments are stored in order into ID, Rev1 to Rev4 and Quantity.
        /// </summary>
        public CompareRevisionObject(int id, int rev1, int rev2, int rev3, int rev4, int qty)
        {
            _ID = id;
            _rev1 = rev1;
            _rev2 = rev2;
            _rev3 = rev3;
            _rev4 = rev4;
            _qty = qty;
        }
        public override bool Equals(object obj)
        {
            // The as cast yields null for a null argument or any object of another type, so both
            // end up returning false on the next line.
            CompareRevisionObject cro = obj as CompareRevisionObject;
            // Casting to object makes this a reference null check; the overloaded == would call
            // Equals again and recurse.
            if (((object)cro) == null) { return false; }
            if (!_rev1.Equals(cro.Rev1)) { return false; }
            if (!_rev2.Equals(cro.Rev2)) { return false; }
            if (!_rev3.Equals(cro.Rev3)) { return false; }
            if (!_rev4.Equals(cro.Rev4)) { return false; }
            if (!_ID.Equals(cro.ID)) { return false; }
            return _qty.Equals(cro.Quantity);
        }
        public static bool operator ==(CompareRevisionObject obj1, CompareRevisionObject obj2)
        {
            // Two nulls count as equal and exactly one null as unequal, so Equals is never called
            // on a null left side.
            if (((object)obj1) == null && ((object)obj2) == null) { return true; }
            if (((object)obj1) == null || ((object)obj2) == null) { return false; }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(CompareRevisionObject obj1, CompareRevisionObject obj2)
        {
            return !(obj1 == obj2);
        }
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
    }
}
