/*
 * Stores settings for cave runs. DuplicateCaveSetting describes one cave: its ID and name, the
 * open grid count, main and backup plant lists, challenge counts, a health percentage for each of
 * the big, mid and small bottles, least plant counts for the fighting and backup line-ups, and the
 * health at which to leave a fight. DuplicateSetting holds the list of these per-cave settings
 * together with shared values: last challenge time, today's challenges, an optional total limit
 * and book usage. RemoveCaveSetting drops a cave's entry by ID.
 */
using System;
using System.Collections.Generic;
using Faster.Entity;

namespace Faster.WinPvZ.Entity
{
    /// <summary>
    /// 洞穴设置类
    /// </summary>
    public class DuplicateCaveSetting
    {
        /// <summary>
        /// Plants and BackupPlants hold Faster.Entity.PlantInfo objects, the same type that
        /// GardenInfo places on its grid.
        /// </summary>
        private List<PlantInfo> _Plants;
        private List<PlantInfo> _BackupPlants;
        private int _ChallengeTimes;
        private int _TodayChallengeTimes;
        private bool _AutoUseBigBottles;
        /// <summary>
        /// The bottle percentages default to 30 for big, 50 for mid and 80 for small, each with its
        /// auto-use flag on.
        /// </summary>
        private int _BigBottlesPercent;
        private bool _AutoUseMidBottles;
        private int _MidBottlesPercent;
        private bool _AutoUseSmallBottles;
        private int _SmallBottlesPercent;
        private bool _EnableFightingLeastCount;
        private int _FightingLeastCount;
        /// <summary>
        /// The constructor does not set FightingBackupLeastCount or its flag, so they start at 0
        /// and false, while the main line-up check starts enabled at 4.
        /// </summary>
        private int _FightingBackupLeastCount;
        private bool _EnableFightingBackupLeastCount;
        private bool _EnableExitFightingBlood;
        private int _ExitFightingBlood;
        private int _ID;
        private string _Name;
        private int _OpenCaves;

        /// <summary>
        /// 洞编号
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// 种植的植物列表
        /// </summary>
        public List<PlantInfo> Plants
        {
            get { return _Plants; }
            set { _Plants = value; }
        }
        /// <summary>
        /// 备选种植的植物列表
        /// </summary>
        public List<PlantInfo> BackupPlants
        {
            get { return _BackupPlants; }
            set { _BackupPlants = value; }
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
        /// 开启的格子数
        /// </summary>
        public int OpenCaves
        {
            get { return _OpenCaves; }
            set { _OpenCaves = value; }
        }

        /// <summary>
        /// 挑战次数
        /// </summary>
        public int ChallengeTimes
        {
            get { return _ChallengeTimes; }
            set { _ChallengeTimes = value; }
        }
        /// <summary>
        /// 已挑战次数
        /// </summary>
        public int TodayChallengeTimes
        {
            get { return _TodayChallengeTimes; }
            set { _TodayChallengeTimes = value; }
        }
        
        /// <summary>
        /// 自动使用大瓶
        /// </summary>
        public bool AutoUseBigBottles
        {
            get { return _AutoUseBigBottles; }
            set { _AutoUseBigBottles = value; }
        }
        /// <summary>
        /// 大瓶使用血量比例
        /// </summary>
        public int BigBottlesPercent
        {
            get { return _BigBottlesPercent; }
            set { _BigBottlesPercent = value; }
        }
        /// <summary>
        /// 自动使用中瓶
        /// </summary>
        public bool AutoUseMidBottles
        {
            get { return _AutoUseMidBottles; }
            set { _AutoUseMidBottles = value; }
        }
        /// <summary>
        /// 中瓶使用血量比例
        /// </summary>
        public int MidBottlesPercent
        {
            get { return _MidBottlesPercent; }
            set { _MidBottlesPercent = value; }
        }
        /// <summary>
        /// 自动使用小瓶
        /// </summary>
        public bool AutoUseSmallBottles
        {
            get { return _AutoUseSmallBottles; }
            set { _AutoUseSmallBottles = value; }
        }
        /// <summary>
        /// 小瓶使用血量比例
        /// </summary>
        public int SmallBottlesPercent
        {
            get { return _SmallBottlesPercent; }
            set { _SmallBottlesPercent = value; }
        }

        /// <summary>
        /// 启用战斗阵容植物数
        /// </summary>
        public bool EnableFightingLeastCount
        {
            get { return _EnableFightingLeastCount; }
            set { _EnableFightingLeastCount = value; }
        }
        /// <summary>
        /// 战斗阵容植物数
        /// </summary>
        public int FightingLeastCount
        {
            get { return _FightingLeastCount; }
            set { _FightingLeastCount = value; }
        }
        /// <summary>
        /// 备用阵容植物数
        /// </summary>
        public int FightingBackupLeastCount
        {
            get { return _FightingBackupLeastCount; }
            set { _FightingBackupLeastCount = value; }
        }
        /// <summary>
        /// 启用备用阵容植物数
        /// </summary>
        public bool EnableFightingBackupLeastCount
        {
            get { return _EnableFightingBackupLeastCount; }
            set { _EnableFightingBackupLeastCount = value; }
        }
        /// <summary>
        /// 启用退出血量比例
        /// </summary>
        public bool EnableExitFightingBlood
        {
            get { return _EnableExitFightingBlood; }
            set { _EnableExitFightingBlood = value; }
        }
        /// <summary>
        /// 退出血量比例
        /// </summary>
        public int ExitFightingBlood
        {
            get { return _ExitFightingBlood; }
            set { _ExitFightingBlood = value; }
        }

        /// <summary>
        /// 重写ToString方法
        /// </summary>
        public override string ToString()
        {
            // Formats as Name(ID): Name "A" with ID 3 gives "A(3)", and a null Name gives "(3)".
            return string.Format("{0}({1})", Name, ID);
        }

        /// <summary>
        /// Both plant lists start empty rather than null, and ChallengeTimes starts at 1. All three
        /// bottle options and the exit-health check start on. TodayChallengeTimes, OpenCaves, ID
        /// and Name keep their defaults.
        /// </summary>
        public DuplicateCaveSetting()
        {
            _Plants = new List<PlantInfo>();
            _BackupPlants = new List<PlantInfo>();
            _ChallengeTimes = 1;
            _AutoUseBigBottles = true;
            _BigBottlesPercent = 30;
            _AutoUseMidBottles = true;
            _MidBottlesPercent = 50;
            _AutoUseSmallBottles = true;
            _SmallBottlesPercent = 80;
            _EnableFightingLeastCount = true;
            _FightingLeastCount = 4;
            _EnableExitFightingBlood = true;
            _ExitFightingBlood = 30;
        }
    }
    /// <summary>
    /// 洞穴副本设置类
    /// </summary>
    public class DuplicateSetting
    {
        private List<DuplicateCaveSetting> _CaveSetting;
        /// <summary>
        /// Holds DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _LastChallengeTime;
        private int _TodayChallengeTimes;
        private bool _EnableTotalTimes;
        private int _TotalTimes;
        private bool _AutoUseBook;
        private int _TodayUseBookTimes;

