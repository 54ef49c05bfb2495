/*
 * Stores an account's territory counters with the last time each was done. RunHelper zeroes
 * TodayHelpTimes or TodayZLTimes when TimeHelper.IsNextDay is true for the matching last time.
 * Both plant lists start empty.
 */
using System;
using System.Collections.Generic;

namespace Faster.Entity
{
    /// <summary>
    /// 领地设置
    /// </summary>
    public class TerritorySetting
    {
        public DateTime LastHelpTime { get; set; }

        public DateTime LastZLTime { get; set; }

        public int TodayHelpTimes { get; set; }

        public int TodayZLTimes { get; set; }

        /// <summary>
        /// 帮忙的植物
        /// </summary>
        public List<PlantInfo> HelpingPlant { get; set; }

        /// <summary>
        /// 占领的植物
        /// </summary>
        public List<PlantInfo> ZLHelpingPlant { get; set; }

        public TerritorySetting()
        {
            HelpingPlant = new List<PlantInfo>();
            ZLHelpingPlant = new List<PlantInfo>();
        }
    }
}
