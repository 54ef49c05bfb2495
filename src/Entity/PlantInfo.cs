/*
 * Holds one plant's stats, garden timers and owner, and builds evolution routes from ordered
 * EvolutionInfo steps. Only PlantID and the PlantType attribute reach XML, because every other
 * PlantInfo property is marked XmlIgnore. PlantLine adds up the money, the highest level and the
 * tool counts along its steps. It also turns its IsLevel, IsMoney and IsTool flags, which are set
 * from outside, into shortfall markers in its display strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Faster.Entity
{
    /// <summary>
    ///  植物数据
    /// </summary>
    public class PlantInfo : IEquatable<PlantInfo>
    {
        /// <summary>
        /// ID
        /// </summary>
        public int PlantID { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        [XmlIgnore]
        public String PlantName { get; set; }
        /// <summary>
        /// 血量
        /// </summary>
        [XmlIgnore]
        public double PlantHP { get; set; }
        /// <summary>
        /// 满血量
        /// </summary>
        [XmlIgnore]
        public double PlantMaxHP { get; set; }
        /// <summary>
        /// 高度
        /// </summary>
        [XmlIgnore]
        public int PlantHeight { get; set; }
        /// <summary>
        /// 宽度
        /// </summary>
        [XmlIgnore]
        public int PlantWidth { get; set; }
        /// <summary>
        /// 产出
        /// </summary>
        [XmlIgnore]
        public int PlantOutput { get; set; }
        /// <summary>
        /// 植物类型
        /// </summary>
        [XmlAttribute]
        public int PlantType { get; set; }
        /// <summary>
        /// 等级
        /// </summary>
        [XmlIgnore]
        public int PlantLevel { get; set; }
        /// <summary>
        /// 攻击力
        /// </summary>
        [XmlIgnore]
        public double PlantAttack { get; set; }
        /// <summary>
        /// 闪避
        /// </summary>
        [XmlIgnore]
        public double PlantDodge { get; set; }
        /// <summary>
        /// 速度
        /// </summary>
        [XmlIgnore]
        public int PlantSpeed { get; set; }
        /// <summary>
        /// 稀有度代码
        /// </summary>
        [XmlIgnore]
        public int PlantQualityLevel { get; set; }
        /// <summary>
        /// 稀有度名称
        /// </summary>
        [XmlIgnore]
        public String PlantQuality { get; set; }
        /// <summary>
        /// 战斗力
        /// </summary>
        [XmlIgnore]
        public double PlantFighting { get; set; }
        /// <summary>
        /// 命中
        /// </summary>
        [XmlIgnore]
        public double PlantHit { get; set; }
        /// <summary>
        /// 宠物ID
        /// </summary>
        [XmlIgnore]
        public Int64 StayAt { get; set; }
        /// <summary>
        /// 生命周期剩余
        /// </summary>
        [XmlIgnore]
        public int LeftTime { get; set; }
        /// <summary>
        /// 光合作用剩余时间
        /// </summary>
        [XmlIgnore]
        public int PhotosynthesisTime { get; set; }
        /// <summary>
        /// 横坐标
        /// </summary>
        [XmlIgnore]
        public int X { get; set; }
        /// <summary>
        /// 纵坐标
        /// </summary>
        [XmlIgnore]
        public int Y { get; set; }
        /// <summary>
        /// 能否松土
        /// </summary>
        [XmlIgnore]
        public bool CanWarting { get; set; }
        /// <summary>
        /// 能否施肥
        /// </summary>
        [XmlIgnore]
        public bool CanFertilize { get; set; }
        /// <summary>
        /// 能否收获 
        /// </summary>
        [XmlIgnore]
        public bool CanGain { get; set; }
        /// <summary>
        /// 园地状态
        /// </summary>
        [XmlIgnore]
        public int GardenStat { get; set; }
        /// <summary>
        /// 剩余时间
        /// </summary>
        [XmlIgnore]
        public double LeftSeconds { get; set; }
        /// <summary>
        /// 下次松土时间
        /// </summary>
        [XmlIgnore]
        public DateTime NextWartingTime { get; set; }
        /// <summary>
        /// 下次施肥时间
        /// </summary>
        [XmlIgnore]
        public DateTime NextFertilizeTime { get; set; }
        /// <summary>
        /// 下次收获时间
        /// </summary>
        [XmlIgnore]
        public DateTime NextGainTime { get; set; }
        /// <summary>
        /// 所属玩家ID
        /// </summary>
        [XmlIgnore]
        public Int64 OwnerID { get; set; }
        /// <summary>
        /// 所属玩家姓名
        /// </summary>
        [XmlIgnore]
        public string OwnerName { get; set; }

        /// <summary>
        /// 进化信息
        /// </summary>
        [XmlIgnore]
        public List<EvolutionInfo> EvolutionsInfo { get; set; }

        public override string ToString()
        {
            // An unlevelled plant shows its bare name. Otherwise the level is appended and a "*"
            // is prefixed when StayAt is positive, e.g. "*Name(12)".
            if (PlantLevel == 0)
                return PlantName;
            else
                return (StayAt > 0 ? "*" : "") + PlantName + "(" + PlantLevel + ")";
        }

        #region IEquatable<PlantInfo> 成员

        /// <summary>
        /// 是否相等
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(PlantInfo other)
        {
            // Identity rests on PlantID alone, so two snapshots of the same plant with different
            // HP or level compare equal.
            return this.PlantID == other.PlantID;
        }

        #endregion
        
        /// <summary>
        /// 获取血量比
        /// </summary>
        /// <returns></returns>
        public int GetHPPercent()
        {
            // A zero max HP returns 100 instead of dividing by zero. Otherwise the result is
            // truncated, e.g. HP 250 of 1000 gives 25, and HP above max gives more than 100.
            if (PlantMaxHP == 0)
                return 100;
            else
                return (int)(PlantHP * 100 / PlantMaxHP);
        }

        /// <summary>
        /// 计算战斗力
        /// </summary>
        /// <returns></returns>
        public double GetFighting()
        {
            // Computed fresh from attack, HP, hit and dodge, without reading the stored
            // PlantFighting. Example: attack 100, HP 800, hit 50, dodge 30 gives (400 + 800) / 3 =
            // 400, plus 80 is 480, times 0.0625 is 30.
            return ((PlantAttack * 4 + PlantHP) / 3 + PlantHit + PlantDodge) * 0.0625;
        }
    }


    /// <summary>
    /// 进化信息
    /// </summary>
    public class EvolutionInfo
    {
        /// <summary>
        /// 目标
        /// </summary>
        public int TargetTypeID { get; set; }
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 需要等级
        /// </summary>
        public int NeedLevel { get; set; }
        /// <summary>
        /// 需要的道具ID
        /// </summary>
        public int NeedToolID { get; set; }
        /// <summary>
        /// 需要的金币
        /// </summary>
        public long NeedMoney { get; set; }
    }

    /// <summary>
    /// One evolution route as an ordered list of steps, with flags recording whether the level,
    /// money and tool requirements are met; a false flag is shown as a shortfall.
    /// </summary>
    public class PlantLine
    {
        public PlantLine()
        {
            // Line starts empty but non-null, so the aggregate methods return 0 or an empty result
            // for a route with no steps.
            Line = new List<EvolutionInfo>();
        }

        /// <summary>
        /// 进化信息
        /// </summary>
        public List<EvolutionInfo> Line { get; set; }
        public int LineID { get; set; }
        public bool IsLevel { get; set; }
        public bool IsMoney { get; set; }
        public bool IsTool { get; set; }

        /// <summary>
        /// Builds a compact label with three fixed-width marker slots followed by the route ID and
        /// its cost in units of ten thousand.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            // Each unmet flag writes its marker and each met flag writes a space, so the labels
            // stay aligned in a list.
            if (!IsTool)
                str += "△";
            else
                str += " ";
            if (!IsLevel)
                str += "↑";
            else
                str += " ";
            if (!IsMoney)
                str += "￥";
            else
                str += " ";
            str += "路线 " + this.LineID;
            var money = GetLineMoney();
            // Integer division truncates, e.g. 125000 coins gives 12 and the label ends "(12万)".
            int w = (int)(money / 10000);
            str += "(" + w + "万)";
            return str;
        }

        /// <summary>
        /// A longer label that shows the exact total cost and spells out each unmet requirement in
        /// brackets; all requirements met gives "[]".
        /// </summary>
        public string GetShowString()
        {
            string str = "";
            str += "路线 " + this.LineID + "(" + GetLineMoney() + ")[";
            if (!IsTool)
                str += "道具不足 ";
            if (!IsLevel)
                str += "等级不足 ";
            if (!IsMoney)
                str += "金币不足 ";
            str += "]";
            return str;
        }

        /// <summary>
        /// Chains the target plant names of every step in order, e.g. two steps give
        /// "-&gt;A-&gt;B". The names come from GameBLL.PlantBaike.Instance.
        /// </summary>
        public string GetLineString()
        {
            string str = "";
            foreach (var info in Line)
            {
                str += "->";
                str += GameBLL.PlantBaike.Instance.GetPlantName(info.TargetTypeID);
            }
            return str;
        }
        /// <summary>
        /// Total coins for the whole route, summed in a long over every step.
        /// </summary>
        public long GetLineMoney()
        {
            long result = 0;
            foreach (var info in Line)
            {
                result += info.NeedMoney;
            }
            return result;
        }

        /// <summary>
        /// The level needed is the highest level among the steps, not their sum. An empty route
        /// needs 0.
        /// </summary>
        public int GetNeedLevel()
        {
            int result = 0;
            foreach (var info in Line)
            {
                result = Math.Max(result, info.NeedLevel);
            }
            return result;
        }

        /// <summary>
        /// Groups the required tools by ID with a count per ID, e.g. tool IDs 5, 5, 7 give {5: 2,
        /// 7: 1}. Each PropsInfo carries only ID and Number.
        /// </summary>
        public Dictionary<int, PropsInfo> GetNeedTools()
        {
            Dictionary<int, PropsInfo> result = new Dictionary<int, PropsInfo>();
            foreach (var info in Line)
            {
                PropsInfo item = new PropsInfo();
                item.ID = info.NeedToolID;
                item.Number = 1;
                // A repeated ID bumps the count on the entry already stored, and the new item is
                // dropped.
                if (result.ContainsKey(info.NeedToolID))
                    result[info.NeedToolID].Number++;
                else
                    result.Add(info.NeedToolID, item);
            }
            return result;
        }

        /// <summary>
        /// Has the Comparison&lt;PlantLine&gt; shape for List.Sort, ordering routes by ascending
        /// total money. If either side is null the pair is treated as equal.
        /// </summary>
        public static int SortByMoney(PlantLine a, PlantLine b)
        {
            if (a != null && b != null)
            {
                return a.GetLineMoney().CompareTo(b.GetLineMoney());
            }
            return 0;
        }
    }
}
