/*
 * Lists where goods came from, numbered from 0 in declared order. Total is the last member and
 * stands for every source together.
 */
namespace Faster.GameBLL
{
    /// <summary>
    /// 物品来源
    /// </summary>
    public enum GoodsFromType
    {
        Tree,
        Task,
        Other,
        Challenge,
        Dark,
        Private,
        Public,
        InnerWar,
        Zombie,
        Duplicate,
        Stone,
        /// <summary>
        /// 全部来源
        /// </summary>
        Total
    }
}
