/*
 * Turns alarm and message detail rows into IAlarmAndMessageDetailsItem objects. The collection
 * overload filters the rows and passes each kept row to the single-row overload. That overload
 * reads the id, company, workstation, dates, feedback type and data type numbers, and builds a
 * description object from a text column and an NC key flag. Both overloads return null rather than
 * an empty result when given null input.
 */
using Jalvavel.Logic.Objects.Analysis;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.Analysis;
using System.Data;
using System.Collections.Generic;

namespace NormeLin.Plm.Providers.Mappers.Analysis
{
    public class AlarmAndMessageInfoDetailsMapper
    {
        #region Constructors 
        public AlarmAndMessageInfoDetailsMapper()
        {
        }
        #endregion Constructors
        #region Static Methods 
        internal static class ToPoco
        {
            /// <summary>
            /// A null row gives null. Each column is read by name, so the row's table must hold
            /// every column named here, or the DataRow indexer throws.
            /// </summary>
            public static IAlarmAndMessageDetailsItem AlarmAndMessageInfoDetails(DataRow dataRow)
            {
                IAlarmAndMessageDetailsItem theAlarmInfo = null;
                IAlarmAndMessageItemDescription logicalDescription = default(IAlarmAndMessageItemDescription);

                if (dataRow != null)
                {
                    theAlarmInfo = new AlarmAndMessageDetailsItem();

                    theAlarmInfo.Id = dataRow[TAlarmAndMessageInfoFields.ID].ToInt32();
                    theAlarmInfo.CompanyId = dataRow[TAlarmAndMessageInfoFields.COMPANY_REF].ToInt32();
                    theAlarmInfo.WorkstationId = dataRow[TAlarmAndMessageInfoFields.WORKSTATION_REF].ToInt32();
                    theAlarmInfo.WorkstationCnc = dataRow[TAlarmAndMessageInfoFields.WORKSTATION_CNC].ToString();
                    theAlarmInfo.StartDate = dataRow[TAlarmAndMessageInfoFields.START_DATE].ToDateTime(true);
                    theAlarmInfo.EndDate = dataRow[TAlarmAndMessageInfoFields.END_DATE].ToDateTime(true);
                    // The column holds an integer that is turned into an AlarmMessageInfoType
                    // value, so stored numbers line up with that enum's values.
                    theAlarmInfo.FeedbackDataType = dataRow[TAlarmAndMessageInfoFields.FEEDBACK_DATA_TYPE].ToInt32().ToEnumType<AlarmMessageInfoType>();
                    theAlarmInfo.DataTypeInfo = dataRow[TCslAlarmHistoDataField.DATATYPE_INFO].ToInt32();
                    theAlarmInfo.DataTypeNumber = dataRow[TCslAlarmHistoDataField.DATATYPE_NUMBER].ToInt32();
                    // The description pairs the text column with the IS_NC_KEY flag from the same
                    // row, and is attached to the item as one object.
                    logicalDescription = new AlarmAndMessageDetailsItemDescription(dataRow[TCslAlarmHistoDescriptionField.DESCRIPTION].ToString(), 
                        dataRow[TMsgHistoDescriptionField.IS_NC_KEY].ToBoolean());

                    theAlarmInfo.Description = logicalDescription;
                }
                return theAlarmInfo;
            }

            /// <summary>
            /// A null collection gives null, and an empty one gives an empty list. Rows whose
            /// description or id is null or DBNull are skipped, so the list can be shorter than the
            /// input. Kept rows stay in collection order.
            /// </summary>
            public static List<IAlarmAndMessageDetailsItem> AlarmAndMessageInfoDetails(DataRowCollection dataRowCollection)
            {
                List<IAlarmAndMessageDetailsItem> theListInfo = null;
                if (dataRowCollection != null)
                {
                    theListInfo = new List<IAlarmAndMessageDetailsItem>();
                    foreach (DataRow theD in dataRowCollection)
                    {
                        if(!theD[TAlarmAndMessageInfoFields.DESCRIPTION].IsNullOrDbNull() 
                            && !theD[TAlarmAndMessageInfoFields.ID].IsNullOrDbNull() )
                        {
                            theListInfo.Add(AlarmAndMessageInfoDetails(theD));
                        }
                    }
                }
                return theListInfo;
            }
        }
        #endregion Static Methods
    }
}
