/*
 * Holds one part production record as an XML-serializable object, mapping each property to a named
 * element, with Length, Width and Weight stored as ActualLength, ActualWidth and ActualWeight.
 * XmlSerializer builds it through the parameterless constructor, so the defaults set there remain
 * when elements are absent, and it calls the ShouldSerialize methods to leave out an empty time
 * tracking list and an empty nesting name.
 */
using ValvoNia.Base;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Psr
{
  [System.Serializable]
  public class PartsProduction
  {
    [XmlElement("NestingsName")] public string NestingsName { get; set; }
    [XmlElement("PartInfo")] public PartInfo Part { get; set; }
    [XmlElement("MachineName")] public string MachineName { get; set; }
    [XmlElement("ActualLength")] public Measurement Length { get; set; }
    [XmlElement("ActualWidth")] public Measurement Width { get; set; }
    [XmlElement("ActualWeight")] public Weight Weight { get; set; }

    [XmlElement("Quantity")] public int Quantity { get; set; }
    [XmlElement("Profile")] public string Profile { get; set; }
    [XmlElement("Grade")] public string Grade { get; set; }

    [XmlElement("Operator")] public string Operator { get; set; }
    [XmlElement("OperatorId")] public string OperatorId { get; set; }

    [XmlElement("Remarks")] public string Remarks { get; set; }
    [XmlElement("EndDate")] public string EndDate { get; set; }
    [XmlElement("EndTime")] public string EndTime { get; set; }

    [XmlElement("UserComment")] public string UserComment { get; set; }

    [XmlElement("Duration")] public double Duration { get; set; }
    [XmlElement("TmDuration")] public TimeManager TmDuration { get; set; }

    [XmlElement("SectionName")] public string SectionName { get; set; }

    [XmlArray("TimeTrackingElements")]
    [XmlArrayItem("TimeTrackingElement")]
    public List<TimeTrackingElement> TimeTrackingElements { get; set; }

    // constructor
    public PartsProduction()
    {
      // Part, TmDuration and the list start non-null so callers can use them at once; UserComment
      // starts as an empty string, so the serializer writes an empty UserComment element rather
      // than omitting it.
      Part = new PartInfo();
      UserComment = "";
      TmDuration = new TimeManager();
      TimeTrackingElements = new List<TimeTrackingElement>();
    }

    // method for time tracking Serialization
    public bool ShouldSerializeTimeTracking()
    {
      // A null list or a count of 0 returns false and no TimeTrackingElements wrapper is written,
      // while a count of 1 or more writes it.
      return TimeTrackingElements != null && TimeTrackingElements.Count > 0;
    }

    /// <summary>
    /// XmlSerializer matches this method to the TimeTrackingElements property by its name and takes
    /// the result of the check above.
    /// </summary>
    public bool ShouldSerializeTimeTrackingElements()
    {
      return ShouldSerializeTimeTracking();
    }

    // method for nesting name serialization
    public bool ShouldSerializeNestingsName()
    {
      // Both null and an empty name leave the NestingsName element out.
      return !string.IsNullOrEmpty(NestingsName);
    }
  }
}
