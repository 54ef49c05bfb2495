/*
 * Defines result, friend and garden records, and only GardenInfo carries real logic. ExecuteResult
 * collects the outcome of one action: success flag, money, honor, experience, log text, level-up
 * flag, planting and hunting results, and a type. FriendInfo identifies a friend by FriendID and
 * holds that friend's GardenInfo and hunting list. GardenInfo keeps a private 6 by 3 occupancy
 * grid. SetStatus rebuilds the grid from LandNumber and Plants, SetLandStatus and ResetLandStatus
 * change single plots afterwards, and CanPlanting and GetLand read it. SetStatus must run before
 * those readers, or every cell counts as free.
 */
using System;
using System.Collections.Generic;

namespace Faster.Entity
{
    /// <summary>
    /// 执行结果类
    /// </summary>
    public class ExecuteResult
    {
        private bool _IsSuccess;
        private int _Money;
        private int _Honor;
        private int _Experience;
        private string _Log;
        private bool _IsUp;
        private int _Planting;
        private int _Hunting;
        private int _Type;

        /// <summary>
        /// 执行状态
        /// </summary>
        public bool IsSuccess
        {
            get { return _IsSuccess; }
            set { _IsSuccess = value; }
        }
        /// <summary>
        /// 收取或战斗获得的游戏币数
        /// </summary>
        public int Money
        {
            get { return _Money; }
            set { _Money = value; }
        }
        /// <summary>
        /// 收取或战斗获得的神秘币数
        /// </summary>
        public int Honor
        {
            get { return _Honor; }
            set { _Honor = value; }
        }
        /// <summary>
        /// 收取或战斗获得的经验数
        /// </summary>
        public int Experience
        {
            get { return _Experience; }
            set { _Experience = value; }
        }
        /// <summary>
        /// 日志
        /// </summary>
        public string Log
        {
            get { return _Log; }
            set { _Log = value; }
        }
        /// <summary>
        /// 是否升级
        /// </summary>
        public bool IsUp
        {
            get { return _IsUp; }
            set { _IsUp = value; }
        }
        /// <summary>
        /// 种植结果
        /// </summary>
        public int Planting
        {
            get { return _Planting; }
            set { _Planting = value; }
        }
        /// <summary>
        /// 狩猎结果
        /// </summary>
        public int Hunting
        {
            get { return _Hunting; }
            set { _Hunting = value; }
        }
        /// <summary>
        /// 种植方式
        /// </summary>
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public ExecuteResult()
        {
            // Type starts at -1 while every other field keeps its default of false, 0 or null, so
            // a result whose Type was never assigned can be told apart from one set to 0.
            _Type = -1;
        }
    }

    /// <summary>
    /// 好友信息
    /// </summary>
    public class FriendInfo : IEquatable<FriendInfo>
    {
        /// <summary>
        /// FriendID is the identity used by Equals. It is also the only property here without
        /// XmlIgnore, so XmlSerializer writes just this value and leaves out name, face, level,
        /// garden and huntings.
        /// </summary>
        private long _FriendID;
        private string _FriendName;
        private string _FriendFace;
        private int _FriendLevel;
        private GardenInfo _Garden;
        private List<HuntingInfo> _Huntings;

        /// <summary>
        /// 好友ID
        /// </summary>
        public long FriendID
        {
            get { return _FriendID; }
            set { _FriendID = value; }
        }

        /// <summary>
        /// 好友昵称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FriendName
        {
            get { return _FriendName; }
            set { _FriendName = value; }
        }

        /// <summary>
        /// 好友头像
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FriendFace
        {
            get { return _FriendFace; }
            set { _FriendFace = value; }
        }

        /// <summary>
        /// 好友等级
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int FriendLevel
        {
            get { return _FriendLevel; }
            set { _FriendLevel = value; }
        }

        /// <summary>
        /// 好友花园信息
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GardenInfo Garden
        {
            get { return _Garden; }
            set { _Garden = value; }
        }

        /// <summary>
        /// 好友狩猎信息
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<HuntingInfo> Huntings
        {
            get { return _Huntings; }
            set { _Huntings = value; }
        }

        /// <summary>
        /// 重写
        /// </summary>
        public override string ToString()
        {
            // An ID of -1 prints the bare name, and any other ID appends the level: FriendName "a"
            // with FriendLevel 12 gives "a(12)".
            if (FriendID == -1)
                return FriendName;
            return FriendName + "(" + FriendLevel + ")";
        }
        #region IEquatable<FriendInfo> 成员

