/*
 * Holds one piece's identifying strings, profile type, drawing entity, attributes and operations,
 * and turns them into JSON. Operations are collected through AddOperation. Each read of Operations
 * renumbers them and flattens them into a new array. Serialize reads that property like any other,
 * so every serialization renumbers too. Null and default values are left out of the JSON, except
 * ProfileType, whose own attribute keeps it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Jalvavel.Hmi.Models
{
  public class PieceObject
  {
    /// <summary>
    /// Stays null until the first AddOperation, so Operations returns null and the JSON leaves it
    /// out.
    /// </summary>
    private List<Operation> _Operations;
    private String _Contract;
    private String _Project;
    private String _Drawing;
    private String _Assembly;
    private String _Part;
    private ProfileType _ProfileType;
    private String _SVGEntity;
    private PieceAttributes _Attributes;

    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public String Contract
    {
      get { return _Contract; }
      set { _Contract = value; }
    }

    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public String Project
    {
      get { return _Project; }
      set { _Project = value; }
    }

    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public String Drawing
    {
      get { return _Drawing; }
      set { _Drawing = value; }
    }

    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public String Assembly
    {
      get { return _Assembly; }
      set { _Assembly = value; }
    }

    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public String Part
    {
      get { return _Part; }
      set { _Part = value; }
    }

    /// <summary>
    /// Include here overrides the serializer-wide Ignore set in Serialize, so ProfileType is
    /// written even at its default value.
    /// </summary>
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
    public ProfileType ProfileType
    {
      get { return _ProfileType; }
      set { _ProfileType = value; }
    }

    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public String SVGEntity
    {
      get { return _SVGEntity; }
      set { _SVGEntity = value; }
    }

    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public PieceAttributes Attributes
    {
      get { return _Attributes; }
      set { _Attributes = value; }
    }

    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public Operation[] Operations
    {
      get { return _getOperations(); }
    }

    /// <summary>
    /// Creates the list on first use and returns this, so calls can be chained.
    /// </summary>
    public PieceObject AddOperation(Operation op)
    {
      if(_Operations == null) _Operations = new List<Operation>();
      _Operations.Add(op);
      return this;
    }

    public String Serialize()
    {
      var settings = new JsonSerializer();
      settings.DefaultValueHandling = DefaultValueHandling.Ignore;
      settings.NullValueHandling = NullValueHandling.Ignore;
      String retVal;
      using(var sw = new StringWriter())
      using(var writer = new JsonTextWriter(sw)) 
      {
        // Serialization goes through the public properties, so reading Operations here runs the
        // numbering and flattening below.
        settings.Serialize(writer, this);
        retVal = sw.ToString();
      }
      return retVal;
    }

    private Operation[] _getOperations()
    {
      if(_Operations == null) return null;
      // Starting at -1 means the first Numerate call receives 0 as its third argument. Each result
      // is then fed back as index + 1, so numbering carries on across the operations in insertion
      // order.
      var index = -1;
      foreach(var item in _Operations)
      {
        index = item.Numerate(0, 0, index + 1);
      }

      var retVal = new List<Operation>();
      foreach(var item in _Operations)
      {
        // FlattenOperations appends into the one shared list in order, so the caller gets a single
        // flat array.
        item.FlattenOperations(retVal);
      }
      return retVal.ToArray();
    }
  }
}
