/*
 * Holds one account's game state and settings, and decides which plants should be planted next.
 * Callers fill the fields from outside. GetNeedPlantingPlant takes idle plants listed in
 * Settings.PlantingPlants and drops those that the fight-time windows, IsInHunting or IsInStone
 * keep in play. AdjustPlant can then append main attackers with low HP, and the list is cut to the
 * free slots, which are MaxPlantingCount minus GetPlantedNumber. Simple mode replaces that filter
 * with IsInHunting4SimpleMode. The lookups scan their lists one by one, and Plants, Friends and
 * TerritoryPlants must be assigned first, since the constructor leaves them null.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Xml.Serialization;

namespace Faster.Entity
{
	/// <summary>
	/// Equality through IEquatable compares only UserID, so two instances with different names but
	/// the same ID count as equal.
	/// </summary>
	public class UserInfo : IEquatable<UserInfo>
	{
		public string UserName { get; set; }

		/// <summary>
		/// -1 means the count has not been computed yet. GetGiftCertificatesNumber fills it from
		/// Props on first use and returns the cached value after that, so a fresh count needs it
		/// set back to -1.
		/// </summary>
		private int giftCertificates = -1;
		public int GiftCertificates
		{
			get{return giftCertificates;}
			set{giftCertificates = value;}
		}

		public int UserLevel { get; set; }

		public string UserRandomString { get; set; }

		public string UserRandomNumber { get; set; }

		public string UserLoginInfo { get; set; }

		public string UserDomain { get; set; }

		/// <summary>
		/// 经验
		/// </summary>
		public int UserExperience { get; set; }

		public int UserExperienceMin { get; set; }

		public int UserExperienceMax { get; set; }

		public int UserTodayExperience { get; set; }

		public int UserTodayExperienceMax { get; set; }
		
		public int LeftHuntingTimes { get; set; }

		public int MaxHuntingTimes { get; set; }

		public int LeftTerritoryTimes { get; set; }

		/// <summary>
		/// Created here and again in the constructor, so Settings is not null on a new instance
		/// unless a caller assigns null.
		/// </summary>
		private UserSetting settings = new UserSetting();

		/// <summary>
		/// 更新用户信息是否成功.
		/// </summary>
		[XmlIgnore]
		public bool UpdateUserInfoSuccess { get; set; }

		/// <summary>
		/// 是否离线
		/// </summary>
		[XmlIgnore]
		public bool IsOffline { get; set; }

		/// <summary>
		/// 是否登录超时
		/// </summary>
		[XmlIgnore]
		public bool IsLoginTimeOut { get; set; }

		/// <summary>
		/// 是否拥有VIP
		/// </summary>
		[XmlIgnore]
		public bool IsVip { get; set; }

		/// <summary>
		/// 登陆后的cookie
		/// </summary>
		[XmlIgnore]
		public string Cookies { get; set; }

		public string FaceUrl { get; set; }

		/// <summary>
		/// 设置对象
		/// </summary>
		[XmlIgnore]
		public UserSetting Settings
		{
			get{return settings;}
			set{settings = value;}
		}

		/// <summary>
		/// 花园信息
		/// </summary>
		[XmlIgnore]
		public GardenInfo Garden { get; set; }

		/// <summary>
		/// 道具信息
		/// </summary>
		public List<PropsInfo> Props { get; set; }

		/// <summary>
		/// 植物信息
		/// </summary>
		public List<PlantInfo> Plants { get; set; }

		/// <summary>
		/// 好友信息
		/// </summary>
		public List<FriendInfo> Friends { get; set; }

		/// <summary>
		/// 好友和自己,主要可能请求的主人列表
		/// </summary>
		public List<FriendInfo> FriendsAndMe
		{
			// Builds a new list on every read, with an entry for this account first and then every
			// entry of Friends; AddRange throws if Friends is null.
			get
			{
				List<FriendInfo> list = new List<FriendInfo>();

				FriendInfo info = new FriendInfo();
				info.FriendID = UserID;
				info.FriendName = UserName;
				info.FriendLevel = UserLevel;

				list.Add(info);
				list.AddRange(Friends);

				return list;
			}
		}

		/// <summary>
		/// 挑战植物
		/// </summary>
		public List<PlantInfo> ChallengePlants { get; set; }

		/// <summary>
		/// 领地植物
		/// </summary>
		public List<PlantInfo> TerritoryPlants { get; set; }

		/// <summary>
		/// 猎场信息
		/// </summary>
		public List<HuntingInfo> Huntings { get; set; }

		/// <summary>
		/// 经验
		/// </summary>
		public int Experience { get; set; }

		/// <summary>
		/// 升级经验
		/// </summary>
		public int ExperienceMax { get; set; }

		/// <summary>
		/// 钱
		/// </summary>
		public long Money { get; set; }

		/// <summary>
		/// 最多种植数量
		/// </summary>
		public int MaxPlantingCount { get; set; }

		/// <summary>
		/// 今日种植的落地果树数量
		/// </summary>
		public int TreeToday { get; set; }

		/// <summary>
		/// 购物劵数量
		/// </summary>
		public int Coupon { get; set; }

		/// <summary>
		/// 荣誉
		/// </summary>
		public int Honor { get; set; }

		/// <summary>
		/// 开辟的洞穴
		/// </summary>
		public int OpenCaveGrid { get; set; }

		/// <summary>
		/// 领地排行
		/// </summary>
		[XmlIgnore]
		public int? TerritoryMySelf { get; set; }

		/// <summary>
		/// 领地排行榜第一名的分数
		/// </summary>
		[XmlIgnore]
		public int? TerritoryOthers { get; set; }

		/// <summary>
		/// 领地排行榜的总排行人数
		/// </summary>
		[XmlIgnore]
		public int TerritoryMax { get; set; }

		/// <summary>
		/// 领地排行领取的法宝
		/// </summary>
		[XmlIgnore]
		public List<PropsInfo> ChallengeLottery { get; set; }

		/// <summary>
		/// 帐号
		/// </summary>
		public long UserID{ get; set; }

		/// <summary>
		/// 排名
		/// </summary>
		public int Rank{ get; set; }

		/// <summary>
		/// 挑战次数
		/// </summary>
		public int MaxChallengeTimes { get; set; }

		/// <summary>
		/// 异度空间可挑战次数
		/// </summary>
		public int StoneFBCount { get; set; }

		/// <summary>
		/// 领地是否在读取
		/// </summary>
		[XmlIgnore]
		public bool IsLoadInfo { get; set; }

		/// <summary>
		/// Strings start empty rather than null, so the UserDomain checks and GetConfigFileName can
		/// run before any data is loaded; the list properties are not created here.
		/// </summary>
		public UserInfo()
		{
			UserName = "";
			UserLevel = 0;
			UserRandomString = "";
			UserRandomNumber = "";
			UserLoginInfo = "";
			UserDomain = "";
			FaceUrl = "";
			UserExperience = 0;
			UserExperienceMin = 0;
			UserExperienceMax = 0;
			UserTodayExperience = 0;
			UserTodayExperienceMax = 0;
			LeftHuntingTimes = 0;
			MaxHuntingTimes = 0;
			LeftTerritoryTimes = 0;
			Settings = new UserSetting();
			GiftCertificates = -1;
		}

		/// <summary>
		/// 取UserRandomString的有效值
		/// </summary>
		/// <returns>raw string</returns>
		public string GetUserRandomString()
		{
			if(String.IsNullOrEmpty(UserRandomString))
			{
				// Falls back to the lowercase hex MD5 hash of the decimal UserID and stores it, so
				// later calls return the same value.
				UserRandomString = FormsAuthentication.HashPasswordForStoringInConfigFile(UserID.ToString(), "MD5").ToLower();
			}

			return UserRandomString;
		}

		/// <summary>
		/// 取UserRandomNumber的有效值
		/// </summary>
		/// <returns>raw string</returns>
		public string GetUserRandomNumber()
		{
			if(String.IsNullOrEmpty(UserRandomNumber))
			{
				Random random = new Random();
				// Adding an int to a string concatenates them as text. A 7-digit and a 6-digit
				// random value, such as 4821730 and 515002, give "4821730515002". Because the
				// result is stored, it stays fixed for this instance.
				UserRandomNumber = random.Next(1000000,9999999) + random.Next(100000,999999).ToString();
			}

			return UserRandomNumber;
		}

		public override string ToString()
		{
			return UserName + "(" + UserLevel + ")";
		}

		/// <summary>
		/// 想法pvp成功后的散宝统计
		/// </summary>
		/// <param name="prop">宝贝</param>
		public void AddChallengeLottery(PropsInfo prop)
		{
			// Counts drops per prop ID. A matching entry is incremented by one, otherwise a new
			// entry with Number 1 is added, so prop.Number is ignored. ChallengeLottery must
			// already be assigned.
			bool IsFind = false;
			for (int i = 0; i < ChallengeLottery.Count; i++)
			{
				if (ChallengeLottery[i].ID == prop.ID)
				{
					IsFind = true;

					ChallengeLottery[i].Number += 1;

					break;
				}
			}

			if (! IsFind)
			{
				PropsInfo newProp = new PropsInfo();
				newProp.ID = prop.ID;
				newProp.Number = 1;

				ChallengeLottery.Add(newProp);
			}
		}

		/// <summary>
		/// 查找好友信息
		/// </summary>
		/// <param name="friendid"></param>
		/// <returns></returns>
		public FriendInfo GetFriendInfo(long friendid)
		{
			FriendInfo result = null;

			// Your own UserID always gets a fresh FriendInfo built from this account, even when
			// offline. Any other ID returns null while IsOffline is set, otherwise the matching
			// Friends entry or null.
			if(friendid == UserID)
			{
				result = new FriendInfo();
				result.FriendID = UserID;
				result.FriendName = UserName;
				result.FriendLevel = UserLevel;
				
				return result;
			}

			if(IsOffline)
			{
				return null;
			}

			foreach(FriendInfo info in Friends)
			{
				if(info.FriendID == friendid)
				{
					result = info;

					break;
				}
			}

			return result;
		}

		public PlantInfo GetPlantInfo(int plantid)
		{
			PlantInfo result = null;

			foreach(PlantInfo info in Plants)
			{
				if(info.PlantID == plantid)
				{
					result = info;
					break;
				}
			}

			return result;
		}

		public List<PlantInfo> GetNeedPlantingPlant()
		{
			// Simple mode bypasses the fight-time, hunting, stone and AdjustPlant logic below.
			if(Settings.EnableSimplePlanting)
			{
				return GetNeedPlantingPlant4SimpleMode();
			}

			// Candidates are plants with StayAt exactly 0 that appear in Settings.PlantingPlants;
			// a plant for which NeedPlant ends up true is left out of the returned list.
			List<PlantInfo> result = new List<PlantInfo>();

			//放入所有需要种植的种子
			foreach(PlantInfo info in Plants)
			{
				//没有在种
				if(info.StayAt == 0)
				{
					//需要种植
					if(Settings.PlantingPlants.Contains(info))
					{
						//打怪，需要时种下！
						bool NeedPlant = false;

						//两个任务时，到需要打怪时时，允许它种植，用于消灭蘑菇等资源性消耗黑名单
						if(Settings.FightingPlants.Contains(info))
						{
							//任务定时
							if(Settings.EnableFightTime1||Settings.EnableFightTime2||Settings.EnableFightTime3)
							{
								// Windows 1 to 3 are checked in order until one sets NeedPlant.
								// NeedPlant becomes true while the clock is inside a window, or
								// when the window starts within the plant's PhotosynthesisTime
								// minutes. Example: at 13:40 with a start of 14:00 the gap is 20,
								// and with PhotosynthesisTime 30 the plant is excluded.
								if (Settings.EnableFightTime1)
								{
									//时间在设置区间内
									if (IsBetween(DateTime.Now, Settings.FightStartTime1, Settings.FightEndTime1))
									{
										NeedPlant = true;
									}
									//时间未到设置时间区间，种子需要种植时间不足当前距离设置时间。
									if (!NeedPlant && MinuteBetweenNow(DateTime.Now, Settings.FightStartTime1) >= 0 && MinuteBetweenNow(DateTime.Now, Settings.FightStartTime1) < info.PhotosynthesisTime)
									{
										NeedPlant = true;
									}
								}
								if(!NeedPlant&&Settings.EnableFightTime2)
								{
									//时间在设置区间内
									if(IsBetween(DateTime.Now,Settings.FightStartTime2,Settings.FightEndTime2))
									{
										NeedPlant = true;
									}
									//时间未到设置时间区间，种子需要种植时间不足当前距离设置时间。
									if (!NeedPlant && MinuteBetweenNow(DateTime.Now, Settings.FightStartTime2) >= 0 && MinuteBetweenNow(DateTime.Now, Settings.FightStartTime2) < info.PhotosynthesisTime)
									{
										NeedPlant = true;
									}
								}
								if(!NeedPlant&&Settings.EnableFightTime3)
								{
									//时间在设置区间内
									if(IsBetween(DateTime.Now,Settings.FightStartTime3,Settings.FightEndTime3))
									{
										NeedPlant = true;
									}
									//时间未到设置时间区间，种子需要种植时间不足当前距离设置时间。
									if (!NeedPlant && MinuteBetweenNow(DateTime.Now, Settings.FightStartTime3) >= 0 && MinuteBetweenNow(DateTime.Now, Settings.FightStartTime3) < info.PhotosynthesisTime)
									{
										NeedPlant = true;
									}
								}
							}
						}

						//NeedPlant为false，并且在猎场时将其种下
						if(!NeedPlant)
						{
							//在猎场
							NeedPlant = IsInHunting(info);
						}

						// IsInHunting and IsInStone are asked only while NeedPlant is still false,
						// so the first true answer decides.
						if(!NeedPlant)
						{
							//在异度空间
							NeedPlant = IsInStone(info);
						}

						//不需要打猎场
						if(!NeedPlant)
						{
							//加入列表
							result.Add(info);
						}
					}
				}
			}

			//检查是否要处理其他植物种植的问题
			if(result.Count > 0)
			{
				//处理其他植物种植的问题
				AdjustPlant(result);
			}

			//限制种植数量
			if(!UpdateUserInfoSuccess || !Settings.OverPlanting)
			{
				// The cap is skipped only when UpdateUserInfoSuccess and OverPlanting are both
				// true.
				if(result.Count > 0)
				{
					// Example: MaxPlantingCount 6 with 4 plants out leaves 2 slots, so a 5-item
					// result keeps only its first 2. Plants that AdjustPlant appended sit at the
					// end and are dropped first.
					int needPlantingCount = MaxPlantingCount - GetPlantedNumber();

					//没有位置了
					if(needPlantingCount < 1)
					{
						result.Clear();
						return result;
					}

					//需要种植的植物数量 > 剩余的可种植空间
					if(result.Count > needPlantingCount)
					{
						result.RemoveRange(needPlantingCount, result.Count - needPlantingCount);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// 简单方式主人获取需要种植的植物的列表
		/// </summary>
		/// <returns>植物的列表</returns>
		public List<PlantInfo> GetNeedPlantingPlant4SimpleMode()
		{
			List<PlantInfo> result = new List<PlantInfo>();

			//放入所有需要种植的种子
			foreach(PlantInfo info in Plants)
			{
				//没有在种
				if(info.StayAt <= 0)
				{
					//不需要打怪
					if(IsInHunting4SimpleMode(info))
					{
						// Plants for which IsInHunting4SimpleMode returns true are skipped. Here
						// StayAt <= 0 counts as idle, where the full mode needs exactly 0.
						continue;
					}

					//加入列表
					result.Add(info);
				}
			}

			//限制种植数量
			if(!UpdateUserInfoSuccess || !Settings.OverPlanting)
			{
				if(result.Count > 0)
				{
					// Same cap as the full mode: with 6 slots and 6 plants out, needPlantingCount
					// is 0 and an empty list comes back.
					int needPlantingCount = MaxPlantingCount - GetPlantedNumber();

					//没有位置了
					if(needPlantingCount < 1)
					{
						result.Clear();
						return result;
					}

					//需要种植的植物数量 > 剩余的可种植空间
					if(result.Count > needPlantingCount)
					{
						result.RemoveRange(needPlantingCount, result.Count - needPlantingCount);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// 是否在猎场
		/// </summary>
		/// <param name="plant">植物信息</param>
		/// <returns>true在猎场</returns>
		public bool IsInHunting(PlantInfo plant)
		{
			// Returns true for a main attacker in an enabled hole that still has attempts and HP
			// at or above the exit threshold, or for a backup plant with PlantHP at least 1. With
			// no LeftHuntingTimes, a main attacker returns false at once unless
			// AutoUseChallengeBook is on and prop 7 or 6 is held.
			if(!Settings.AutoHunting)
			{
				return false;
			}

			//都开启了的话
			if(Settings.HuntingSeting.EnableFightingTotalNumber && Settings.HuntingSeting.TodayHuntingTimes >= Settings.HuntingSeting.FightingTotalNumber)
			{
				// Once the daily total limit is enabled and reached, no plant counts as hunting.
				return false;
			}

			foreach(HoleSettingInfo info in Settings.HuntingSeting.HoleSetting)
			{
				//已启用才进行检查
				if(info.IsInUse)
				{
					//主攻植物列表中存在
					if(info.MainPlant.Contains(plant))
					{
						//剩余0次,且未开启自动使用挑战书或没有挑战书
						if(LeftHuntingTimes < 1 && (!info.AutoUseChallengeBook || (!HaveProp(7) && !HaveProp(6))))
						{
							return false;
						}

						//血量低于退出战斗阀值时，不锁定在打怪名单
						if(Settings.HuntingSeting.EnableExitFightingBlood && plant.GetHPPercent() < Settings.HuntingSeting.ExitFightingBlood)
						{
							// Low HP only skips this hole; a later hole that lists the same plant
							// as a backup with PlantHP >= 1 can still return true.
							continue;
						}

						return true;
					}

					//帮攻植物列表中存在 && 血量 >= 1
					if(info.BackupPlant.Contains(plant) && plant.PlantHP >= 1)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// 是否在异度空间
		/// </summary>
		/// <param name="plant">植物信息</param>
		/// <returns>true 异度空间</returns>
		public bool IsInStone(PlantInfo plant)
		{
			// Same shape as IsInHunting, but over the stone cave settings. Attempts come from
			// StoneFBCount, each cave has its own exit-HP threshold, and caves have no in-use
			// flag.
			if(!Settings.AutoStoneFB)
			{
				return false;
			}

			//都开启了的话
			if(Settings.StoneSetting.EnableTotalTimes && Settings.StoneSetting.TodayChallengeTimes >= Settings.StoneSetting.TotalTimes)
			{
				return false;
			}

			foreach(Faster.WinPvZ.Entity.StoneCaveSetting info in Settings.StoneSetting.CaveSetting)
			{
				//主攻植物列表中存在
				if(info.Plants.Contains(plant))
				{
					//今日挑战次数为0
					if(StoneFBCount < 1)
					{
						return false;
					}

					//血量低于退出战斗阀值时，不锁定在打怪名单
					if(info.EnableExitFightingBlood && plant.GetHPPercent() < info.ExitFightingBlood)
					{
						continue;
					}
					return true;
				}

				//帮攻植物列表中存在 && 血量 >= 1
				if(info.BackupPlants.Contains(plant) && plant.PlantHP >= 1)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 是否在副本中
		/// </summary>
		/// <param name="plant">植物信息</param>
		/// <returns>true 副本</returns>
		public bool IsInFB(PlantInfo plant)
		{
			// Mirrors IsInStone over the DuplicateSetting caves, gated by AutoFB and the duplicate
			// daily limit; the attempt check also reads StoneFBCount.
			if(!Settings.AutoFB)
			{
				return false;
			}

			//都开启了的话
			if(Settings.DuplicateSetting.EnableTotalTimes && Settings.DuplicateSetting.TodayChallengeTimes >= Settings.DuplicateSetting.TotalTimes)
			{
				return false;
			}

			foreach(Faster.WinPvZ.Entity.DuplicateCaveSetting info in Settings.DuplicateSetting.CaveSetting)
			{
				//主攻植物列表中存在
				if(info.Plants.Contains(plant))
				{
					//今日挑战次数为0
					if(StoneFBCount < 1)
					{
						return false;
					}

					//血量低于退出战斗阀值时，不锁定在打怪名单
					if(info.EnableExitFightingBlood && plant.GetHPPercent() < info.ExitFightingBlood)
					{
						continue;
					}
					return true;
				}

				//帮攻植物列表中存在 && 血量 >= 1
				if(info.BackupPlants.Contains(plant) && plant.PlantHP >= 1)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 简单方式是否在猎场
		/// </summary>
		/// <param name="plant">植物信息</param>
		/// <returns>true在猎场</returns>
		public bool IsInHunting4SimpleMode(PlantInfo plant)
		{
			// A main attacker in an enabled hole returns true when any bottle auto-use is on.
			// Without bottles, it returns false when below the exit threshold and moves on to the
			// next hole otherwise. A dead backup returns false. A plant that matches nowhere is
			// decided by the final HP check, so a living plant with no hole entry is skipped in
			// simple mode.
			foreach(HoleSettingInfo info in Settings.HuntingSeting.HoleSetting)
			{
				//已启用才进行检查
				if(info.IsInUse)
				{
					//主攻植物列表中存在
					if(info.MainPlant.Contains(plant))
					{
						//有药剂
						if(Settings.HuntingSeting.AutoUseBigBottles || Settings.HuntingSeting.AutoUseMidBottles || Settings.HuntingSeting.AutoUseSmallBottles)
						{
							return true;
						}

						//血量未低于退出战斗阀值时，继续检查
						if(!Settings.HuntingSeting.EnableExitFightingBlood || plant.GetHPPercent() >= Settings.HuntingSeting.ExitFightingBlood)
						{
							continue;
						}

						return false;
					}

					//帮攻植物列表中存在 && 死了
					if(info.BackupPlant.Contains(plant) && plant.PlantHP < 1)
					{
						return false;
					}
				}
			}

			if(plant.PlantHP < 1)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 调整植株到可用位置
		/// </summary>
		/// <param name="result">结果集</param>
		public void AdjustPlant(List<PlantInfo> result)
		{
			// Acts only with AutoHunting and EnableOtherPlanting on, and can only append to
			// result, never remove.
			if(!Settings.AutoHunting)
			{
				return;
			}

			if(!Settings.HuntingSeting.EnableOtherPlanting)
			{
				return;
			}

			//备份结果集
			List<PlantInfo> needplant = new List<PlantInfo>();
			
			//结果集
			foreach(PlantInfo res in result)
			{
				// needplant joins the candidates with plants already out (StayAt > 0) that are in
				// PlantingPlants. It is used only to see whether any enabled hole has one of them
				// as a main attacker.
				needplant.Add(res);
			}

			//需要的
			foreach (PlantInfo info in Plants)
			{
				//出战的
				if (info.StayAt > 0)
				{
					//需要种植的, 并且不在检查列表里
					if (Settings.PlantingPlants.Contains(info) && !needplant.Contains(info))
					{
						needplant.Add(info);
					}
				}
			}

			//需要额外加入的植物
			List<PlantInfo> newresult = new List<PlantInfo>();

			//在用洞的设置
			bool IsInUse = false;

			//检查hole的使用情况
			foreach(HoleSettingInfo info in Settings.HuntingSeting.HoleSetting)
			{
				//已启用
				if(info.IsInUse)
				{
					//检查需要种植的种子是否存在有效的洞
					foreach(PlantInfo nppinfo in needplant)
					{
						//检查主攻
						if(info.MainPlant.Contains(nppinfo))
						{
							IsInUse = true;
						}
					}
				}
			}

			//有效
			if(IsInUse)
			{
				// Hole entries are looked up by PlantID in Plants to get current HP, and entries
				// with no match are ignored. Example: with OtherPlantingBlood 50, a plant at 40%
				// is added. The result and newresult checks stop a plant listed in two holes from
				// being added twice.
				PlantInfo plant = null;
				//检查启用的洞里的主攻植物
				foreach(HoleSettingInfo info in Settings.HuntingSeting.HoleSetting)
				{
					//已启用
					if(info.IsInUse)
					{
						foreach(PlantInfo mainplantinfo in info.MainPlant)
						{
							//取得主人里更详细的信息
							plant = GetPlantInfo(mainplantinfo.PlantID);

							//血量低于预设值 && 也未加入(重复加入会导致重复种植)
							if(plant != null && plant.GetHPPercent() < Settings.HuntingSeting.OtherPlantingBlood && !result.Contains(plant) && !newresult.Contains(plant))
							{
								newresult.Add(plant);
							}
						}
					}
				}
			}

			// Repeats the earlier result check, so result gains each plant at most once.
			foreach(PlantInfo added in newresult)
			{
				if(!result.Contains(added))
				{
					result.Add(added);
				}
			}
		}

		/// <summary>
		/// 检查对应植株是否在家
		/// </summary>
		/// <param name="plantID">植株ID</param>
		/// <returns>true 在家</returns>
		public bool IsPlantStayAtHome(int plantID)
		{
			foreach(PlantInfo info in Plants)
			{
				// True only for a plant with this ID whose StayAt is exactly 0; an unknown ID
				// returns false.
				if(plantID == info.PlantID && info.StayAt == 0)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 已种植的数量
		/// </summary>
		/// <returns>已种植的数量</returns>
		public int GetPlantedNumber()
		{
			// Counts plants with StayAt > 0; a null Plants gives 0.
			int currentPlanting = 0;

			if(Plants != null)
			{
				foreach(PlantInfo info in Plants)
				{
					//不在家
					if(info.StayAt > 0)
					{
						currentPlanting++;
					}
				}
			}

			return currentPlanting;
		}

		/// <summary>
		/// 获取礼券的数量
		/// </summary>
		/// <returns>礼券的数量</returns>
		public int GetGiftCertificatesNumber()
		{
			// Prop ID 1 supplies the count. Null or empty Props, or no entry with ID 1, caches 0
			// so later calls skip the scan.
			if(GiftCertificates != -1)
			{
				return GiftCertificates;
			}

			if(Props != null && Props.Count >= 1)
			{
				foreach(PropsInfo info in Props)
				{
					if(info.ID == 1)
					{
						GiftCertificates = info.Number;
						return info.Number;
					}
				}

				GiftCertificates = 0;
				return 0;
			}
			GiftCertificates = 0;
			return 0;
		}

		/// <summary>
		/// 取得特定的道具数量
		/// </summary>
		/// <param name="nPropsID">道具ID</param>
		/// <returns>道具数量</returns>
		public int GetPropsNumber(int nPropsID)
		{
			// The first entry with the ID wins; missing or null Props gives 0.
			if(Props != null && Props.Count >= 1)
			{
				foreach(PropsInfo info in Props)
				{
					if(info.ID == nPropsID)
					{
						return info.Number;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// 是否在之间
		/// </summary>
		/// <param name="now"></param>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <returns></returns>
		bool IsBetween(DateTime now, DateTime start, DateTime end)
        {
			// Compares time of day only. Example: now 14:20, start 14:00 and end 15:30 pass the
			// hour test and give 20 and 70 minutes, both >= 0, so true. A window from 23:00 to
			// 01:00 never matches, since an hour cannot be both >= 23 and <= 1.
			if (now.Hour >= start.Hour && now.Hour <= end.Hour)
			{
				if (MinuteBetweenNow(start, now) >= 0 && MinuteBetweenNow(now, end) >= 0)
				{
					return true;
				}

				return false;
			}

			return false;
        }

		/// <summary>
		/// from与to之间相差分钟数。
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <returns></returns>
		int MinuteBetweenNow(DateTime from, DateTime to)
        {
			// Uses hours and minutes only and goes negative when to is earlier in the day: from
			// 13:40 to 14:00 gives 60 + 0 - 40 = 20.
			return (to.Hour - from.Hour) * 60 + to.Minute - from.Minute;
		}

		public bool Equals(UserInfo other)
		{
			// other must not be null; only UserID is compared.
			return this.UserID == other.UserID;
		}

		/// <summary>
		/// number defaults to 0, so any entry with the ID matches, even one with Number 0.
		/// </summary>
		public bool HaveProp(int propID, int number = 0)
		{
			if(Props == null || Props.Count < 1)
			{
				return false;
			}
			foreach (PropsInfo prop in Props)
			{
				if (prop.ID == propID && prop.Number >= number)
				{
					return true;
				}
			}
			return false;
		}

		public bool IsSinaUser()
		{
			// The domain checks are plain substring tests on UserDomain. It starts as an empty
			// string, so they return false before data is loaded.
			return (UserDomain.IndexOf("pvz-sina-") > -1);
		}

		public bool Is360User()
		{
			return (UserDomain.IndexOf("pvz-360-") > -1);
		}

		public bool IsKaixinUser()
		{
			return (UserDomain.IndexOf(".kaixin") > -1);
		}

		public bool IsBaiduUser()
		{
			return (UserDomain.IndexOf("baidupvz") > -1);
		}

		public bool Is37WanUser()
		{
			return (UserDomain.IndexOf("37wan.com") > -1);
		}

		public bool IsYoukiaUser()
		{
			// \d+ needs one or more digits, and the unescaped dots match any character. IsMatch
			// finds the pattern anywhere in UserDomain, and the second pattern is tried only when
			// the first fails.
			bool IsYoukia = Regex.IsMatch(UserDomain, @"pvz-s\d+.youkia.com");

			if (IsYoukia == false)
			{
				IsYoukia = Regex.IsMatch(UserDomain, @"s\d+.youkia.pvz.youkia.com");
			}

			return IsYoukia;
		}

		public bool Is7kUser()
		{
			return UserDomain.IndexOf("7k7k.pvz.youkia.com") > -1;
		}

		public List<FriendInfo> GetActionFriends()
		{
			List<FriendInfo> result = new List<FriendInfo>();

			// Friends come first, then the PlantingFriends entries not already present by
			// FriendInfo equality; Friends must not be null.
			result.AddRange(Friends);

			//目标好友，不是自己的好友
			foreach (FriendInfo info in Settings.PlantingFriends)
			{
				//不重复添加
				if (result.Contains(info) == false)
				{
					result.Add(info);
				}
			}

			return result;
		}
		
		public bool RemoveFriend(long friendid)
		{
			// The probe carries only FriendID, so List.Remove finds an entry only if FriendInfo's
			// Equals matches on that ID. It returns false when nothing was removed.
			FriendInfo info = new FriendInfo();
			info.FriendID = friendid;

			return Friends.Remove(info);
		}

		/// <summary>
		/// 是否已经在领地里了
		/// </summary>
		/// <param name="plantID">植物ID</param>
		/// <returns>true 在领地里，false不在领地里</returns>
		public bool IsInTerritory(int plantID)
		{
			// Scans TerritoryPlants by PlantID, which must be assigned beforehand.
			foreach(PlantInfo territory in TerritoryPlants)
			{
				if(territory.PlantID == plantID)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 获取每个用户专属的配置文件名称
		/// </summary>
		/// <returns>配置文件名称</returns>
		public string GetConfigFileName()
		{
			return UserDomain.ToLower().Replace("http://","") + "_" + UserID + ".xml";
		}
	}
}
