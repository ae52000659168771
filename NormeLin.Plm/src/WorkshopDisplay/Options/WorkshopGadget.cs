using System;
using System.Xml.Serialization;

namespace NormeLin.Plm.WorkshopDisplay.Options
{
    /// <summary>
    /// Definuje widgetu, která se vykreslí v daném temlatu - Dokument/Vyvážení/Puvodní vizualizace...
    /// </summary>
    [Serializable]
    public class WorkshopGadget : WorkshopObject
    {        
        int dgaID;
        string buz;

        #region PUBLIC PROPERTIES
        /// <summary>
        /// Vazba na vie a s tím hazeným _gadget_id
        /// </summary>
        public int DGA_ID
        {
            // Unlike Time and Comment, the setter raises PropertyChanged even when the value
            // hasn't changed.
            get { return dgaID; }
            set
            {
                dgaID = value;

                OnPropertyChanged("DGA_ID");

            }
        }

        /// <summary>
        /// Jméno widgetu v uživatelském rozhraní - nepoužívá se pro XML serializaci
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get { return buz; }
            set
            {
                buz = value;
            }
        }
        #endregion

        #region OVERRIDEN METHODS
        /// <summary>
        /// Equal only for the same runtime type with the same DGA_ID; Name plays no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            WorkshopGadget compareObj = obj as WorkshopGadget;
            if (compareObj == null)
                return false;

            if (!base.Equals((WorkshopObject)obj))
                return false;

            return ((this.DGA_ID == compareObj.DGA_ID));
        }
        public override int GetHashCode()
        {
            // Combines the base hash with the DGA_ID hash via XOR.
            return base.GetHashCode() ^ this.DGA_ID.GetHashCode(); ;
        }
        #endregion
    }
}
