namespace Faster.GameBLL
{
    /// <summary>
    /// 收入类型
    /// </summary>
    public enum IncomeType
    {
        All,
        /// <summary>
        /// 花园收入
        /// </summary>
        Garden,
        /// <summary>
        /// 领地收入
        /// </summary>
        Territory
    }
}
