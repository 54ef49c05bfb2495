/*
 * Lists hole kinds numbered from 1 upward in declared order, so PublicHole is 2 and SuperDarkHole
 * is 11.
 */
namespace Faster.Entity
{
    /// <summary>
    /// 洞口类型,顺序与洞口管理的下拉框一致
    /// </summary>
    public enum HoleType
    {
        DarkHole = 1,
        PublicHole,
        PersonalHole,
        HightDarkHole,
        HightPublicHole,
        HightPersonalHole,
        SuperPublicHole,
        SuperPersonalHole,
        TopPublicHole,
        TopPersonalHole,
        SuperDarkHole
    }
}