        /// <summary>
        /// 判断是否相等
        /// </summary>
        public bool Equals(FriendInfo other)
        {
            // Only FriendID is compared, so two objects with different names or levels but the
            // same ID count as equal. other is read without a null check, so it must not be null.
            return FriendID == other.FriendID;
        }

        #endregion
    }

    /// <summary>
    /// 花园信息
    /// </summary>
    public class GardenInfo
    {
        private bool _CanWarting;
        private bool _CanFertilize;
        private bool _CanGain;
        /// <summary>
        /// Occupancy grid indexed [x, y], with x from 0 to 5 and y from 0 to 2; 0 means free and 1
        /// means locked or used. The land count locks cells only in x 0 to 3. Cells at x 4 and 5
        /// are searched only by the owner branch of CanPlanting and GetLand.
        /// </summary>
        private int[,] GardenStatus;
        private List<PlantInfo> _Plants;
        private int _LandNumber;
        private int _Purse;
        private long _OwnerID;
        
        /// <summary>
        /// 植物
        /// </summary>
        public List<PlantInfo> Plants
        {
            get { return _Plants; }
            set { _Plants = value; }
        }

        /// <summary>
        /// 土地数量
        /// </summary>
        public int LandNumber
        {
            get { return _LandNumber; }
            set { _LandNumber = value; }
        }

        /// <summary>
        /// 游戏币
        /// </summary>
        public int Purse
        {
            get { return _Purse; }
            set { _Purse = value; }
        }

        /// <summary>
        /// 所有者编号
        /// </summary>
        public long OwnerID
        {
            get { return _OwnerID; }
            set { _OwnerID = value; }
        }
        /// <summary>
        /// 能否浇水
        /// </summary>
        public bool CanWarting
        {
            get { return _CanWarting; }
            set { _CanWarting = value; }
        }
        /// <summary>
        /// 能否施肥
        /// </summary>
        public bool CanFertilize
        {
            get { return _CanFertilize; }
            set { _CanFertilize = value; }
        }
        /// <summary>
        /// 能否收取
        /// </summary>
        public bool CanGain
        {
            get { return _CanGain; }
            set { _CanGain = value; }
        }
        /// <summary>
        /// 设置状态
        /// </summary>
        public void SetStatus()
        {
            //初始化数组为 0 空地  1 已使用
            int i, j;
            // Every cell is cleared first, so SetStatus is a full rebuild and drops marks that
            // SetLandStatus left from an earlier pass.
            for (i = 0; i < 6; i++)
            {
                for (j = 0; j < 3; j++)
                {
                    GardenStatus[i, j] = 0;
                }
            }
            int rows = 0;
            // rows is the number of rows holding land. More than 8 plots use three rows, 5 to 8
            // use two, and 4 or fewer use one.
            if (LandNumber > 8)
            {
                rows = 3;
            }
            else if (LandNumber <= 8 && LandNumber > 4)
            {
                rows = 2;
            }
            else
            {
                rows = 1;
            }
            // Rows from index rows up to 2 are locked across x 0 to 3, and x 4 and 5 are never
            // locked here. With LandNumber 3, rows is 1, so rows 1 and 2 are locked.
            for (i = rows; i < 3; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    GardenStatus[j, i] = 1;
                }
            }
            // Partial last row: for LandNumber 6, rows is 2 and lastRowPlots is 2, so x 2 and 3 of
            // row 1 are locked, leaving 4 + 2 = 6 free. A multiple of 4 fills the row, so
            // lastRowPlots becomes 4 and nothing more is locked.
            int lastRowPlots = LandNumber % 4;
            // A LandNumber of 0 also gives 0 here and ends up treated like 4, leaving one full
            // open row.
            if (lastRowPlots == 0)
                lastRowPlots = 4;
            for (int n = lastRowPlots; n < 4; n++)
            {
                GardenStatus[n, rows - 1] = 1;
            }
            // Each plant marks its own cell, and a plant of width 2 also marks the cell to its
            // right. Such a plant's X must be at most 4, or X + 1 falls outside the grid and
            // IndexOutOfRangeException is thrown.
            if (this.Plants != null)
            {
                foreach (PlantInfo plant in this.Plants)
                {
                    GardenStatus[plant.X, plant.Y] = 1;
                    if (plant.PlantWidth == 2)
                    {
                        GardenStatus[plant.X + 1, plant.Y] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        public void SetLandStatus(int x, int y, int width)
        {
            // Marks a plot as taken without checking whether it was free, for example after
            // planting at a spot returned by GetLand; width 2 also marks x + 1.
            GardenStatus[x, y] = 1;
            if (width == 2)
            {
                GardenStatus[x + 1, y] = 1;
            }
        }

        /// <summary>
        /// 重置状态
        /// </summary>
        public void ResetLandStatus(int x, int y, int width)
        {
            // Reverses SetLandStatus by clearing x and, for width 2, x + 1, without checking what
            // else uses those cells.
            GardenStatus[x, y] = 0;
            if (width == 2)
            {
                GardenStatus[x + 1, y] = 0;
            }
        }

        /// <summary>
        /// 判断能否种植
        /// </summary>
        public bool CanPlanting(long gardenid)
        {
            // Returns true if any single cell in the searched columns is free; a gardenid equal to
            // OwnerID searches x 4 and 5, and any other gardenid searches x 0 to 3. Width is not
            // considered: with only x 4 free in the owner columns, this returns true while GetLand
            // finds no room for width 2.
            bool hasFreeCell = false;
            if (this.OwnerID == gardenid)
            {
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 4; j < 6; j++)
                    {
                        if (GardenStatus[j, i] == 0)
                            hasFreeCell = true;
                    }
                }
            }
            else
            { 
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (GardenStatus[j, i] == 0)
                            hasFreeCell = true;
                    }
                }
            }
            return hasFreeCell;
        }

