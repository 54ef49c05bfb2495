/*
 * Declares an empty public class with no members or behaviour.
 */
namespace Faster.GameBLL
{
    public class ZombieBaike
    {
    }
}
