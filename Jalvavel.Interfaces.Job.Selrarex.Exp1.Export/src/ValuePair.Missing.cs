/// <summary>
/// A Huffman code and its bit length, as the fixed tables of DeflateStream.cs and StreamCopier.cs fill and read them
/// (Primary the code, Secondary its length). The part holds no copy; 176's ValuePair names its fields First/Second.
/// </summary>
internal struct ValuePair
{
    public int Primary;
    public int Secondary;
}
