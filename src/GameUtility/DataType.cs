/*
 * Names the request data types, each set to an explicit value, so reordering the members does not
 * change their numbers.
 */
namespace Faster.GameUtility
{
    /// <summary>
    /// 请求中的数据类型,值即AMF0的类型标记
    /// </summary>
    public enum DataType
    {
        Number = 0,
        Boolean = 1,
        String = 2,
        Array = 10
    }
}
