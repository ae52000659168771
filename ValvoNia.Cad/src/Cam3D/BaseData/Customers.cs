/*
 * Models customers as a list of Customer items. Each Customer is itself a list whose children
 * include a CustomerAddresses entry. Customers deep-copies itself by cloning every customer, and
 * it offers linear lookups by equality, by name or by code. A Customer's Name sets its key, which
 * falls back to the type name plus the id when the name is empty. The Addresses property finds or
 * replaces the child held under the CustomerAddress item type, and GetAddresses flattens that
 * child into plain Address objects. Equality compares only Name and Description.
 */
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class Customers : Cam3DList<Customer>
    {
        public override System.Collections.Generic.List<Customer> Items
        {
            get
            {
                // Returns a fresh list holding the same Customer objects, so adding to it or
                // removing from it leaves this collection unchanged.
                return new List<Customer>(this);
            }
        }

        public Customers()
            : base(ItemType.Customer)
        {
        }

        public Customers(Customers clone)
            : base(clone)
        {
            // Each customer is cloned, together with its children, so the copy can be edited
            // independently.
            for (var i = 0; i < clone.Count; ++i)
            {
                Add((Customer)clone[i].Clone());
            }
        }

        public override object Clone()
        {
            return new Customers(this);
        }

        /// <summary>
        /// Returns the stored customer whose Name and Description equal the argument's, which is
        /// not necessarily the same object, or null.
        /// </summary>
        new public Customer FindItem(Customer customer)
        {
            foreach (var item in this)
            {
                if (item == customer)
                    return item;
            }
            return null;
        }

        public Customer FindByName(string customerName)
        {
            foreach (Customer item in this)
            {
                if (item.Name == customerName)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Code plays no part in equality, so this is the only lookup on it here; the match is
        /// ordinal and case-sensitive, and the first hit is returned.
        /// </summary>
        public Customer FindByCode(string code)
        {
            foreach (Customer item in this)
            {
                if (item.Code == code)
                    return item;
            }
            return null;
        }
    }

    [System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}]")]
    public sealed class Customer : Cam3DList<ICam3DItem>
    {
        public string Name 
        {
            get { return name; }
            set 
            { 
                name = value;
                // A non-empty name is the key; an empty or null one yields the type name plus the
                // id, such as Customer3 for id 3.
                if (!string.IsNullOrEmpty(value))
                {
                    key = value;
                    isKeyDefined = true;
                }
                else
                {
                    isKeyDefined = false;
                    key = System.Enum.GetName(typeof (ItemType), this.itemType) + this.id.ToString();
                }
            }
        }

        public string Description { 
            get { return description; }
            set { description = value; } 
        }

        public string Code { 
            get { return code; }
            set { code = value; } 
        }

        public string VatCode { 
            get { return vatCode; } 
            set { vatCode = value; } 
        }

        public string Comment1 {
            get { return comment1; }
            set { comment1 = value; }
        }

        public string Comment2 {
            get { return comment2; }
            set { comment2 = value; }
        }

        public CustomerAddresses Addresses
        {
            get
            {
                // Takes the child that GetItemByType returns for the CustomerAddress type and
                // casts it to CustomerAddresses; the result is null when there is no such child.
                var item = GetItemByType(ItemType.CustomerAddress);
                if (item != null)
                    return (CustomerAddresses)item;
                return null;
            }
            set
            {
                // If an address child exists, it is replaced in place and keeps its position;
                // otherwise value is appended as a new child.
                var index = GetItemIndexByType(ItemType.CustomerAddress);
                if (index > -1)
                {
                    SetItem(index, value);
                }
                else
                {
                    Add(value);
                }
            }
        }

        string name;
        string description;
        string code;
        string vatCode;
        string comment1;
        string comment2;

        public Customer()
            : base(ItemType.Customer)
        {
            name = string.Empty;
            description = string.Empty;
            code = string.Empty;
            vatCode = string.Empty;
            comment1 = string.Empty;
            comment2 = string.Empty;
            // Every customer built this way starts with one empty CustomerAddresses child.
            Add(new CustomerAddresses());
        }

        public Customer(string name)
            : this()
        {
            // Writes the field directly instead of using the Name property, so the key is not set
            // from this name here.
            this.name = name;
        }

        /// <summary>
        /// Copies each string field only when it is non-null, then clones every child item,
        /// including the address list, into the new customer.
        /// </summary>
        public Customer(Customer clone)
        {
            if (clone.Name != null)
                name = (string)clone.Name.Clone();

            if (clone.Description != null)
                description = (string)clone.Description.Clone();

            if (clone.Code != null)
                code = (string)clone.Code.Clone();

            if(clone.VatCode != null)
                vatCode = (string)clone.VatCode.Clone();

            if (clone.Comment1 != null)
                comment1 = (string)clone.Comment1.Clone();

            if (clone.Comment2 != null)
                comment2 = (string)clone.Comment2.Clone();

            for (var i = 0; i < clone.Count; ++i)
            {
                // Children are cloned, so the copy's address list is independent of the source's
                // list.
                Add((ICam3DItem)clone[i].Clone());
            }
        }

        public override object Clone()
        {
            return new Customer(this);
        }

        public static bool operator ==(Customer left, Customer right)
        {
            // Casting to object keeps the null tests as reference comparisons and avoids recursing
            // into this operator.
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;
            // Code, VatCode and the two comments are ignored, so customers that differ only in
            // those fields compare equal.
            if (left.Name != right.Name)
                return false;
            if (left.Description != right.Description)
                return false;
            return true;
        }

        public static bool operator !=(Customer left, Customer right)
        {
            return !(left == right);
        }

        public bool Equals(Customer other)
        {
            return (this == other);
        }

        public override bool Equals(object other)
        {
            return ((other is Customer) &&
                (this == (Customer)other));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns null both when there is no address child and when it is empty, so callers must
        /// check for null and not only for an empty list. A non-empty address list can still give
        /// an empty result when every GetAddress call returns null.
        /// </summary>
        public List<Address> GetAddresses()
        {
            List<Address> addressList;
            if (this.Addresses == null)
                return null;
            if (this.Addresses.Count == 0)
                return null;
            addressList = new List<Address>();
            // The foreach casts each entry to CustomerAddress, so an element of another type
            // throws InvalidCastException.
            foreach (CustomerAddress customerAddress in this.Addresses)
            {
                Address address = customerAddress.GetAddress();
                // Null addresses are dropped, so the result can be shorter than Addresses.Count.
                if (address != null)
                    addressList.Add(address);
            }
            return addressList;
        }
    }
}
