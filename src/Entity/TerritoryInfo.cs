/*
 * Holds one territory as read from the game: its owner, income and defending plants, who occupies
 * it, and the occupation, cooldown and award times. RunHelper.Territory compares OccupiedUserID
 * with the account and AwardTime with the current time. It also sums the fighting of Plants to
 * decide whether to attack.
 */
using System;
using System.Collections.Generic;

namespace Faster.Entity
{
    /// <summary>
    /// 领地信息
    /// </summary>
    public class TerritoryInfo
    {
        public long OwnerID { get; set; }

        public string OwnerName { get; set; }

        public int UserLevel { get; set; }

        public long Income { get; set; }

        public List<PlantInfo> Plants { get; set; }

        public long OccupiedUserID { get; set; }

        public string OccupiedUserName { get; set; }

        public int OccupiedUserLevel { get; set; }

        public bool CanHelp { get; set; }

        public DateTime OccupiedTime { get; set; }

        public DateTime CDTime { get; set; }

        public DateTime AwardTime { get; set; }

        /// <summary>
        /// Plants starts as an empty list, so callers can add to it or loop over it without a null
        /// check.
        /// </summary>
        public TerritoryInfo()
        {
            Plants = new List<PlantInfo>();
        }
    }
}
