/*
 * Data types for the stone dungeon: chapters and caves as shown in lists, per-cave battle
 * settings, and an overall setting that holds the per-cave list with total and daily challenge
 * counters. Each ToString renders as "Name(ID)", e.g. "Cave(3)".
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Faster.WinPvZ.Entity
{
    /// <summary>
    /// 宝石副本的章节
    /// </summary>
    public class StoneChapInfo
    {
        public int ID { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return string.Format("{0}({1})", this.Name, this.ID);
        }
    }

    public class StoneCaveInfo
    {
        public int ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 0.可以探险 1.探险中 2.尚未开启
        /// </summary>
        public int Status { get; set; }
        public int OpenCaveGrid { get; set; }
        public int Money { get; set; }

        public override string ToString()
        {
            return string.Format("{0}({1})", this.Name, this.ID);
        }
    }

    /// <summary>
    /// Per-cave battle options with the plant team and its backups, bottle-use thresholds in
    /// percent, and minimum-count and exit-HP limits.
    /// </summary>
    public class StoneCaveSetting
    {
        /// <summary>
        /// Defaults are one challenge at star 4 and all three bottle sizes enabled at 30, 50 and 80
        /// percent. The fighting least count is on at 4 and exit at 30 is on. The backup
        /// least-count option stays off at 0, and both plant lists start non-null and empty.
        /// </summary>
        public StoneCaveSetting()
        {
            this.Plants = new List<Faster.Entity.PlantInfo>();
            this.BackupPlants = new List<Faster.Entity.PlantInfo>();
            this.ChallengeTimes = 1;
            this.Star = 4;
            this.AutoUseBigBottles = true;
            this.BigBottlesPercent = 30;
            this.AutoUseMidBottles = true;
            this.MidBottlesPercent = 50;
            this.AutoUseSmallBottles = true;
            this.SmallBottlesPercent = 80;
            this.EnableFightingLeastCount = true;
            this.FightingLeastCount = 4;
            this.EnableExitFightingBlood = true;
            this.ExitFightingBlood = 30;
        }
        public int ID { get; set; }
        public List<Faster.Entity.PlantInfo> Plants { get; set; }

        public List<Faster.Entity.PlantInfo> BackupPlants { get; set; }
        public string Name { get; set; }
        public int OpenCaves { get; set; }

        public int ChallengeTimes { get; set; }
        public int Star { get; set; }
        public int TodayChallengeTimes { get; set; }
        public bool AutoUseBigBottles { get; set; }
        public int BigBottlesPercent { get; set; }
        public bool AutoUseMidBottles { get; set; }
        public int MidBottlesPercent { get; set; }
        public bool AutoUseSmallBottles { get; set; }
        public int SmallBottlesPercent { get; set; }
        public bool EnableFightingLeastCount { get; set; }
        public int FightingLeastCount { get; set; }
        public int FightingBackupLeastCount { get; set; }
        public bool EnableFightingBackupLeastCount { get; set; }
        public bool EnableExitFightingBlood { get; set; }
        public int ExitFightingBlood { get; set; }

        public override string ToString()
        {
            return string.Format("{0}({1})", this.Name, this.ID);
        }
    }

    /// <summary>
    /// 宝石副本设置类
    /// </summary>
    public class StoneSetting
    {
        /// <summary>
        /// CaveSetting starts as an empty list so callers can add or search it directly.
        /// </summary>
        public StoneSetting()
        {
            this.CaveSetting = new List<StoneCaveSetting>();
        }

        public List<StoneCaveSetting> CaveSetting { get; set; }
        public bool EnableTotalTimes { get; set; }
        public int TotalTimes { get; set; }
        public int TodayChallengeTimes { get; set; }
        public DateTime LastChallengeTime { get; set; }
        public bool AutoUseBook { get; set; }

        /// <summary>
        /// 移除洞设置
        /// </summary>
        public void RemoveCaveSetting(int id)
        {
            // Only the first setting with a matching ID is removed. When none matches, Find yields
            // null, Remove returns false and the list is unchanged.
            this.CaveSetting.Remove(this.CaveSetting.Find(cave => cave.ID == id));
        }
    }
}
