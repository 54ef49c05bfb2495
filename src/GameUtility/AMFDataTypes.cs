namespace Faster.GameUtility
{
    /// <summary>
    /// AMF0 type markers, as AMFSerializer writes them
    /// </summary>
    internal enum AMFDataTypes : byte
    {
        Number = 0,
        Boolean = 1,
        String = 2,
        Null = 5,
        Array = 8,
        ObjectEnd = 9,
        StrictArray = 10,
        Date = 11,
        LongString = 12,
        Xml = 15,
        Typed = 16
    }
}