        /// <summary>
        /// 获取能种植的土地坐标
        /// </summary>
        public int[] GetLand(long gardenid, int plantwidth)
        {
            // Returns {x, y} of the first fit, or {-1, -1} when nothing fits, scanning rows y 0 to
            // 2 in the outer loop and x in the inner loop.
            int[] land = new int[2];
            land[0] = -1;
            land[1] = -1;

            int i, j;
            if (OwnerID == gardenid)
            {
                // The land[0] == -1 test ends the outer loop once the inner break has stored a
                // hit.
                for (i = 0; i < 3 && land[0] == -1; i++)
                {
                    for (j = 4; j < 6; j++)
                    {
                        if (GardenStatus[j, i] == 0)
                        {
                            // Width 1 takes the first free cell, and any other width is handled as
                            // 2, needing x + 1 free within the same range. Example: with row 0 at
                            // x 4 used and x 5 free, a width-2 plant gets nothing there, because x
                            // 5 has no x 6 partner, so the scan moves on to row 1.
                            if (plantwidth == 1)
                            {
                                land[0] = j;
                                land[1] = i;
                                break;
                            }
                            if (j + 1 < 6)
                            {
                                if (GardenStatus[j + 1, i] == 0)
                                {
                                    land[0] = j;
                                    land[1] = i;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            { 
                for (i = 0; i < 3 && land[0] == -1; i++)
                {
                    for (j = 0; j < 4; j++)
                    {
                        if (GardenStatus[j, i] == 0)
                        {
                            if (plantwidth == 1)
                            {
                                land[0] = j;
                                land[1] = i;
                                break;
                            }
                            // Here the pair must fit inside x 0 to 3, so x 3 can only start a
                            // width-1 plant.
                            if (j + 1 < 4)
                            {
                                if (GardenStatus[j + 1, i] == 0)
                                {
                                    land[0] = j;
                                    land[1] = i;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return land;
        }

        /// <summary>
        /// 获取土地植物
        /// </summary>
        public PlantInfo GetPlant(int plantid)
        {
            // Returns the first plant whose PlantID matches; a null or empty list, or no match,
            // gives null.
            if (this.Plants != null && this.Plants.Count >= 1)
            {
                foreach (PlantInfo plant in this.Plants)
                {
                    if (plant.PlantID == plantid)
                    {
                        return plant;
                    }
                }
                return null;
            }
            return null;
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public GardenInfo()
        {
            // The grid is allocated here, once, with every cell 0; no other code in this class
            // creates it.
            GardenStatus = new int[6, 3];
        }
    }
}
