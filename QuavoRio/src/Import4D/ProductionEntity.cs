using System;

namespace QuavoRio.Import4D
{
   /// <summary>
   /// Holds production data of parts and assemblies
   /// </summary>
   public abstract class ProductionEntity : IComparable
   {
      int id;
      string realStartDateUdaName;
      string realEndDateUdaName;
      DateTime realStartDate;
      DateTime realEndDate;
      string udaName;
      int udaOrder;

      // part or assemly id
      public int Id 
        { 
            get { return this.id; } 
            set { this.id = value; }
        }

      // name of start date UDA
      public string RealStartDateUdaName 
        { 
            get { return this.realStartDateUdaName; }
            set { this.realStartDateUdaName = value; }
        }

      // name of end date UDA
      public string RealEndDateUdaName
      {
         get { return this.realEndDateUdaName; }
         set { this.realEndDateUdaName = value; }
      }
      // value of start date
      public DateTime RealStartDate 
        {
            get { return this.realStartDate; }
            set
            {
                // Any date up to and including 1970-01-01 counts as unset and is stored as
                // DateTime.MinValue, e.g. 1970-01-01 becomes MinValue but 1970-01-02 is kept.
                this.realStartDate = (value > new DateTime(1970, 1, 1)) ? value : DateTime.MinValue;
            }
        }

      // value of end date
      public DateTime RealEndDate
      {
         get { return this.realEndDate; }
         set
         {
            this.realEndDate = (value > new DateTime(1970, 1, 1)) ? value : DateTime.MinValue;
         }
      }

      public string UdaName
        {
            get { return this.udaName; }
            set { this.udaName = value; }
        }

      public bool HasBeenProduced
        {
            // True only for an end date after 1970-01-01, because the setter folds earlier values
            // into MinValue.
            get { return this.realEndDate > DateTime.MinValue; }
        }

      public int UdaOrder
        {
            get { return this.udaOrder; }
            set { this.udaOrder = value; }
        }

      public ProductionEntity()
        {
            // Id -1 marks an entity not yet tied to a model object.
            this.id = -1;
            this.realStartDateUdaName = string.Empty;
            this.realEndDateUdaName = string.Empty;
            this.realStartDate = DateTime.MinValue;
            this.realEndDate = DateTime.MinValue;
            this.udaName = string.Empty;
            this.udaOrder = 0;
        }

      public ProductionEntity(int id, string udaName, int udaOrder): this()
        {
            this.id = id;
            this.udaName = udaName;
            this.udaOrder = udaOrder;
        }

      /// <summary>
      /// Produced entities sort after unproduced ones, then by end date, then start date, then id.
      /// Unproduced ones are ordered among themselves by id. Equal ids with equal dates return 0,
      /// and a non-ProductionEntity argument throws on the cast.
      /// </summary>
      public int CompareTo(object obj)
        {
            var pe = (ProductionEntity)obj;

            if (this.HasBeenProduced)
            {
                if (!pe.HasBeenProduced)
                    return 1;

                if (this.realEndDate > pe.RealEndDate)
                    return 1;
                else if (this.realEndDate < pe.RealEndDate)
                    return -1;
                else if (this.realStartDate > pe.RealStartDate)
                    return 1;
                else if (this.realStartDate < pe.RealStartDate)
                    return -1;
                else
                {
                    if (this.id < pe.Id)
                        return -1;
                    else
                        return this.id > pe.Id ? 1 : 0;
                }
            }
            else
            {
                if (pe.HasBeenProduced)
                    return -1;
                if (this.id < pe.Id)
                    return -1;
                else
                    return this.id > pe.Id ? 1 : 0;
            }
        
        }

    }

   /// <summary>
   /// Production data of an assembly
   /// </summary>
   public class ProductionAssembly : ProductionEntity
   {
      public ProductionAssembly() : base() { }

      public ProductionAssembly(int id, string udaName, int udaOrder) : base(id, udaName, udaOrder) { }

   }

   /// <summary>
   /// Production data of a part
   /// </summary>
   public class ProductionPart : ProductionEntity
   {
      public ProductionPart() : base() { }

      public ProductionPart(int id, string udaName, int udaOrder) : base(id, udaName, udaOrder) { }

   }
}
