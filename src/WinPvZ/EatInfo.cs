using Faster.Entity;

namespace Faster.WinPvZ
{
    /// <summary>
    /// 植物合成的一次任务
    /// </summary>
    public class EatInfo
    {
        public UserInfo User { get; set; }

        /// <summary>
        /// 被吃掉的植物
        /// </summary>
        public int Fooder { get; set; }

        /// <summary>
        /// 吃的植物
        /// </summary>
        public int Eater { get; set; }

        public int Number { get; set; }

        /// <summary>
        /// 合成用的道具
        /// </summary>
        public int TypeID { get; set; }

        /// <summary>
        /// 第几个任务,用来错开请求
        /// </summary>
        public int Index { get; set; }
    }
}