        /// <summary>
        /// 洞穴设置集合
        /// </summary>
        public List<DuplicateCaveSetting> CaveSetting
        {
            get { return _CaveSetting; }
            set { _CaveSetting = value; }
        }

        /// <summary>
        /// 最后一次挑战时间
        /// </summary>
        public DateTime LastChallengeTime
        {
            get { return _LastChallengeTime; }
            set { _LastChallengeTime = value; }
        }
        /// <summary>
        /// 已挑战次数
        /// </summary>
        public int TodayChallengeTimes
        {
            get { return _TodayChallengeTimes; }
            set { _TodayChallengeTimes = value; }
        }
        /// <summary>
        /// 启用挑战限制
        /// </summary>
        public bool EnableTotalTimes
        {
            get { return _EnableTotalTimes; }
            set { _EnableTotalTimes = value; }
        }
        /// <summary>
        /// 挑战限制
        /// </summary>
        public int TotalTimes
        {
            get { return _TotalTimes; }
            set { _TotalTimes = value; }
        }
        /// <summary>
        /// 自动使用冒险书
        /// </summary>
        public bool AutoUseBook
        {
            get { return _AutoUseBook; }
            set { _AutoUseBook = value; }
        }
        /// <summary>
        /// 今日已使用冒险书数量
        /// </summary>
        public int TodayUseBookTimes
        {
            get { return _TodayUseBookTimes; }
            set { _TodayUseBookTimes = value; }
        }

        /// <summary>
        /// 移除洞设置
        /// </summary>
        public void RemoveCaveSetting(int holeNumber)
        {
            // The index is found first and removed after the loop, because removing from a List<T>
            // inside its own foreach makes the enumerator throw InvalidOperationException. Only
            // the first entry with a matching ID is removed, later duplicates remain, and no match
            // leaves the list unchanged.
            int index = 0;
            int removeIndex = -1;
            foreach (DuplicateCaveSetting cave in CaveSetting)
            {
                if (cave.ID == holeNumber)
                {
                    removeIndex = index;
                    break;
                }
                index++;
            }
            if (removeIndex > -1)
            {
                CaveSetting.RemoveAt(removeIndex);
            }
        }

        public DuplicateSetting()
        {
            // CaveSetting starts as an empty list, so RemoveCaveSetting works on a new object; if
            // null is assigned later, its foreach throws NullReferenceException.
            this._CaveSetting = new List<DuplicateCaveSetting>();
        }
    }
}
