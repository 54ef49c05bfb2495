namespace Faster.GameUtility
{
    /// <summary>
    /// AMF0 type markers, as AMFDeserializer reads them and AMFSerializer writes them
    /// </summary>
    public enum AMFDataType : byte
    {
        Number = 0,
        Boolean = 1,
        String = 2,
        UntypedObject = 3,
        Null = 5,
        Undefined = 6,
        MixedArray = 8,
        End = 9,
        Array = 10,
        Date = 11,
        LongString = 12,
        Xml = 15,
        TypedObject = 16,
        AMF3Data = 17
    }
}
