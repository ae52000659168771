/*
 * Attributes for fields and properties that each compare a bool given at declaration with a global
 * setting on Param (bPhase, GestionGuid or PartChecking). IsValid returns true only when the two
 * match. ParamUtils.IsParamValid reads these attributes from an enum member and treats the member
 * as invalid as soon as one of them returns false.
 */
using System;

namespace ValvoNia.Base
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public abstract class ParamAttribute : Attribute
	{
		/// <summary>
		/// Implementations return false to make IsParamValid reject the enum member that carries
		/// the attribute.
		/// </summary>
		public abstract bool IsValid();
	}
	
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public class PhaseParamAttribute : ParamAttribute
	{
		private bool value = true;

		public PhaseParamAttribute(bool value)
		{
			this.value = value;
		}

		public override bool IsValid()
		{	
			// Param.bPhase is read each time IsValid runs, so the result follows the setting's
			// current value.
			return this.value == Param.bPhase;
		}
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public class GuidParamAttribute : ParamAttribute
	{
		private bool value = true;

		public GuidParamAttribute(bool value)
		{
			this.value = value;
		}

		public override bool IsValid()
		{	
			return this.value == Param.GestionGuid;
		}
	}
	
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public class PartCheckingParamAttribute : ParamAttribute
	{
		private bool value = true;

		public PartCheckingParamAttribute(bool value)
		{
			this.value = value;
		}

		public override bool IsValid()
		{	
			return this.value == Param.PartChecking;
		}
	}
}
