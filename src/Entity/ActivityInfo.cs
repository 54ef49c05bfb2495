/*
 * Holds plain data for an item and for an activity's progress. AtoolInfo carries an item's ID,
 * status, type and count. ActivityInfo pairs an accumulated point total and a medal count with a
 * list of AtoolInfo. Neither type has logic: each value is stored and read through a pass-through
 * property.
 */
using System;
using System.Collections.Generic;

namespace Faster.Entity
{
    /// <summary>
    /// 道具信息类
    /// </summary>
    public class AtoolInfo
    {
        /// <summary>
        /// All four fields keep the int default of 0 until a caller sets them.
        /// </summary>
        private int _ID;
        private int _Status;
        private int _Type;
        private int _Count;

        /// <summary>
        /// 物品编号
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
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
        /// 物品类型
        /// </summary>
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// 物品数量
        /// </summary>
        public int Count
        {
            get { return _Count; }
            set { _Count = value; }
        }
    }

    /// <summary>
    /// 活动信息类
    /// </summary>
    public class ActivityInfo
    {
        private int _Point;
        private int _MedalNumber;
        /// <summary>
        /// ActivityInfo never creates this list, so Tools stays null until a caller assigns one.
        /// </summary>
        private List<AtoolInfo> _Tools;

        /// <summary>
        /// 累积的点数
        /// </summary>
        public int Point
        {
            get { return _Point; }
            set { _Point = value; }
        }
        /// <summary>
        /// 勋章个数
        /// </summary>
        public int MedalNumber
        {
            get { return _MedalNumber; }
            set { _MedalNumber = value; }
        }
        /// <summary>
        /// 带领的道具列表
        /// </summary>
        public List<AtoolInfo> Tools
        {
            get { return _Tools; }
            set { _Tools = value; }
        }
    }
}
