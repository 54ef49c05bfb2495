/*
 * Describes one cave as listed for the player: its ID, name, status, number of opened grid cells
 * and the player's current money, with ToString giving Name(ID).
 */
using Faster.Entity;

namespace Faster.WinPvZ.Entity
{
    /// <summary>
    /// 关卡副本设置信息类
    /// </summary>
    public class DuplicateCaveInfo
    {
        private int _ID;
        private string _Name;
        private int _Status;
        private int _OpenCaveGrid;
        private int _Money;

        /// <summary>
        /// 洞编号
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// 洞名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// 已开启的格子数
        /// </summary>
        public int OpenCaveGrid
        {
            get { return _OpenCaveGrid; }
            set { _OpenCaveGrid = value; }
        }
        /// <summary>
        /// 当前玩家的游戏币数
        /// </summary>
        public int Money
        {
            get { return _Money; }
            set { _Money = value; }
        }

        /// <summary>
        /// 重写ToString方法
        /// </summary>
        public override string ToString()
        {
            // Uses the same Name(ID) format as DuplicateCaveSetting.ToString, for example "A(3)",
            // so both types display alike for the same name and ID.
            return string.Format("{0}({1})", Name, ID);
        }
    }
}
