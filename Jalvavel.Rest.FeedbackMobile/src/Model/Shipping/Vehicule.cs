/*
 * Holds two shipping contracts. Vehicule describes a vehicle by its own id and name and two
 * registration strings, and it also carries its own copy of the class id, name, mode, weight,
 * length and volume. VehiculeClass holds only those class members. Nothing links the two at
 * runtime, so the class fields of a Vehicule are set on their own and are not checked against any
 * VehiculeClass.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    [DataContract(Namespace = "ShippingMobile", Name = "Vehicule")]
    [Description("Vehicule")]
    public class Vehicule
    {
        /// <summary>
        /// The id is a nullable int, so a vehicle with no id serializes as null rather than 0,
        /// while the double members below fall back to 0.
        /// </summary>
        private int? _vehicleId;
        [DataMember]
        public int? VehicleId
        {
            get { return _vehicleId; }
            set { _vehicleId = value; }
        }

        /// <summary>
        /// The Description texts here are French labels from System.ComponentModel, and the
        /// data-contract serializer ignores them.
        /// </summary>
        private string _vehicleName;
        [DataMember]
        [Description("Nom du vehicule.")]
        public string VehicleName
        {
            get { return _vehicleName; }
            set { _vehicleName = value; }
        }

        /// <summary>
        /// The class id is nullable like the vehicle id, so a vehicle can carry class fields with
        /// no class id set.
        /// </summary>
        private int? _vehicleClassId;
        [DataMember]
        [Description("Id de la classe du vehicule")]
        public int? VehicleClassId
        {
            get { return _vehicleClassId; }
            set { _vehicleClassId = value; }
        }

        private string _vehicleClassName;
        [DataMember]
        [Description("Nom de la classe du vehicule")]
        public string VehicleClassName
        {
            get { return _vehicleClassName; }
            set { _vehicleClassName = value; }
        }

        private string _vehicleClassMode;
        [DataMember]
        [Description("Mode.")]
        public string VehicleClassMode
        {
            get { return _vehicleClassMode; }
            set { _vehicleClassMode = value; }
        }

        /// <summary>
        /// Weight, length and volume have no units in code, and the Description text names only the
        /// quantity.
        /// </summary>
        private double _vehicleClassWeight;
        [DataMember]
        [Description("Poids du vehicule.")]
        public double VehicleClassWeight
        {
            get { return _vehicleClassWeight; }
            set { _vehicleClassWeight = value; }
        }

        private double _vehicleClassLength;
        [DataMember]
        [Description("Longueur du vehicule.")]
        public double VehicleClassLength
        {
            get { return _vehicleClassLength; }
            set { _vehicleClassLength = value; }
        }

        private double _vehicleClassVolume;
        [DataMember]
        [Description("Volume du vehicule.")]
        public double VehicleClassVolume
        {
            get { return _vehicleClassVolume; }
            set { _vehicleClassVolume = value; }
        }

        /// <summary>
        /// First and second registration strings, both null until they are set; nothing requires
        /// the second to be present when the first is.
        /// </summary>
        private string _carriageImmatriculation;
        [DataMember]
        [Description("Premiere immatriculation")]
        public string CarriageImmatriculation
        {
            get { return _carriageImmatriculation; }
            set { _carriageImmatriculation = value; }
        }

        private string _carriageImmatriculation2;
        [DataMember]
        [Description("Deuxieme immatriculation")]
        public string CarriageImmatriculation2
        {
            get { return _carriageImmatriculation2; }
            set { _carriageImmatriculation2 = value; }
        }

    }

    /// <summary>
    /// Repeats the class members of Vehicule with identical property names, so the same values
    /// serialize under the same element names in both contracts within ShippingMobile.
    /// </summary>
    [DataContract(Namespace = "ShippingMobile", Name = "VehiculeClass")]
    [Description("VehiculeClass")]
    public class VehiculeClass
    {
        /// <summary>
        /// Nullable, so a class with no id set serializes its id as null.
        /// </summary>
        private int? _vehicleClassId;
        [DataMember]
        public int? VehicleClassId
        {
            get { return _vehicleClassId; }
            set { _vehicleClassId = value; }
        }

        private string _vehicleClassName;
        [DataMember]
        [Description("Nom du vehicule.")]
        public string VehicleClassName
        {
            get { return _vehicleClassName; }
            set { _vehicleClassName = value; }
        }

        private string _vehicleClassMode;
        [DataMember]
        [Description("Mode.")]
        public string VehicleClassMode
        {
            get { return _vehicleClassMode; }
            set { _vehicleClassMode = value; }
        }

        private double _vehicleClassWeight;
        [DataMember]
        [Description("Poids du vehicule.")]
        public double VehicleClassWeight
        {
            get { return _vehicleClassWeight; }
            set { _vehicleClassWeight = value; }
        }

        private double _vehicleClassLength;
        [DataMember]
        [Description("Longueur du vehicule.")]
        public double VehicleClassLength
        {
            get { return _vehicleClassLength; }
            set { _vehicleClassLength = value; }
        }

        /// <summary>
        /// Volume, like weight and length, is a non-nullable double that defaults to 0 when it is
        /// absent.
        /// </summary>
        private double _vehicleClassVolume;
        [DataMember]
        [Description("Volume du vehicule.")]
        public double VehicleClassVolume
        {
            get { return _vehicleClassVolume; }
            set { _vehicleClassVolume = value; }
        }

    }
}
