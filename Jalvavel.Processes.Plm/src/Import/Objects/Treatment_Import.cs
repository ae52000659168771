/*
 * Carries one treatment read for import: a formatted name fixed at construction, and a description
 * filled from either a CAM header or a 3D treatment object. The 3D path also forwards the
 * treatment's metadata to the base class through LinkMeta. SetInRow then copies the name and
 * description into a Treatment_Row, so one of the SetWith methods must run first or TRT_DES stays
 * empty. Equality compares the formatted names exactly.
 */
using System;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;

using NormeLin.Base.Treatment;

using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Metadata;

namespace Jalvavel.Processes.Plm.Import.Objects
{
	public class Treatment_Import : BaseClass_Import, IEquatable<Treatment_Import>
	{
		private string trtNom = string.Empty;
		private string trtDes = string.Empty;

		public string TRT_NOM 
		{
			get { return trtNom; }
		}
        public string TRT_DES
        {
            get { return trtDes; }
        }
		public int BOO_BOLT { get; set; }

		#region Publics
		public Treatment_Import(string trtNom)
            :base(null)
		{
			// The name is stored already passed through FormatStringName with 31 and true, so
			// Equals compares formatted names rather than the raw input.
			this.trtNom = trtNom.FormatStringName(31, true);
        }
        public void SetWithCam(CCam cam)
        {
            // The description comes from the CAM header entry TRT_DES, and the 3D path formats its
            // description with the same 34.
            trtDes = cam.ReadHead("TRT_DES", 34);
        }
        public void SetWithCam3D(Treatment treatment)
        {
            trtDes = treatment.Description.FormatStringName(34, false);

            System.Collections.Generic.List<MetadataItem> bradavanMetaItem = treatment.GetMetadata();
            // A null metadata list is skipped. Otherwise each item goes to LinkMeta under
            // plmMetadata, with overwrite set only when its mode is Overwrite, and value types
            // other than the four handled below are ignored.
            if (bradavanMetaItem != null) 
            {
                foreach (MetadataItem metaItem in bradavanMetaItem)
                {
                    switch (metaItem.ValueType)
                    {
                        case MetadataValueType.String:
                            {
                                LinkMeta(metaItem.AddOrMerge == MetadataHandlingMode.Overwrite, metaItem.MetaCodeName,
                                    metaItem.StringValue, "plmMetadata");
                                break;
                            }
                        case MetadataValueType.DateTime:
                            {
                                LinkMeta(metaItem.AddOrMerge == MetadataHandlingMode.Overwrite, metaItem.MetaCodeName,
                                    metaItem.DateTimeValue, "plmMetadata");
                                break;
                            }
                        case MetadataValueType.Numeric:
                            {
                                LinkMeta(metaItem.AddOrMerge == MetadataHandlingMode.Overwrite, metaItem.MetaCodeName,
                                    metaItem.NumericValue, "plmMetadata");

                                break;
                            }
                        case MetadataValueType.Boolean:
                            {
                                // Boolean items are forwarded through StringValue, the same
                                // accessor used for string items.
                                LinkMeta(metaItem.AddOrMerge == MetadataHandlingMode.Overwrite, metaItem.MetaCodeName,
                                    metaItem.StringValue, "plmMetadata");
                                break;
                            }

                    }
                }
            }
        }
		public void SetInRow(Treatment_Row treatmentRow)
		{
            treatmentRow.TRT_NOM = TRT_NOM;
            treatmentRow.TRT_DES = TRT_DES;
        }
		#endregion

		#region IEquatable
		/// <summary>
		/// Test d'egalité entre deux objets
		/// </summary>
		/// <param name="trtimp"></param>
		/// <returns></returns>
		public bool Equals(Treatment_Import trtimp)
		{
			// This is an exact, case- and accent-sensitive match, unlike the accent-insensitive
			// comparison in Tooling_Import.
			return TRT_NOM == trtimp.TRT_NOM;
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}
		#endregion
	}
}
