    /// <summary>
    /// Holds an Offset and Count pair as a plain mutable value type.
    /// </summary>
    internal struct Segment {
      public int Offset;
      public int Count;
    }
