/*
 * Declares the holiday schedule table's layout and routes its saving: SetDescription gives the
 * table name, a key made of two columns and four standard columns, and GoFactorySave passes the
 * whole table to ScheduleHoliday_Factory.Save.
 */
namespace NormeLin.Plm.WorkResource.ScheduleHoliday
{
    public class ScheduleHoliday_Table : Table<ScheduleHoliday_Row>
    {
        public ScheduleHoliday_Table(SP_DataTable dt) : base(dt)
        {
        }

        public ScheduleHoliday_Table()
        {
        }

        protected override void SetDescription()
        {
            nomTable = lm.iwe(513656);

            CreateKey(new string[]
      {
        lm.iwe(513554),
        lm.iwe(514537)
      });
            
            CreateStandardColumn(new string[]
      {
        lm.iwe(514513),
        lm.iwe(514480),
        lm.iwe(514485),
        lm.iwe(514445)
      });
        }

        protected override void GoFactorySave()
        {
            ScheduleHoliday_Factory.Save(this);
        }
    }
}
