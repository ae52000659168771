using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace NormeLin.Base.Properties
{
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("NormeLin.Base.Properties.Resources", typeof(Properties.Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string DefaultProfileEqualities
        {
            get
            {
                return ResourceManager.GetString("DefaultProfileEqualities", resourceCulture);
            }
        }

        internal static string And
        {
            get
            {
                return ResourceManager.GetString("And", resourceCulture);
            }
        }

        internal static string AndCDID
        {
            get
            {
                return ResourceManager.GetString("AndCDID", resourceCulture);
            }
        }

        internal static string AndCDIDLevel
        {
            get
            {
                return ResourceManager.GetString("AndCDIDLevel", resourceCulture);
            }
        }

        internal static string AndCDIDOrder
        {
            get
            {
                return ResourceManager.GetString("AndCDIDOrder", resourceCulture);
            }
        }

        internal static string AndCondition
        {
            get
            {
                return ResourceManager.GetString("AndCondition", resourceCulture);
            }
        }

        internal static string AndFISUID
        {
            get
            {
                return ResourceManager.GetString("AndFISUID", resourceCulture);
            }
        }

        internal static string AndFISUIDLevel
        {
            get
            {
                return ResourceManager.GetString("AndFISUIDLevel", resourceCulture);
            }
        }

        internal static string AndLOID
        {
            get
            {
                return ResourceManager.GetString("AndLOID", resourceCulture);
            }
        }

        internal static string AndMQOFID
        {
            get
            {
                return ResourceManager.GetString("AndMQOFID", resourceCulture);
            }
        }

        internal static string AndMQPDID
        {
            get
            {
                return ResourceManager.GetString("AndMQPDID", resourceCulture);
            }
        }

        internal static string AndNFID
        {
            get
            {
                return ResourceManager.GetString("AndNFID", resourceCulture);
            }
        }

        internal static string AndNFIDLevel
        {
            get
            {
                return ResourceManager.GetString("AndNFIDLevel", resourceCulture);
            }
        }

        internal static string AndOFID
        {
            get
            {
                return ResourceManager.GetString("AndOFID", resourceCulture);
            }
        }

        internal static string AndOFIDOnly
        {
            get
            {
                return ResourceManager.GetString("AndOFIDOnly", resourceCulture);
            }
        }

        internal static string AndOFIDOrder
        {
            get
            {
                return ResourceManager.GetString("AndOFIDOrder", resourceCulture);
            }
        }

        internal static string AndPDID
        {
            get
            {
                return ResourceManager.GetString("AndPDID", resourceCulture);
            }
        }

        internal static string AndPDIDGroup
        {
            get
            {
                return ResourceManager.GetString("AndPDIDGroup", resourceCulture);
            }
        }

        internal static string AndPDIDGroupPre
        {
            get
            {
                return ResourceManager.GetString("AndPDIDGroupPre", resourceCulture);
            }
        }

        internal static string AndPDIDLevel
        {
            get
            {
                return ResourceManager.GetString("AndPDIDLevel", resourceCulture);
            }
        }

        internal static string AndPDIDOrder
        {
            get
            {
                return ResourceManager.GetString("AndPDIDOrder", resourceCulture);
            }
        }

        internal static string AndRadOFID
        {
            get
            {
                return ResourceManager.GetString("AndRadOFID", resourceCulture);
            }
        }

        internal static string AndRadPDID
        {
            get
            {
                return ResourceManager.GetString("AndRadPDID", resourceCulture);
            }
        }

        internal static string AndUOID
        {
            get
            {
                return ResourceManager.GetString("AndUOID", resourceCulture);
            }
        }

        internal static string ArgumentNullException
        {
            get
            {
                return ResourceManager.GetString("ArgumentNullException", resourceCulture);
            }
        }

        internal static string AsMQ
        {
            get
            {
                return ResourceManager.GetString("AsMQ", resourceCulture);
            }
        }

        internal static string AsVInitial
        {
            get
            {
                return ResourceManager.GetString("AsVInitial", resourceCulture);
            }
        }

        internal static string AsVInitialColumn
        {
            get
            {
                return ResourceManager.GetString("AsVInitialColumn", resourceCulture);
            }
        }

        internal static string AsVInitialPre
        {
            get
            {
                return ResourceManager.GetString("AsVInitialPre", resourceCulture);
            }
        }

        internal static string CMDGX
        {
            get
            {
                return ResourceManager.GetString("CMDGX", resourceCulture);
            }
        }

        internal static string CMDGXab
        {
            get
            {
                return ResourceManager.GetString("CMDGXab", resourceCulture);
            }
        }

        internal static string CMDGXac
        {
            get
            {
                return ResourceManager.GetString("CMDGXac", resourceCulture);
            }
        }

        internal static string CMDGXca
        {
            get
            {
                return ResourceManager.GetString("CMDGXca", resourceCulture);
            }
        }

        internal static string CMDGXcb
        {
            get
            {
                return ResourceManager.GetString("CMDGXcb", resourceCulture);
            }
        }

        internal static string CMDGXcc
        {
            get
            {
                return ResourceManager.GetString("CMDGXcc", resourceCulture);
            }
        }

        internal static string CMDGXcd
        {
            get
            {
                return ResourceManager.GetString("CMDGXcd", resourceCulture);
            }
        }

        internal static string CMDGXce
        {
            get
            {
                return ResourceManager.GetString("CMDGXce", resourceCulture);
            }
        }

        internal static string CMDGXcf
        {
            get
            {
                return ResourceManager.GetString("CMDGXcf", resourceCulture);
            }
        }

        internal static string CMDGXcg
        {
            get
            {
                return ResourceManager.GetString("CMDGXcg", resourceCulture);
            }
        }

        internal static string CMDGXch
        {
            get
            {
                return ResourceManager.GetString("CMDGXch", resourceCulture);
            }
        }

        internal static string CMDGXci
        {
            get
            {
                return ResourceManager.GetString("CMDGXci", resourceCulture);
            }
        }

        internal static string CMDGXcj
        {
            get
            {
                return ResourceManager.GetString("CMDGXcj", resourceCulture);
            }
        }

        internal static string CMDGXd
        {
            get
            {
                return ResourceManager.GetString("CMDGXd", resourceCulture);
            }
        }

        internal static string CMDGXde
        {
            get
            {
                return ResourceManager.GetString("CMDGXde", resourceCulture);
            }
        }

        internal static string CMDGXdf
        {
            get
            {
                return ResourceManager.GetString("CMDGXdf", resourceCulture);
            }
        }

        internal static string CMDGXdg
        {
            get
            {
                return ResourceManager.GetString("CMDGXdg", resourceCulture);
            }
        }

        internal static string CMDGXdh
        {
            get
            {
                return ResourceManager.GetString("CMDGXdh", resourceCulture);
            }
        }

        internal static string CMDGXdi
        {
            get
            {
                return ResourceManager.GetString("CMDGXdi", resourceCulture);
            }
        }

        internal static string CMDGXdj
        {
            get
            {
                return ResourceManager.GetString("CMDGXdj", resourceCulture);
            }
        }

        internal static string CMDGXdk
        {
            get
            {
                return ResourceManager.GetString("CMDGXdk", resourceCulture);
            }
        }

        internal static string CMDGXdl
        {
            get
            {
                return ResourceManager.GetString("CMDGXdl", resourceCulture);
            }
        }

        internal static string CMDGXdm
        {
            get
            {
                return ResourceManager.GetString("CMDGXdm", resourceCulture);
            }
        }

        internal static string CMDGXdn
        {
            get
            {
                return ResourceManager.GetString("CMDGXdn", resourceCulture);
            }
        }

        internal static string CMDGXdo
        {
            get
            {
                return ResourceManager.GetString("CMDGXdo", resourceCulture);
            }
        }

        internal static string CMDGXdq
        {
            get
            {
                return ResourceManager.GetString("CMDGXdq", resourceCulture);
            }
        }

        internal static string CMDGXe
        {
            get
            {
                return ResourceManager.GetString("CMDGXe", resourceCulture);
            }
        }

        internal static string CMDGXf
        {
            get
            {
                return ResourceManager.GetString("CMDGXf", resourceCulture);
            }
        }

        internal static string CMDGXg
        {
            get
            {
                return ResourceManager.GetString("CMDGXg", resourceCulture);
            }
        }

        internal static string CMDGXh
        {
            get
            {
                return ResourceManager.GetString("CMDGXh", resourceCulture);
            }
        }

        internal static string CMDGXi
        {
            get
            {
                return ResourceManager.GetString("CMDGXi", resourceCulture);
            }
        }

        internal static string CMDGXj
        {
            get
            {
                return ResourceManager.GetString("CMDGXj", resourceCulture);
            }
        }

        internal static string CMDGXk
        {
            get
            {
                return ResourceManager.GetString("CMDGXk", resourceCulture);
            }
        }

        internal static string CMDGXl
        {
            get
            {
                return ResourceManager.GetString("CMDGXl", resourceCulture);
            }
        }

        internal static string CMDGXm
        {
            get
            {
                return ResourceManager.GetString("CMDGXm", resourceCulture);
            }
        }

        internal static string CMDGXn
        {
            get
            {
                return ResourceManager.GetString("CMDGXn", resourceCulture);
            }
        }

        internal static string CMDGXo
        {
            get
            {
                return ResourceManager.GetString("CMDGXo", resourceCulture);
            }
        }

        internal static string CMDGXp
        {
            get
            {
                return ResourceManager.GetString("CMDGXp", resourceCulture);
            }
        }

        internal static string CMDGXq
        {
            get
            {
                return ResourceManager.GetString("CMDGXq", resourceCulture);
            }
        }

        internal static string CMDGXr
        {
            get
            {
                return ResourceManager.GetString("CMDGXr", resourceCulture);
            }
        }

        internal static string CMDGXs
        {
            get
            {
                return ResourceManager.GetString("CMDGXs", resourceCulture);
            }
        }

        internal static string CMDGXu
        {
            get
            {
                return ResourceManager.GetString("CMDGXu", resourceCulture);
            }
        }

        internal static string CMDGXv
        {
            get
            {
                return ResourceManager.GetString("CMDGXv", resourceCulture);
            }
        }

        internal static string CMDGXw
        {
            get
            {
                return ResourceManager.GetString("CMDGXw", resourceCulture);
            }
        }

        internal static string CMDGXx
        {
            get
            {
                return ResourceManager.GetString("CMDGXx", resourceCulture);
            }
        }

        internal static string CMDGXy
        {
            get
            {
                return ResourceManager.GetString("CMDGXy", resourceCulture);
            }
        }

        internal static string CMDGXz
        {
            get
            {
                return ResourceManager.GetString("CMDGXz", resourceCulture);
            }
        }

        internal static string CMPMPF
        {
            get
            {
                return ResourceManager.GetString("CMPMPF", resourceCulture);
            }
        }

        internal static string CMPPJ
        {
            get
            {
                return ResourceManager.GetString("CMPPJ", resourceCulture);
            }
        }

        internal static string CMPPPV
        {
            get
            {
                return ResourceManager.GetString("CMPPPV", resourceCulture);
            }
        }

        internal static string CMPPRm
        {
            get
            {
                return ResourceManager.GetString("CMPPRm", resourceCulture);
            }
        }

        internal static string CMPPSF
        {
            get
            {
                return ResourceManager.GetString("CMPPSF", resourceCulture);
            }
        }

        internal static string CMPPSK
        {
            get
            {
                return ResourceManager.GetString("CMPPSK", resourceCulture);
            }
        }

        internal static string CMPPSq
        {
            get
            {
                return ResourceManager.GetString("CMPPSq", resourceCulture);
            }
        }

        internal static string CMPPSy
        {
            get
            {
                return ResourceManager.GetString("CMPPSy", resourceCulture);
            }
        }

        internal static string CMPPT
        {
            get
            {
                return ResourceManager.GetString("CMPPT", resourceCulture);
            }
        }

        internal static string CMPPVX
        {
            get
            {
                return ResourceManager.GetString("CMPPVX", resourceCulture);
            }
        }

        internal static string CMPPVqu
        {
            get
            {
                return ResourceManager.GetString("CMPPVqu", resourceCulture);
            }
        }

        internal static string CPYMU
        {
            get
            {
                return ResourceManager.GetString("CPYMU", resourceCulture);
            }
        }

        internal static string CPYPI
        {
            get
            {
                return ResourceManager.GetString("CPYPI", resourceCulture);
            }
        }

        internal static string CPY_ID
        {
            get
            {
                return ResourceManager.GetString("CPY_ID", resourceCulture);
            }
        }

        internal static string ColorIdShadeAlias
        {
            get
            {
                return ResourceManager.GetString("ColorIdShadeAlias", resourceCulture);
            }
        }

        internal static string ConsumedPlanOuter
        {
            get
            {
                return ResourceManager.GetString("ConsumedPlanOuter", resourceCulture);
            }
        }

        internal static string EndConsumedPlanJoin
        {
            get
            {
                return ResourceManager.GetString("EndConsumedPlanJoin", resourceCulture);
            }
        }

        internal static string Err_bad_datatype
        {
            get
            {
                return ResourceManager.GetString("Err_bad_datatype", resourceCulture);
            }
        }

        internal static string ExceptionErrorInTables
        {
            get
            {
                return ResourceManager.GetString("ExceptionErrorInTables", resourceCulture);
            }
        }

        internal static string ExceptionWrongImplementationMustOverload
        {
            get
            {
                return ResourceManager.GetString("ExceptionWrongImplementationMustOverload", resourceCulture);
            }
        }

        internal static string FReca
        {
            get
            {
                return ResourceManager.GetString("FReca", resourceCulture);
            }
        }

        internal static string FRecc
        {
            get
            {
                return ResourceManager.GetString("FRecc", resourceCulture);
            }
        }

        internal static string FRecd
        {
            get
            {
                return ResourceManager.GetString("FRecd", resourceCulture);
            }
        }

        internal static string FRece
        {
            get
            {
                return ResourceManager.GetString("FRece", resourceCulture);
            }
        }

        internal static string FRecf
        {
            get
            {
                return ResourceManager.GetString("FRecf", resourceCulture);
            }
        }

        internal static string FRecg
        {
            get
            {
                return ResourceManager.GetString("FRecg", resourceCulture);
            }
        }

        internal static string FRech
        {
            get
            {
                return ResourceManager.GetString("FRech", resourceCulture);
            }
        }

        internal static string FRecj
        {
            get
            {
                return ResourceManager.GetString("FRecj", resourceCulture);
            }
        }

        internal static string FRecm
        {
            get
            {
                return ResourceManager.GetString("FRecm", resourceCulture);
            }
        }

        internal static string FRecn
        {
            get
            {
                return ResourceManager.GetString("FRecn", resourceCulture);
            }
        }

        internal static string FReco
        {
            get
            {
                return ResourceManager.GetString("FReco", resourceCulture);
            }
        }

        internal static string FRecp
        {
            get
            {
                return ResourceManager.GetString("FRecp", resourceCulture);
            }
        }

        internal static string FRecq
        {
            get
            {
                return ResourceManager.GetString("FRecq", resourceCulture);
            }
        }

        internal static string FRecr
        {
            get
            {
                return ResourceManager.GetString("FRecr", resourceCulture);
            }
        }

        internal static string FRecs
        {
            get
            {
                return ResourceManager.GetString("FRecs", resourceCulture);
            }
        }

        internal static string FRect
        {
            get
            {
                return ResourceManager.GetString("FRect", resourceCulture);
            }
        }

        internal static string FRecu
        {
            get
            {
                return ResourceManager.GetString("FRecu", resourceCulture);
            }
        }

        internal static string FRecv
        {
            get
            {
                return ResourceManager.GetString("FRecv", resourceCulture);
            }
        }

        internal static string FRecy
        {
            get
            {
                return ResourceManager.GetString("FRecy", resourceCulture);
            }
        }

        internal static string FRecz
        {
            get
            {
                return ResourceManager.GetString("FRecz", resourceCulture);
            }
        }

        internal static string FRed
        {
            get
            {
                return ResourceManager.GetString("FRed", resourceCulture);
            }
        }

        internal static string FRee
        {
            get
            {
                return ResourceManager.GetString("FRee", resourceCulture);
            }
        }

        internal static string FRef
        {
            get
            {
                return ResourceManager.GetString("FRef", resourceCulture);
            }
        }

        internal static string From
        {
            get
            {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }

        internal static string FromVGstProductQuantity
        {
            get
            {
                return ResourceManager.GetString("FromVGstProductQuantity", resourceCulture);
            }
        }

        internal static string Id_tAB_ID
        {
            get
            {
                return ResourceManager.GetString("Id_tAB_ID", resourceCulture);
            }
        }

        internal static string JoinTableDynMaxQtyToDeliveryPlan
        {
            get
            {
                return ResourceManager.GetString("JoinTableDynMaxQtyToDeliveryPlan", resourceCulture);
            }
        }

        internal static string LeftJoin
        {
            get
            {
                return ResourceManager.GetString("LeftJoin", resourceCulture);
            }
        }

        internal static string MCD_MAT_CAO
        {
            get
            {
                return ResourceManager.GetString("MCD_MAT_CAO", resourceCulture);
            }
        }

        internal static string MCD_MAT_PLM
        {
            get
            {
                return ResourceManager.GetString("MCD_MAT_PLM", resourceCulture);
            }
        }

        internal static string MQttlWithJoins
        {
            get
            {
                return ResourceManager.GetString("MQttlWithJoins", resourceCulture);
            }
        }

        internal static string MaxQtyAlias
        {
            get
            {
                return ResourceManager.GetString("MaxQtyAlias", resourceCulture);
            }
        }

        internal static string MaxQtyEnd1
        {
            get
            {
                return ResourceManager.GetString("MaxQtyEnd1", resourceCulture);
            }
        }

        internal static string MaxQtyEnd2
        {
            get
            {
                return ResourceManager.GetString("MaxQtyEnd2", resourceCulture);
            }
        }

        internal static string MaxQtyFieldsPrefix
        {
            get
            {
                return ResourceManager.GetString("MaxQtyFieldsPrefix", resourceCulture);
            }
        }

        internal static string MaxQtyFromHeader
        {
            get
            {
                return ResourceManager.GetString("MaxQtyFromHeader", resourceCulture);
            }
        }

        internal static string MaxQtyLine1
        {
            get
            {
                return ResourceManager.GetString("MaxQtyLine1", resourceCulture);
            }
        }

        internal static string MaxQtyLine2
        {
            get
            {
                return ResourceManager.GetString("MaxQtyLine2", resourceCulture);
            }
        }

        internal static string MaxQtyLine3
        {
            get
            {
                return ResourceManager.GetString("MaxQtyLine3", resourceCulture);
            }
        }

        internal static string MaxQtyLine4
        {
            get
            {
                return ResourceManager.GetString("MaxQtyLine4", resourceCulture);
            }
        }

        internal static string MaxQtyLine5
        {
            get
            {
                return ResourceManager.GetString("MaxQtyLine5", resourceCulture);
            }
        }

        internal static string MaxQtyLine6
        {
            get
            {
                return ResourceManager.GetString("MaxQtyLine6", resourceCulture);
            }
        }

        internal static string MaxQtyLine7
        {
            get
            {
                return ResourceManager.GetString("MaxQtyLine7", resourceCulture);
            }
        }

        internal static string MaxQtyLine8
        {
            get
            {
                return ResourceManager.GetString("MaxQtyLine8", resourceCulture);
            }
        }

        internal static string MaxQtyLine9
        {
            get
            {
                return ResourceManager.GetString("MaxQtyLine9", resourceCulture);
            }
        }

        internal static string MaxQtySeparator
        {
            get
            {
                return ResourceManager.GetString("MaxQtySeparator", resourceCulture);
            }
        }

        internal static string MaxQtyTotalCond
        {
            get
            {
                return ResourceManager.GetString("MaxQtyTotalCond", resourceCulture);
            }
        }

        internal static string MaxQtyTotalCondKey
        {
            get
            {
                return ResourceManager.GetString("MaxQtyTotalCondKey", resourceCulture);
            }
        }

        internal static string MaxQtyTotalLine1
        {
            get
            {
                return ResourceManager.GetString("MaxQtyTotalLine1", resourceCulture);
            }
        }

        internal static string MaxQtyTotalLine2
        {
            get
            {
                return ResourceManager.GetString("MaxQtyTotalLine2", resourceCulture);
            }
        }

        internal static string MaxQtyTotalLine3
        {
            get
            {
                return ResourceManager.GetString("MaxQtyTotalLine3", resourceCulture);
            }
        }

        internal static string MaxQtyTotalLine4
        {
            get
            {
                return ResourceManager.GetString("MaxQtyTotalLine4", resourceCulture);
            }
        }

        internal static string MaxQtyTotalLine5
        {
            get
            {
                return ResourceManager.GetString("MaxQtyTotalLine5", resourceCulture);
            }
        }

        internal static string MaxQtyTotalLine6
        {
            get
            {
                return ResourceManager.GetString("MaxQtyTotalLine6", resourceCulture);
            }
        }

        internal static string MaxQtyTotalWeight
        {
            get
            {
                return ResourceManager.GetString("MaxQtyTotalWeight", resourceCulture);
            }
        }

        internal static string MaxQtyTotalWeightEnd
        {
            get
            {
                return ResourceManager.GetString("MaxQtyTotalWeightEnd", resourceCulture);
            }
        }

        internal static string OnVInitial
        {
            get
            {
                return ResourceManager.GetString("OnVInitial", resourceCulture);
            }
        }

        internal static string OnVInitialColumn
        {
            get
            {
                return ResourceManager.GetString("OnVInitialColumn", resourceCulture);
            }
        }

        internal static string OnVInitialColumnEnd
        {
            get
            {
                return ResourceManager.GetString("OnVInitialColumnEnd", resourceCulture);
            }
        }

        internal static string OnVInitialEnd
        {
            get
            {
                return ResourceManager.GetString("OnVInitialEnd", resourceCulture);
            }
        }

        internal static string OnVInitialPre
        {
            get
            {
                return ResourceManager.GetString("OnVInitialPre", resourceCulture);
            }
        }

        internal static string OrderByMQ
        {
            get
            {
                return ResourceManager.GetString("OrderByMQ", resourceCulture);
            }
        }

        internal static string OrderByMQFields
        {
            get
            {
                return ResourceManager.GetString("OrderByMQFields", resourceCulture);
            }
        }

        internal static string OrderByQty
        {
            get
            {
                return ResourceManager.GetString("OrderByQty", resourceCulture);
            }
        }

        internal static string PUD_LENGTH
        {
            get
            {
                return ResourceManager.GetString("PUD_LENGTH", resourceCulture);
            }
        }

        internal static string PUD_WIDTH
        {
            get
            {
                return ResourceManager.GetString("PUD_WIDTH", resourceCulture);
            }
        }

        internal static string PUR_STATUS
        {
            get
            {
                return ResourceManager.GetString("PUR_STATUS", resourceCulture);
            }
        }

        internal static string PlanFields1
        {
            get
            {
                return ResourceManager.GetString("PlanFields1", resourceCulture);
            }
        }

        internal static string PlanFields2
        {
            get
            {
                return ResourceManager.GetString("PlanFields2", resourceCulture);
            }
        }

        internal static string PlanFieldsEnd
        {
            get
            {
                return ResourceManager.GetString("PlanFieldsEnd", resourceCulture);
            }
        }

        internal static string PlanFieldsList
        {
            get
            {
                return ResourceManager.GetString("PlanFieldsList", resourceCulture);
            }
        }

        internal static string PlanLevel11Line1
        {
            get
            {
                return ResourceManager.GetString("PlanLevel11Line1", resourceCulture);
            }
        }

        internal static string PlanLevel11Line2
        {
            get
            {
                return ResourceManager.GetString("PlanLevel11Line2", resourceCulture);
            }
        }

        internal static string PlanLevel11Line3
        {
            get
            {
                return ResourceManager.GetString("PlanLevel11Line3", resourceCulture);
            }
        }

        internal static string PlanLevel11Line4
        {
            get
            {
                return ResourceManager.GetString("PlanLevel11Line4", resourceCulture);
            }
        }

        internal static string PlanLevel12Line1
        {
            get
            {
                return ResourceManager.GetString("PlanLevel12Line1", resourceCulture);
            }
        }

        internal static string PlanLevel12Line2
        {
            get
            {
                return ResourceManager.GetString("PlanLevel12Line2", resourceCulture);
            }
        }

        internal static string PlanLevel12Line3
        {
            get
            {
                return ResourceManager.GetString("PlanLevel12Line3", resourceCulture);
            }
        }

        internal static string PlanLevel12Line4
        {
            get
            {
                return ResourceManager.GetString("PlanLevel12Line4", resourceCulture);
            }
        }

        internal static string PlanLevel12Line5
        {
            get
            {
                return ResourceManager.GetString("PlanLevel12Line5", resourceCulture);
            }
        }

        internal static string PlanLevel12Line6
        {
            get
            {
                return ResourceManager.GetString("PlanLevel12Line6", resourceCulture);
            }
        }

        internal static string PlanLevel12List
        {
            get
            {
                return ResourceManager.GetString("PlanLevel12List", resourceCulture);
            }
        }

        internal static string PlanLevel12NoList
        {
            get
            {
                return ResourceManager.GetString("PlanLevel12NoList", resourceCulture);
            }
        }

        internal static string PlanLevel12NoListEnd
        {
            get
            {
                return ResourceManager.GetString("PlanLevel12NoListEnd", resourceCulture);
            }
        }

        internal static string PlanSelect
        {
            get
            {
                return ResourceManager.GetString("PlanSelect", resourceCulture);
            }
        }

        internal static string PlanStock
        {
            get
            {
                return ResourceManager.GetString("PlanStock", resourceCulture);
            }
        }

        internal static string PlanStockNoList
        {
            get
            {
                return ResourceManager.GetString("PlanStockNoList", resourceCulture);
            }
        }

        internal static string PreAssemblageHeader
        {
            get
            {
                return ResourceManager.GetString("PreAssemblageHeader", resourceCulture);
            }
        }

        internal static string PreAssemblageOuter1
        {
            get
            {
                return ResourceManager.GetString("PreAssemblageOuter1", resourceCulture);
            }
        }

        internal static string PreAssemblageOuter2
        {
            get
            {
                return ResourceManager.GetString("PreAssemblageOuter2", resourceCulture);
            }
        }

        internal static string PreAssemblageOuter3
        {
            get
            {
                return ResourceManager.GetString("PreAssemblageOuter3", resourceCulture);
            }
        }

        internal static string Project_Factory_DataTFromGeometry_SELdt
        {
            get
            {
                return ResourceManager.GetString("Project_Factory_DataTFromGeometry_SELdt", resourceCulture);
            }
        }

        internal static string Project_Rev
        {
            get
            {
                return ResourceManager.GetString("Project_Rev", resourceCulture);
            }
        }

        internal static string QFindFormulaNameByKey
        {
            get
            {
                return ResourceManager.GetString("QFindFormulaNameByKey", resourceCulture);
            }
        }

        internal static string QtyToDeliveryPlan
        {
            get
            {
                return ResourceManager.GetString("QtyToDeliveryPlan", resourceCulture);
            }
        }

        internal static string RecB
        {
            get
            {
                return ResourceManager.GetString("RecB", resourceCulture);
            }
        }

        internal static string RecBB
        {
            get
            {
                return ResourceManager.GetString("RecBB", resourceCulture);
            }
        }

        internal static string SELECT_ALL_FIELDS_TBSUGROUP
        {
            get
            {
                return ResourceManager.GetString("SELECT_ALL_FIELDS_TBSUGROUP", resourceCulture);
            }
        }

        internal static string SPDLKp
        {
            get
            {
                return ResourceManager.GetString("SPDLKp", resourceCulture);
            }
        }

        internal static string SPNull
        {
            get
            {
                return ResourceManager.GetString("SPNull", resourceCulture);
            }
        }

        internal static string SP_MAT_COD_MAT_ADD_ALL_COD_FOR_MAT
        {
            get
            {
                return ResourceManager.GetString("SP_MAT_COD_MAT_ADD_ALL_COD_FOR_MAT", resourceCulture);
            }
        }

        internal static string SQLOrderDetailProject_GetForNestingByIds
        {
            get
            {
                return ResourceManager.GetString("SQLOrderDetailProject_GetForNestingByIds", resourceCulture);
            }
        }

        internal static string SQL_Drop_TmpTable_PurRequestStock
        {
            get
            {
                return ResourceManager.GetString("SQL_Drop_TmpTable_PurRequestStock", resourceCulture);
            }
        }

        internal static string STA_ID
        {
            get
            {
                return ResourceManager.GetString("STA_ID", resourceCulture);
            }
        }

        internal static string STOCKARTICLE_AVAILABLEPUR
        {
            get
            {
                return ResourceManager.GetString("STOCKARTICLE_AVAILABLEPUR", resourceCulture);
            }
        }

        internal static string STOCKARTICLE_CUFDEFAULTSAVAILABLEPUR
        {
            get
            {
                return ResourceManager.GetString("STOCKARTICLE_CUFDEFAULTSAVAILABLEPUR", resourceCulture);
            }
        }

        internal static string SelectFieldsEnd
        {
            get
            {
                return ResourceManager.GetString("SelectFieldsEnd", resourceCulture);
            }
        }

        internal static string SelectSql
        {
            get
            {
                return ResourceManager.GetString("SelectSql", resourceCulture);
            }
        }

        internal static string SelectSql2
        {
            get
            {
                return ResourceManager.GetString("SelectSql2", resourceCulture);
            }
        }

        internal static string SpSiteRuleCondition
        {
            get
            {
                return ResourceManager.GetString("SpSiteRuleCondition", resourceCulture);
            }
        }

        internal static string SpSiteRuleConditionAlt
        {
            get
            {
                return ResourceManager.GetString("SpSiteRuleConditionAlt", resourceCulture);
            }
        }

        internal static string SpSiteRuleConditionBloc
        {
            get
            {
                return ResourceManager.GetString("SpSiteRuleConditionBloc", resourceCulture);
            }
        }

        internal static string SpSiteRuleConditionUnique
        {
            get
            {
                return ResourceManager.GetString("SpSiteRuleConditionUnique", resourceCulture);
            }
        }

        internal static string Supplier_Address_Factory_GetByIdSupplier
        {
            get
            {
                return ResourceManager.GetString("Supplier_Address_Factory_GetByIdSupplier", resourceCulture);
            }
        }

        internal static string Supplier_Address_Factory_GetBySupplierIds
        {
            get
            {
                return ResourceManager.GetString("Supplier_Address_Factory_GetBySupplierIds", resourceCulture);
            }
        }

        internal static string Tab_assemblys
        {
            get
            {
                return ResourceManager.GetString("Tab_assemblys", resourceCulture);
            }
        }

        internal static string Tab_bgin
        {
            get
            {
                return ResourceManager.GetString("Tab_bgin", resourceCulture);
            }
        }

        internal static string Tab_carriages
        {
            get
            {
                return ResourceManager.GetString("Tab_carriages", resourceCulture);
            }
        }

        internal static string Tab_contracts
        {
            get
            {
                return ResourceManager.GetString("Tab_contracts", resourceCulture);
            }
        }

        internal static string Tab_customers
        {
            get
            {
                return ResourceManager.GetString("Tab_customers", resourceCulture);
            }
        }

        internal static string Tab_drawings
        {
            get
            {
                return ResourceManager.GetString("Tab_drawings", resourceCulture);
            }
        }

        internal static string Tab_ebomtypes
        {
            get
            {
                return ResourceManager.GetString("Tab_ebomtypes", resourceCulture);
            }
        }

        internal static string Tab_employees
        {
            get
            {
                return ResourceManager.GetString("Tab_employees", resourceCulture);
            }
        }

        internal static string Tab_end
        {
            get
            {
                return ResourceManager.GetString("Tab_end", resourceCulture);
            }
        }

        internal static string Tab_from
        {
            get
            {
                return ResourceManager.GetString("Tab_from", resourceCulture);
            }
        }

        internal static string Tab_fromtodate
        {
            get
            {
                return ResourceManager.GetString("Tab_fromtodate", resourceCulture);
            }
        }

        internal static string Tab_jobs
        {
            get
            {
                return ResourceManager.GetString("Tab_jobs", resourceCulture);
            }
        }

        internal static string Tab_materials
        {
            get
            {
                return ResourceManager.GetString("Tab_materials", resourceCulture);
            }
        }

        internal static string Tab_packages
        {
            get
            {
                return ResourceManager.GetString("Tab_packages", resourceCulture);
            }
        }

        internal static string Tab_paintings
        {
            get
            {
                return ResourceManager.GetString("Tab_paintings", resourceCulture);
            }
        }

        internal static string Tab_parts
        {
            get
            {
                return ResourceManager.GetString("Tab_parts", resourceCulture);
            }
        }

        internal static string Tab_phases
        {
            get
            {
                return ResourceManager.GetString("Tab_phases", resourceCulture);
            }
        }

        internal static string Tab_processing_monitor
        {
            get
            {
                return ResourceManager.GetString("Tab_processing_monitor", resourceCulture);
            }
        }

        internal static string Tab_profiles
        {
            get
            {
                return ResourceManager.GetString("Tab_profiles", resourceCulture);
            }
        }

        internal static string Tab_projects
        {
            get
            {
                return ResourceManager.GetString("Tab_projects", resourceCulture);
            }
        }

        internal static string Tab_shipments
        {
            get
            {
                return ResourceManager.GetString("Tab_shipments", resourceCulture);
            }
        }

        internal static string Tab_sites
        {
            get
            {
                return ResourceManager.GetString("Tab_sites", resourceCulture);
            }
        }

        internal static string Tab_stockOrders
        {
            get
            {
                return ResourceManager.GetString("Tab_stockOrders", resourceCulture);
            }
        }

        internal static string Tab_stockPurchaseRequests
        {
            get
            {
                return ResourceManager.GetString("Tab_stockPurchaseRequests", resourceCulture);
            }
        }

        internal static string Tab_suppliers
        {
            get
            {
                return ResourceManager.GetString("Tab_suppliers", resourceCulture);
            }
        }

        internal static string Tab_surfaceTreatments
        {
            get
            {
                return ResourceManager.GetString("Tab_surfaceTreatments", resourceCulture);
            }
        }

        internal static string Tab_to
        {
            get
            {
                return ResourceManager.GetString("Tab_to", resourceCulture);
            }
        }

        internal static string Tab_transmittals
        {
            get
            {
                return ResourceManager.GetString("Tab_transmittals", resourceCulture);
            }
        }

        internal static string Tab_worksets
        {
            get
            {
                return ResourceManager.GetString("Tab_worksets", resourceCulture);
            }
        }

        internal static string ToString_1869
        {
            get
            {
                return ResourceManager.GetString("ToString_1869", resourceCulture);
            }
        }

        internal static string ToString_1900
        {
            get
            {
                return ResourceManager.GetString("ToString_1900", resourceCulture);
            }
        }

        internal static string ToString_2164
        {
            get
            {
                return ResourceManager.GetString("ToString_2164", resourceCulture);
            }
        }

        internal static string ToString_2188
        {
            get
            {
                return ResourceManager.GetString("ToString_2188", resourceCulture);
            }
        }

        internal static string ToString_2221
        {
            get
            {
                return ResourceManager.GetString("ToString_2221", resourceCulture);
            }
        }

        internal static string ToString_2240
        {
            get
            {
                return ResourceManager.GetString("ToString_2240", resourceCulture);
            }
        }

        internal static string ToString_2244
        {
            get
            {
                return ResourceManager.GetString("ToString_2244", resourceCulture);
            }
        }

        internal static string ToString_2244_1
        {
            get
            {
                return ResourceManager.GetString("ToString_2244_1", resourceCulture);
            }
        }

        internal static string ToString_2244_2
        {
            get
            {
                return ResourceManager.GetString("ToString_2244_2", resourceCulture);
            }
        }

        internal static string ToString_2329
        {
            get
            {
                return ResourceManager.GetString("ToString_2329", resourceCulture);
            }
        }

        internal static string ToString_2342
        {
            get
            {
                return ResourceManager.GetString("ToString_2342", resourceCulture);
            }
        }

        internal static string ToString_237
        {
            get
            {
                return ResourceManager.GetString("ToString_237", resourceCulture);
            }
        }

        internal static string ToString_2663
        {
            get
            {
                return ResourceManager.GetString("ToString_2663", resourceCulture);
            }
        }

        internal static string ToString_2668
        {
            get
            {
                return ResourceManager.GetString("ToString_2668", resourceCulture);
            }
        }

        internal static string ToString_2676
        {
            get
            {
                return ResourceManager.GetString("ToString_2676", resourceCulture);
            }
        }

        internal static string TypeUsinage_Couture
        {
            get
            {
                return ResourceManager.GetString("TypeUsinage_Couture", resourceCulture);
            }
        }

        internal static string TypeUsinage_Estampage
        {
            get
            {
                return ResourceManager.GetString("TypeUsinage_Estampage", resourceCulture);
            }
        }

        internal static string TypeUsinage_Injection
        {
            get
            {
                return ResourceManager.GetString("TypeUsinage_Injection", resourceCulture);
            }
        }

        internal static string TypeUsinage_Polissage
        {
            get
            {
                return ResourceManager.GetString("TypeUsinage_Polissage", resourceCulture);
            }
        }

        internal static string TypeUsinage_Robinetterie
        {
            get
            {
                return ResourceManager.GetString("TypeUsinage_Robinetterie", resourceCulture);
            }
        }

        internal static string TypeUsinage_Tolerie
        {
            get
            {
                return ResourceManager.GetString("TypeUsinage_Tolerie", resourceCulture);
            }
        }

        internal static string TypeUsinage_Tournage
        {
            get
            {
                return ResourceManager.GetString("TypeUsinage_Tournage", resourceCulture);
            }
        }

        internal static string TypeUsinage_TournageFraisage
        {
            get
            {
                return ResourceManager.GetString("TypeUsinage_TournageFraisage", resourceCulture);
            }
        }

        internal static string TypeUsinage_USINAGE3AXE
        {
            get
            {
                return ResourceManager.GetString("TypeUsinage_USINAGE3AXE", resourceCulture);
            }
        }

        internal static string TypeUsinage_USINAGE_5AXE
        {
            get
            {
                return ResourceManager.GetString("TypeUsinage_USINAGE_5AXE", resourceCulture);
            }
        }

        internal static string VDLTProductConsumedPlanExtOuter
        {
            get
            {
                return ResourceManager.GetString("VDLTProductConsumedPlanExtOuter", resourceCulture);
            }
        }

        internal static string VDLTProductFinalConsumedPlanExtOuter
        {
            get
            {
                return ResourceManager.GetString("VDLTProductFinalConsumedPlanExtOuter", resourceCulture);
            }
        }

        internal static string VDLTProductRaventOuter
        {
            get
            {
                return ResourceManager.GetString("VDLTProductRaventOuter", resourceCulture);
            }
        }

        internal static string VDLTProductRayupOuter
        {
            get
            {
                return ResourceManager.GetString("VDLTProductRayupOuter", resourceCulture);
            }
        }

        internal static string VDLTProductRayupOuterPre
        {
            get
            {
                return ResourceManager.GetString("VDLTProductRayupOuterPre", resourceCulture);
            }
        }

        internal static string VDSDTProductInfoOuter
        {
            get
            {
                return ResourceManager.GetString("VDSDTProductInfoOuter", resourceCulture);
            }
        }

        internal static string VDSDTProductInfoOuterPre
        {
            get
            {
                return ResourceManager.GetString("VDSDTProductInfoOuterPre", resourceCulture);
            }
        }

        internal static string VGstProductEndConsumedPlanQtyMaxInfo
        {
            get
            {
                return ResourceManager.GetString("VGstProductEndConsumedPlanQtyMaxInfo", resourceCulture);
            }
        }

        internal static string VGstProductFinalConsumedPlanExtOuter
        {
            get
            {
                return ResourceManager.GetString("VGstProductFinalConsumedPlanExtOuter", resourceCulture);
            }
        }

        internal static string VGstProductQuantityFinalSupplyOuter
        {
            get
            {
                return ResourceManager.GetString("VGstProductQuantityFinalSupplyOuter", resourceCulture);
            }
        }

        internal static string VGstProductQuantitySumInfoOuter
        {
            get
            {
                return ResourceManager.GetString("VGstProductQuantitySumInfoOuter", resourceCulture);
            }
        }

        internal static string VGstProjectQtyMaxInfo
        {
            get
            {
                return ResourceManager.GetString("VGstProjectQtyMaxInfo", resourceCulture);
            }
        }

        internal static string VGstProjectQtyMaxInfoStockConsumed
        {
            get
            {
                return ResourceManager.GetString("VGstProjectQtyMaxInfoStockConsumed", resourceCulture);
            }
        }

        internal static string VGstProjectQtyMaxInfoStockConsumed_Rbus
        {
            get
            {
                return ResourceManager.GetString("VGstProjectQtyMaxInfoStockConsumed_Rbus", resourceCulture);
            }
        }

        internal static string VPlsProductPlannedQtyMaxInfo
        {
            get
            {
                return ResourceManager.GetString("VPlsProductPlannedQtyMaxInfo", resourceCulture);
            }
        }

        internal static string VRblProductStock
        {
            get
            {
                return ResourceManager.GetString("VRblProductStock", resourceCulture);
            }
        }

        internal static string VRblProductStockDyeCostingOuter
        {
            get
            {
                return ResourceManager.GetString("VRblProductStockDyeCostingOuter", resourceCulture);
            }
        }

        internal static string VRblProductStockDyeOuter
        {
            get
            {
                return ResourceManager.GetString("VRblProductStockDyeOuter", resourceCulture);
            }
        }

        internal static string VRblProductStockPre
        {
            get
            {
                return ResourceManager.GetString("VRblProductStockPre", resourceCulture);
            }
        }

        internal static string VStdProductConsumedPlanExtOuter
        {
            get
            {
                return ResourceManager.GetString("VStdProductConsumedPlanExtOuter", resourceCulture);
            }
        }

        internal static string VStdProductQuantityStockInfo
        {
            get
            {
                return ResourceManager.GetString("VStdProductQuantityStockInfo", resourceCulture);
            }
        }

        internal static string VStdProductStockOuter
        {
            get
            {
                return ResourceManager.GetString("VStdProductStockOuter", resourceCulture);
            }
        }

        internal static string VStdProductStockOuterPre
        {
            get
            {
                return ResourceManager.GetString("VStdProductStockOuterPre", resourceCulture);
            }
        }

        internal static string VStdProductStockProductionOuter
        {
            get
            {
                return ResourceManager.GetString("VStdProductStockProductionOuter", resourceCulture);
            }
        }

        internal static string VStdProductStockSupplyOuter
        {
            get
            {
                return ResourceManager.GetString("VStdProductStockSupplyOuter", resourceCulture);
            }
        }

        internal static string VStdProductStockTransferOuter
        {
            get
            {
                return ResourceManager.GetString("VStdProductStockTransferOuter", resourceCulture);
            }
        }

        internal static string VStdProjectProdQtyMaxInfo
        {
            get
            {
                return ResourceManager.GetString("VStdProjectProdQtyMaxInfo", resourceCulture);
            }
        }

        internal static string VStdProjectQtyMaxInfo
        {
            get
            {
                return ResourceManager.GetString("VStdProjectQtyMaxInfo", resourceCulture);
            }
        }

        internal static string VStdProjectQtyMaxPlusPlant
        {
            get
            {
                return ResourceManager.GetString("VStdProjectQtyMaxPlusPlant", resourceCulture);
            }
        }

        internal static string VStdQtyJoinQtymaxNew
        {
            get
            {
                return ResourceManager.GetString("VStdQtyJoinQtymaxNew", resourceCulture);
            }
        }

        internal static string Where
        {
            get
            {
                return ResourceManager.GetString("Where", resourceCulture);
            }
        }

        internal static string WhereLink
        {
            get
            {
                return ResourceManager.GetString("WhereLink", resourceCulture);
            }
        }

        internal static string WhereMQR
        {
            get
            {
                return ResourceManager.GetString("WhereMQR", resourceCulture);
            }
        }

        internal static string WhereMQRNO
        {
            get
            {
                return ResourceManager.GetString("WhereMQRNO", resourceCulture);
            }
        }

        internal static string WhereMQRNOBloc
        {
            get
            {
                return ResourceManager.GetString("WhereMQRNOBloc", resourceCulture);
            }
        }

        internal static string WhereMQRNOPQR
        {
            get
            {
                return ResourceManager.GetString("WhereMQRNOPQR", resourceCulture);
            }
        }

        internal static string WherePlan
        {
            get
            {
                return ResourceManager.GetString("WherePlan", resourceCulture);
            }
        }

        internal static string WherePlanList
        {
            get
            {
                return ResourceManager.GetString("WherePlanList", resourceCulture);
            }
        }

        internal static string colClientPays_Name
        {
            get
            {
                return ResourceManager.GetString("colClientPays_Name", resourceCulture);
            }
        }

        internal static string colSocCode_Name
        {
            get
            {
                return ResourceManager.GetString("colSocCode_Name", resourceCulture);
            }
        }

        internal static string colSocFirmeDefaut_Name
        {
            get
            {
                return ResourceManager.GetString("colSocFirmeDefaut_Name", resourceCulture);
            }
        }

        internal static string colSocInactif_Name
        {
            get
            {
                return ResourceManager.GetString("colSocInactif_Name", resourceCulture);
            }
        }

        internal static string colSocNom1_Name
        {
            get
            {
                return ResourceManager.GetString("colSocNom1_Name", resourceCulture);
            }
        }

        internal static string colSocNom2_Name
        {
            get
            {
                return ResourceManager.GetString("colSocNom2_Name", resourceCulture);
            }
        }

        internal static string colSocSecteur_Name
        {
            get
            {
                return ResourceManager.GetString("colSocSecteur_Name", resourceCulture);
            }
        }

        internal static string lblErrLevel
        {
            get
            {
                return ResourceManager.GetString("lblErrLevel", resourceCulture);
            }
        }

        internal static string msgInvalidAutoCompletionPattern
        {
            get
            {
                return ResourceManager.GetString("msgInvalidAutoCompletionPattern", resourceCulture);
            }
        }

        internal static string msgTheToken_IDNM_IsNotValid
        {
            get
            {
                return ResourceManager.GetString("msgTheToken_IDNM_IsNotValid", resourceCulture);
            }
        }

        internal static string qrMaterielLevel0
        {
            get
            {
                return ResourceManager.GetString("qrMaterielLevel0", resourceCulture);
            }
        }

        internal static string qrMaterielLevel1
        {
            get
            {
                return ResourceManager.GetString("qrMaterielLevel1", resourceCulture);
            }
        }

        internal static string qrMaterielLevel12
        {
            get
            {
                return ResourceManager.GetString("qrMaterielLevel12", resourceCulture);
            }
        }

        internal static string qrMaterielLevel2
        {
            get
            {
                return ResourceManager.GetString("qrMaterielLevel2", resourceCulture);
            }
        }

        internal static string qrMaterielLevel3
        {
            get
            {
                return ResourceManager.GetString("qrMaterielLevel3", resourceCulture);
            }
        }

        internal static string qrMaterielLevel4
        {
            get
            {
                return ResourceManager.GetString("qrMaterielLevel4", resourceCulture);
            }
        }

        internal static string qrMonitoringLevel0
        {
            get
            {
                return ResourceManager.GetString("qrMonitoringLevel0", resourceCulture);
            }
        }

        internal static string qrMonitoringLevel12
        {
            get
            {
                return ResourceManager.GetString("qrMonitoringLevel12", resourceCulture);
            }
        }

        internal static string qrMonitoringLevel25
        {
            get
            {
                return ResourceManager.GetString("qrMonitoringLevel25", resourceCulture);
            }
        }

        internal static string qrMonitoringLevel30
        {
            get
            {
                return ResourceManager.GetString("qrMonitoringLevel30", resourceCulture);
            }
        }

        internal static string qrMonitoringLevel50
        {
            get
            {
                return ResourceManager.GetString("qrMonitoringLevel50", resourceCulture);
            }
        }

        internal static string ComaDelimiter
        {
            get
            {
                return ResourceManager.GetString("ComaDelimiter", resourceCulture);
            }
        }

        internal static string JPrs
        {
            get
            {
                return ResourceManager.GetString("JPrs", resourceCulture);
            }
        }

        internal static string LPrs
        {
            get
            {
                return ResourceManager.GetString("LPrs", resourceCulture);
            }
        }

        internal static string MaterialTypRowNotFound
        {
            get
            {
                return ResourceManager.GetString("MaterialTypRowNotFound", resourceCulture);
            }
        }

        internal static string PntRowNotFound
        {
            get
            {
                return ResourceManager.GetString("PntRowNotFound", resourceCulture);
            }
        }

        internal static string PrlAut
        {
            get
            {
                return ResourceManager.GetString("PrlAut", resourceCulture);
            }
        }

        internal static string PrlNot
        {
            get
            {
                return ResourceManager.GetString("PrlNot", resourceCulture);
            }
        }

        internal static string PrlTypOK
        {
            get
            {
                return ResourceManager.GetString("PrlTypOK", resourceCulture);
            }
        }

        internal static string ProfilValid
        {
            get
            {
                return ResourceManager.GetString("ProfilValid", resourceCulture);
            }
        }

        internal static string ProfilVisible
        {
            get
            {
                return ResourceManager.GetString("ProfilVisible", resourceCulture);
            }
        }

        internal static string Profil__
        {
            get
            {
                return ResourceManager.GetString("Profil__", resourceCulture);
            }
        }

        internal static string QPS
        {
            get
            {
                return ResourceManager.GetString("QPS", resourceCulture);
            }
        }

        internal static string QPrf
        {
            get
            {
                return ResourceManager.GetString("QPrf", resourceCulture);
            }
        }

        internal static string QPrfk
        {
            get
            {
                return ResourceManager.GetString("QPrfk", resourceCulture);
            }
        }

        internal static string QPrl
        {
            get
            {
                return ResourceManager.GetString("QPrl", resourceCulture);
            }
        }

        internal static string QPrs
        {
            get
            {
                return ResourceManager.GetString("QPrs", resourceCulture);
            }
        }

        internal static string RowNotFound
        {
            get
            {
                return ResourceManager.GetString("RowNotFound", resourceCulture);
            }
        }

        internal static string RowNotFoundForLogicObject
        {
            get
            {
                return ResourceManager.GetString("RowNotFoundForLogicObject", resourceCulture);
            }
        }

        internal static string RowNotFoundTreatment
        {
            get
            {
                return ResourceManager.GetString("RowNotFoundTreatment", resourceCulture);
            }
        }

        internal static string SPrs
        {
            get
            {
                return ResourceManager.GetString("SPrs", resourceCulture);
            }
        }

        internal static string TypeNonMultiM
        {
            get
            {
                return ResourceManager.GetString("TypeNonMultiM", resourceCulture);
            }
        }

        internal static string TznPrl
        {
            get
            {
                return ResourceManager.GetString("TznPrl", resourceCulture);
            }
        }

        internal static string WherePrfIdIs
        {
            get
            {
                return ResourceManager.GetString("WherePrfIdIs", resourceCulture);
            }
        }

        internal static string WherePrfIdIsNegative
        {
            get
            {
                return ResourceManager.GetString("WherePrfIdIsNegative", resourceCulture);
            }
        }

        internal static string nomTableEquivalence
        {
            get
            {
                return ResourceManager.GetString("nomTableEquivalence", resourceCulture);
            }
        }

        internal static string DataBaseSourceModule
        {
            get
            {
                return ResourceManager.GetString("DataBaseSourceModule", resourceCulture);
            }
        }

        internal static string DataBaseSourceModule_FirstStartPopulate
        {
            get
            {
                return ResourceManager.GetString("DataBaseSourceModule_FirstStartPopulate", resourceCulture);
            }
        }

        internal static string DataBaseSourceModule_UpdateModuleFromActivationModuleData0
        {
            get
            {
                return ResourceManager.GetString("DataBaseSourceModule_UpdateModuleFromActivationModuleData0", resourceCulture);
            }
        }

        internal static string DataBaseSourceModule_moduleList_EmptyOrNull
        {
            get
            {
                return ResourceManager.GetString("DataBaseSourceModule_moduleList_EmptyOrNull", resourceCulture);
            }
        }

        internal static string DataBase_UsedModule_SourceModule_Command_ReadActivationInformation_Information_Not_Found
        {
            get
            {
                return ResourceManager.GetString("DataBase_UsedModule_SourceModule_Command_ReadActivationInformation_Information_Not_Found", resourceCulture);
            }
        }

        internal static string DataBase_UsedModule_SourceModule_FoundExisting
        {
            get
            {
                return ResourceManager.GetString("DataBase_UsedModule_SourceModule_FoundExisting", resourceCulture);
            }
        }

        internal static string DataBase_UsedModule_SourceModule_UpdateUsedModule_Table
        {
            get
            {
                return ResourceManager.GetString("DataBase_UsedModule_SourceModule_UpdateUsedModule_Table", resourceCulture);
            }
        }
    }
}
