/*
 * Converts data-access rows for vehicle classes, vehicles and carriages into shipping model
 * objects. Each column is copied only when it is neither null nor DBNull, so an unset column
 * leaves the model's starting value in place. The table methods loop over rows and hand each one
 * to the matching row mapper. VehiculeRowToVehicule looks up the vehicle's class in a supplied
 * class table to fill in class details. CarriageRowToCarriage layers values from an optional
 * vehicle row and an optional vehicle class row over the carriage row, and writes the vehicle's
 * class id back into the carriage row it was given.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Vehicle;
using Jalvavel.Rest.FeedbackMobile.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ShippingModel = Jalvavel.Rest.FeedbackMobile.Model.Shipping;

namespace Jalvavel.Rest.FeedbackMobile.Ancillary
{
    public partial class ShippingMappers
    {
        public static ShippingModel.VehiculeClass VehiculeClassRowToVehiculeClass(NormeLin.Plm.Ship.VehicleClass.VehicleClass_Row vehClassRow)
        {
            ShippingModel.VehiculeClass veh = new ShippingModel.VehiculeClass();

            // Both tests are needed: a column can be a null reference or a database null. If
            // either test fails, that property is simply not assigned.
            if (vehClassRow.VHC_CLS_ID != null && vehClassRow.VHC_CLS_ID != DBNull.Value)
                veh.VehicleClassId = vehClassRow.VHC_CLS_ID.ToInt32();
            if (vehClassRow.VHC_CLS_NAM != null && vehClassRow.VHC_CLS_NAM != DBNull.Value)
                veh.VehicleClassName = vehClassRow.VHC_CLS_NAM.ToString();
            if (vehClassRow.VHC_CLS_MOD != null && vehClassRow.VHC_CLS_MOD != DBNull.Value)
                veh.VehicleClassMode = vehClassRow.VHC_CLS_MOD.ToString();
            if (vehClassRow.VHC_CLS_WGT != null && vehClassRow.VHC_CLS_WGT != DBNull.Value)
                veh.VehicleClassWeight = vehClassRow.VHC_CLS_WGT.ToDouble();
            if (vehClassRow.VHC_CLS_LEN != null && vehClassRow.VHC_CLS_LEN != DBNull.Value)
                veh.VehicleClassLength = vehClassRow.VHC_CLS_LEN.ToDouble();
            if (vehClassRow.VHC_CLS_VOL != null && vehClassRow.VHC_CLS_VOL != DBNull.Value)
                veh.VehicleClassVolume = vehClassRow.VHC_CLS_VOL.ToDouble();

            return veh;
        }

        /// <summary>
        /// Produces one model per row, in the table's enumeration order, and returns an empty list
        /// for an empty table. The same class table is passed unchanged to every row mapping.
        /// </summary>
        public static List<ShippingModel.Vehicule> VehiculeTableToVehicules(NormeLin.Plm.Ship.Vehicle.Vehicle_Table vehiculeTable, NormeLin.Plm.Ship.VehicleClass.VehicleClass_Table vehiculeClassTable)
        {
            List<ShippingModel.Vehicule> vehs = new List<ShippingModel.Vehicule>();

            foreach (Vehicle_Row vehRow in vehiculeTable)
            {
                ShippingModel.Vehicule veh = VehiculeRowToVehicule(vehRow, vehiculeClassTable);
                vehs.Add(veh);
            }
            return vehs;
        }

        /// <summary>
        /// Builds a vehicle model from its own columns and, when the vehicle has a class id, adds
        /// class details looked up in the supplied class table.
        /// </summary>
        public static ShippingModel.Vehicule VehiculeRowToVehicule(Vehicle_Row vehRow, NormeLin.Plm.Ship.VehicleClass.VehicleClass_Table vehiculeClassTable)
        {
            ShippingModel.Vehicule veh = new ShippingModel.Vehicule();

            if (vehRow.VHC_ID != null && vehRow.VHC_ID != DBNull.Value)
                veh.VehicleId = vehRow.VHC_ID.ToInt32();
            if (vehRow.VHC_NAM != null && vehRow.VHC_NAM != DBNull.Value)
                veh.VehicleName = vehRow.VHC_NAM.ToString();
            if (vehRow.VHC_CLS_ID != null && vehRow.VHC_CLS_ID != DBNull.Value)
            {
                veh.VehicleClassId = vehRow.VHC_CLS_ID.ToInt32();

                // Both sides are compared after ToInt32, so ids stored as different numeric types
                // still match. FirstOrDefault takes the first matching row, so with duplicate
                // class ids the earlier row wins. The table is scanned once per vehicle: 100
                // vehicles against 20 classes is up to 2000 comparisons.
                var vehClassRow = vehiculeClassTable.Where(v => v.VHC_CLS_ID.ToInt32() == vehRow.VHC_CLS_ID.ToInt32()).FirstOrDefault();
                // Class name, mode and measurements are copied only inside the class-id branch. A
                // vehicle without a class id therefore gets none of them.
                if (vehClassRow.VHC_CLS_NAM != null && vehClassRow.VHC_CLS_NAM != DBNull.Value)
                    veh.VehicleClassName = vehClassRow.VHC_CLS_NAM.ToString();
                if (vehClassRow.VHC_CLS_MOD != null && vehClassRow.VHC_CLS_MOD != DBNull.Value)
                    veh.VehicleClassMode = vehClassRow.VHC_CLS_MOD.ToString();
                if (vehClassRow.VHC_CLS_WGT != null && vehClassRow.VHC_CLS_WGT != DBNull.Value)
                    veh.VehicleClassWeight = vehClassRow.VHC_CLS_WGT.ToDouble();
                if (vehClassRow.VHC_CLS_LEN != null && vehClassRow.VHC_CLS_LEN != DBNull.Value)
                    veh.VehicleClassLength = vehClassRow.VHC_CLS_LEN.ToDouble();
                if (vehClassRow.VHC_CLS_VOL != null && vehClassRow.VHC_CLS_VOL != DBNull.Value)
                    veh.VehicleClassVolume = vehClassRow.VHC_CLS_VOL.ToDouble();
            }
            // Both registration fields are read from the vehicle row whether or not a class was
            // found.
            if (vehRow.VHC_IMM != null && vehRow.VHC_IMM != DBNull.Value)
                veh.CarriageImmatriculation = vehRow.VHC_IMM.ToString();
            if (vehRow.VHC_IMM2 != null && vehRow.VHC_IMM2 != DBNull.Value)
                veh.CarriageImmatriculation2 = vehRow.VHC_IMM2.ToString();


            return veh;
        }

        /// <summary>
        /// Most columns are read with direct casts such as (int), (string) and (double). Each boxed
        /// value must already have exactly that runtime type, or the cast throws
        /// InvalidCastException. Both optional rows default to null, and each one chooses a branch
        /// further down.
        /// </summary>
        public static ShippingModel.Carriage CarriageRowToCarriage(NormeLin.Plm.Ship.Carriage.Carriage_Row carriageRow, NormeLin.Plm.Ship.Vehicle.Vehicle_Row vehRow = null, NormeLin.Plm.Ship.VehicleClass.VehicleClass_Row vehClassRow = null)
        {
            ShippingModel.Carriage carriage = new ShippingModel.Carriage();

            if (carriageRow.CAR_ID != null && carriageRow.CAR_ID != DBNull.Value)
                carriage.CarriageId = (int)carriageRow.CAR_ID;
            if (carriageRow.CAR_NAM != null && carriageRow.CAR_NAM != DBNull.Value)
                carriage.CarriageName = (string)carriageRow.CAR_NAM;
            if (carriageRow.CAR_DES != null && carriageRow.CAR_DES != DBNull.Value)
                carriage.CarriageDescription = (string)carriageRow.CAR_DES;

            //vehicle only
            if (carriageRow.VHC_ID != null && carriageRow.VHC_ID != DBNull.Value)
                carriage.VehicleId = (int)carriageRow.VHC_ID;
            // This vehicle name can be replaced further down when a vehicle row is supplied and
            // has its own name.
            if (carriageRow.VHC_NAM != null && carriageRow.VHC_NAM != DBNull.Value)
                carriage.VehicleName = (string)carriageRow.VHC_NAM;


            // When a vehicle row is given, its class id, name and both registrations take
            // precedence over the carriage row. In that case the carriage row's own registration
            // columns are never read.
            if (vehRow != null)
            {
                //n'est utilisée que si on a pas fait tag_car
                //on utilise alors les données du vehicule en cours
                if (vehRow.VHC_CLS_ID != null && vehRow.VHC_CLS_ID != DBNull.Value)
                {
                    carriage.VehicleClassId = (int)vehRow.VHC_CLS_ID;
                    // Writes the class id back into the caller's carriage row, so the row object
                    // is changed by this call.
                    carriageRow.VHC_CLS_ID = vehRow.VHC_CLS_ID.ToInt32();
                }

                if (vehRow.VHC_NAM != null && vehRow.VHC_NAM != DBNull.Value)// pour identifier le carros
                    carriage.VehicleName = (string)vehRow.VHC_NAM;
                if (vehRow.VHC_IMM != null && vehRow.VHC_IMM != DBNull.Value)
                    carriage.CarriageImmatriculation = (string)vehRow.VHC_IMM;
                if (vehRow.VHC_IMM2 != null && vehRow.VHC_IMM2 != DBNull.Value)
                    carriage.CarriageImmatriculation2 = (string)vehRow.VHC_IMM2;
            }
            else
            {
                //vehicle class only
                if (carriageRow.VHC_CLS_ID != null && carriageRow.VHC_CLS_ID != DBNull.Value)
                    carriage.VehicleClassId = (int)carriageRow.VHC_CLS_ID;
                // The mode column is cast to int and then turned into text, so here it must hold a
                // boxed int. The class-row path below calls ToString on the value directly
                // instead.
                if (carriageRow.VHC_CLS_MOD != null && carriageRow.VHC_CLS_MOD != DBNull.Value)
                    carriage.VehicleClasseMode = ((int)carriageRow.VHC_CLS_MOD).ToString();
                if (carriageRow.VHC_CLS_WGT != null && carriageRow.VHC_CLS_WGT != DBNull.Value)
                    carriage.VehicleClassWeight = (double)carriageRow.VHC_CLS_WGT;
                if (carriageRow.VHC_CLS_LEN != null && carriageRow.VHC_CLS_LEN != DBNull.Value)
                    carriage.VehicleClassLength = (double)carriageRow.VHC_CLS_LEN;
                if (carriageRow.VHC_CLS_VOL != null && carriageRow.VHC_CLS_VOL != DBNull.Value)
                    carriage.VehicleClassVolume = (double)carriageRow.VHC_CLS_VOL;
                if (carriageRow.CAR_IMM != null && carriageRow.CAR_IMM != DBNull.Value)
                    carriage.CarriageImmatriculation = (string)carriageRow.CAR_IMM;
                if (carriageRow.CAR_IMM2 != null && carriageRow.CAR_IMM2 != DBNull.Value)
                    carriage.CarriageImmatriculation2 = (string)carriageRow.CAR_IMM2;
            }

            // A supplied class row overwrites mode, weight, length and volume, and it is the only
            // source of the class name. Without it, the else branch copies the carriage row's
            // class measurements. When no vehicle row was given, these repeat what the earlier
            // else already set. When a vehicle row was given, this branch is the only place
            // carriage-row measurements are copied.
            if (vehClassRow != null)
            {
                if (vehClassRow.VHC_CLS_NAM != null && vehClassRow.VHC_CLS_NAM != DBNull.Value)
                    carriage.VehicleClassName = (string)vehClassRow.VHC_CLS_NAM;
                if (vehClassRow.VHC_CLS_MOD != null && vehClassRow.VHC_CLS_MOD != DBNull.Value)
                    carriage.VehicleClasseMode = vehClassRow.VHC_CLS_MOD.ToString();
                if (vehClassRow.VHC_CLS_WGT != null && vehClassRow.VHC_CLS_WGT != DBNull.Value)
                    carriage.VehicleClassWeight = vehClassRow.VHC_CLS_WGT.ToDouble();
                if (vehClassRow.VHC_CLS_LEN != null && vehClassRow.VHC_CLS_LEN != DBNull.Value)
                    carriage.VehicleClassLength = vehClassRow.VHC_CLS_LEN.ToDouble();
                if (vehClassRow.VHC_CLS_VOL != null && vehClassRow.VHC_CLS_VOL != DBNull.Value)
                    carriage.VehicleClassVolume = vehClassRow.VHC_CLS_VOL.ToDouble();
            }else
            {
                if (carriageRow.VHC_CLS_MOD != null && carriageRow.VHC_CLS_MOD != DBNull.Value)
                    carriage.VehicleClasseMode = ((int)carriageRow.VHC_CLS_MOD).ToString();
                if (carriageRow.VHC_CLS_WGT != null && carriageRow.VHC_CLS_WGT != DBNull.Value)
                    carriage.VehicleClassWeight = (double)carriageRow.VHC_CLS_WGT;
                if (carriageRow.VHC_CLS_LEN != null && carriageRow.VHC_CLS_LEN != DBNull.Value)
                    carriage.VehicleClassLength = (double)carriageRow.VHC_CLS_LEN;
                if (carriageRow.VHC_CLS_VOL != null && carriageRow.VHC_CLS_VOL != DBNull.Value)
                    carriage.VehicleClassVolume = (double)carriageRow.VHC_CLS_VOL;
            }
                 




            // The remaining carriage columns are copied the same way whichever optional rows were
            // supplied.
            if (carriageRow.CAR_DRV != null && carriageRow.CAR_DRV != DBNull.Value)
                carriage.CarriageDriverName = (string)carriageRow.CAR_DRV;
            if (carriageRow.CAR_GRS_WGT != null && carriageRow.CAR_GRS_WGT != DBNull.Value)
                carriage.CarriageGrossWeight = (double)carriageRow.CAR_GRS_WGT;
            if (carriageRow.CAR_NET_WGT != null && carriageRow.CAR_NET_WGT != DBNull.Value)
                carriage.CarriageNetWeight = (double)carriageRow.CAR_NET_WGT;
            if (carriageRow.CPY_ID != null && carriageRow.CPY_ID != DBNull.Value)
                carriage.CarriageCpyId = (int)carriageRow.CPY_ID;
            if (carriageRow.CAR_NET_LEN != null && carriageRow.CAR_NET_LEN != DBNull.Value)
                carriage.CarriageNetLength = (double)carriageRow.CAR_NET_LEN;
            if (carriageRow.CAR_GRS_LEN != null && carriageRow.CAR_GRS_LEN != DBNull.Value)
                carriage.CarriageGrossLength = (double)carriageRow.CAR_GRS_LEN;
            // Dates are converted with ToDateTime and stored as the DateTime's Ticks. The model
            // therefore holds a long count in which one second equals 10,000,000 ticks.
            if (carriageRow.CAR_DEP_FCAST != null && carriageRow.CAR_DEP_FCAST != DBNull.Value)
                carriage.CarriageDepartureForecastDate = carriageRow.CAR_DEP_FCAST.ToDateTime().Ticks;
            if (carriageRow.CAR_DEP_REAL != null && carriageRow.CAR_DEP_REAL != DBNull.Value)
                carriage.CarriageDepartureRealDate = carriageRow.CAR_DEP_REAL.ToDateTime().Ticks;
            // The forecast duration is stored as a plain int cast, not as ticks, unlike the date
            // fields around it.
            if (carriageRow.CAR_DUR_FCAST != null && carriageRow.CAR_DUR_FCAST != DBNull.Value)
                carriage.CarriageDurationForecast = (int)carriageRow.CAR_DUR_FCAST;
            if (carriageRow.CAR_RET_REAL != null && carriageRow.CAR_RET_REAL != DBNull.Value)
                carriage.CarriageReturnRealDate = carriageRow.CAR_RET_REAL.ToDateTime().Ticks;
            if (carriageRow.CAR_DST != null && carriageRow.CAR_DST != DBNull.Value)
                carriage.CarriageDistance = (int)carriageRow.CAR_DST;
            if (carriageRow.CAR_CMT1 != null && carriageRow.CAR_CMT1 != DBNull.Value)
                carriage.CarriageComment = (string)carriageRow.CAR_CMT1;
            if (carriageRow.CAR_CMT2 != null && carriageRow.CAR_CMT2 != DBNull.Value)
                carriage.CarriageComment2 = (string)carriageRow.CAR_CMT2;
            if (carriageRow.CAR_CMT3 != null && carriageRow.CAR_CMT3 != DBNull.Value)
                carriage.CarriageComment3 = (string)carriageRow.CAR_CMT3;
            if (carriageRow.CAR_WGT_REAL != null && carriageRow.CAR_WGT_REAL != DBNull.Value)
                carriage.CarriageWeightReal = (double)carriageRow.CAR_WGT_REAL;

            // The status id, label and text are filled only when CAR_STA is present. The label and
            // text both come from PackageStatus.ToString().
            if (carriageRow.CAR_STA != null && carriageRow.CAR_STA != DBNull.Value)
            {
                carriage.CarriageStatusTxt = carriageRow.PackageStatus.ToString(); //translation !! should not be used much (deprecated -> not compatible with misoTranslation mecanism)
                carriage.CarriageStatus.CarriageStatusId = (int)carriageRow.CAR_STA;
                carriage.CarriageStatus.CarriageStatusLabel = carriageRow.PackageStatus.ToString(); //translation !! 
                // Depends on CarriageId having been assigned from CAR_ID earlier in this method.
                carriage.CarriageStatus.CarriageId = carriage.CarriageId.Value;

            }
            if (carriageRow.CPY_ID != null && carriageRow.CPY_ID != DBNull.Value)
                carriage.CarriageCpyId = (int)carriageRow.CPY_ID;

            if (carriageRow.CAR_CHK != null && carriageRow.CAR_CHK != DBNull.Value)
            {
                // The raw check value is kept as is and is also passed to Utils.ExtractMsg to
                // produce ErrorsStatus.
                carriage.CarriageChecking = (int)carriageRow.CAR_CHK;
                carriage.ErrorsStatus = Utils.ExtractMsg((int)carriageRow.CAR_CHK);
            }

            // The document flag goes through the ToInt32 extension rather than a direct cast,
            // unlike most carriage columns.
            if (carriageRow.CAR_DOC_FLG != null && carriageRow.CAR_DOC_FLG != DBNull.Value)
                carriage.CarriageDocumentFlag = carriageRow.CAR_DOC_FLG.ToInt32();

            return carriage;
        }

        /// <summary>
        /// Maps each part row with PartInstanceRowToPartInstance and keeps the table's enumeration
        /// order. An empty table gives an empty list.
        /// </summary>
        public static List<ShippingModel.PartInstance> PartInstanceTableToPartInstance(PartInstanceTable partTable)
        {
            List<ShippingModel.PartInstance> parts = new List<ShippingModel.PartInstance>();

            foreach (PartInstanceRow partRow in partTable)
            {
                ShippingModel.PartInstance part = PartInstanceRowToPartInstance(partRow);
                parts.Add(part);
            }
            return parts;
        }
    }
}
