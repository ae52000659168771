/*
 * Converts a chamfer modification kind into the part's chamfer type by pairing each of nine
 * same-named members one to one.
 */
using System.Collections.Concurrent;
using System.Windows.Forms;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.Production;
using Jalvavel.Fnc;
using ZalneBex;


namespace NormeLin.Plm.Part
{
    public partial class Part_Row : Part_Base_Row, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
    {
        /// <summary>
        /// Used only inside the row class; each listed input maps to its namesake, and there is no
        /// default branch, so any other value, such as an integer cast to the enum, goes through
        /// without a match.
        /// </summary>
        private PartChamferType ToPartChamferType(ChamferModificationType modificationType) {
	        // Starting from default(PartChamferType), the enum's zero value, gives unmatched
	        // inputs a defined result instead of an unassigned local.
	        PartChamferType chamferType = default(PartChamferType);
	        switch (modificationType) {
	        case ChamferModificationType.Ws: {
		        chamferType = PartChamferType.Ws;
		        break;
	        }
	        case ChamferModificationType.Fill: {
		        chamferType = PartChamferType.Fill;
		        break;
	        }
	        case ChamferModificationType.Radius: {
		        chamferType = PartChamferType.Radius;
		        break;
	        }
	        case ChamferModificationType.Three_D: {
		        chamferType = PartChamferType.Three_D;
		        break;
	        }
	        case ChamferModificationType.UpperChamfer: {
		        chamferType = PartChamferType.UpperChamfer;
		        break;
	        }
	        case ChamferModificationType.BackChamfer: {
		        chamferType = PartChamferType.BackChamfer;
		        break;
	        }
	        case ChamferModificationType.LowerChamfer: {
		        chamferType = PartChamferType.LowerChamfer;
		        break;
	        }
	        case ChamferModificationType.DoubleChamfer: {
		        chamferType = PartChamferType.DoubleChamfer;
		        break;
	        }
	        case ChamferModificationType.Countersink: {
		        chamferType = PartChamferType.Countersink;
		        break;
	        }
	        }
	        // Returns the matched member, or the zero value when no case applied.
	        return chamferType;
        }
    }
}
