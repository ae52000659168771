/*
 * Custom attribute that carries one BomField value, given to its constructor and readable or
 * replaceable through Parent.
 */
using System;

namespace ValvoNia.Cad.Import.Nomenclature.Excel
{
    public class BomFieldParent : Attribute
    {
        private BomField parent;
        public BomField Parent
        {
            get { return parent; }
            set { this.parent = value; }
        }
        public BomFieldParent(BomField parent)
        {
            this.parent = parent;
        }

 
    }

}
