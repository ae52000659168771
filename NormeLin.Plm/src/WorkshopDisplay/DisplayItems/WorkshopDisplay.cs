/*
 * Holds plain data for items shown on a workshop display. Each item shares a time and a comment
 * from the base class and adds its own identifying data.
 */
using System;

namespace NormeLin.Plm.WorkshopDisplay.DisplayItems
{
    public class BalanceDisplayItem : BaseDisplayItem
    {
        public int ID { get; private set; }
        public string Name { get; private set; }

        public BalanceDisplayItem(int id, string name) : base()
        {
            ID = id;
            Name = name;
        }
    }

    /// <summary>
    /// Holds the time and comment that every display item carries.
    /// </summary>
    public class BaseDisplayItem
    {
        public double Time { get;set;}
        public string Comment { get;set;}

        public BaseDisplayItem() { }
    }

    /// <summary>
    /// Either points to a file or carries the exception met while getting one.
    /// </summary>
    public class DocumentDisplayItem : BaseDisplayItem
    {
        public Exception Exception { get; private set; }
        public string FilePath { get; private set; }

        public DocumentDisplayItem(string filePath) : base()
        {
            FilePath = filePath;
        }

        /// <summary>
        /// FilePath is set to an empty string rather than left null, so code that reads it needs no
        /// null check.
        /// </summary>
        public DocumentDisplayItem(Exception exception) : base()
        {
            FilePath = string.Empty;
            Exception = exception;
        }
    }

    public class GadgetDisplayItem : BaseDisplayItem
    {
        public int DGA_ID { get; private set; }
        public string Name { get; set; }

        public GadgetDisplayItem( int id) : base()
        {
            DGA_ID = id;
        }
    }

    public class Project3DDisplayItem : BaseDisplayItem
    {
        public int ID { get; private set; }
        public bool Feedback { get; set; }

        public Project3DDisplayItem(int id) : base()
        {
            ID = id;
        }
    }
}
