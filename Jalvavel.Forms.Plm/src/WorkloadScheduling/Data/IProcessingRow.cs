/*
 * Processing row whose fifteen properties are all typed object; each is read-only except
 * ANY_PARTIAL_QTY, which also has a setter.
 */
namespace Jalvavel.Forms.Plm.WorkloadScheduling.Data
{
	public interface IProcessingRow
	{
		object MEF_NAM { get; }

		object PCS_TIM { get;	}

		object PCS_QTY { get; }

		object SCH_QTY { get; }

		object PRF_NAM { get; }

		object MAT_NAM { get; }

		object COM_NAM { get; }

		object DWG_NAM { get; }

		object ASS_NAM { get; }

		object FAS_NAM { get; }

		object JOB_NAM { get; }

		object MEF_DAT_PROD { get; }

		object MEF_DAT_FIN_PROD { get; }

		object ANY_PARTIAL_QTY { get; set; }

		object SCH_QTY_DISPLAY { get; }
	}
}
