/*
 * Enumerates the two AMF protocol versions, AMF0 and AMF3.
 */
namespace Faster.GameUtility
{
    /// <summary>
    /// AMF版本,值即消息开头写的版本号
    /// </summary>
    public enum AMFType
    {
        AMF0 = 0,
        AMF3 = 3
    }
}
