/*
 * Holds one account's settings for the automation code: which actions run on their own, three
 * fight time windows, challenge limits, last-run times, prop lists and login session data. The
 * constructor creates every list and sub-setting object and fills in defaults, so callers can add
 * items without null checks. AutoWatering, AutoFertilize and AutoGain are read through
 * AutoStopLevel. While AutoStopLevel is true, each of them reports false but keeps its stored
 * value, so clearing AutoStopLevel brings back the earlier choice.
 */
using Faster.WinPvZ.Entity;
using System;
using System.Collections.Generic;

namespace Faster.Entity
{
	public class UserSetting
	{
		/// <summary>
		/// Backing field for AutoWatering. It keeps the value that was set, even while
		/// AutoStopLevel makes the getter return false.
		/// </summary>
		private bool autoWatering;

		private bool autoFertilize;

		private bool autoGain;

		public List<PlantInfo> PlantingPlants { get; set; }

		public List<FriendInfo> PlantingFriends { get; set; }

		public List<FriendInfo> GainFriends { get; set; }

		public List<PlantInfo> FightingPlants { get; set; }

		public HuntingSetting HuntingSeting { get; set; }

		public TerritorySetting TerritorySetting { get; set; }

		public DuplicateSetting DuplicateSetting { get; set; }

		public InnerWarSetting InnerWarSetting { get; set; }

		public StoneSetting StoneSetting { get; set; }

		/// <summary>
		/// Each EnableFightTimeN goes with FightStartTimeN and FightEndTimeN to form one of three
		/// windows.
		/// </summary>
		public bool EnableFightTime1 { get; set; }

		public bool EnableFightTime2 { get; set; }

		public bool EnableFightTime3 { get; set; }

		public DateTime FightStartTime1 { get; set; }

		public DateTime FightStartTime2 { get; set; }

		public DateTime FightStartTime3 { get; set; }

		public DateTime FightEndTime1 { get; set; }

		public DateTime FightEndTime2 { get; set; }

		public DateTime FightEndTime3 { get; set; }

		public int SleepTimes { get; set; }

		public int WaitTimes { get; set; }

		public bool AutoWatering
		{
			get
			{
				// AutoStopLevel overrides the stored flag. For example, with autoWatering true and
				// AutoStopLevel true, the getter returns false; setting AutoStopLevel back to
				// false returns true again without setting AutoWatering anew.
				if (AutoStopLevel)
				{
					return false;
				}
				return autoWatering;
			}
			set
			{
				autoWatering = value;
			}
		}

		public bool AutoFertilize
		{
			get
			{
				if (AutoStopLevel)
				{
					return false;
				}
				return autoFertilize;
			}
			set
			{
				autoFertilize = value;
			}
		}

		public bool AutoGain
		{
			get
			{
				if (AutoStopLevel)
				{
					return false;
				}
				return autoGain;
			}
			set
			{
				autoGain = value;
			}
		}

		public bool AutoBuy { get; set; }

		public bool AutoWateringTree { get; set; }

		public bool AutoChallenge { get; set; }

		public bool AutoHunting { get; set; }

		public bool AutoTask { get; set; }

		public bool AutoActivity { get; set; }

		public bool AutoSign { get; set; }

		public bool AutoTerritory { get; set; }

		/// <summary>
		/// Read by the getters of AutoWatering, AutoFertilize and AutoGain, which all return false
		/// while this is true.
		/// </summary>
		public bool AutoStopLevel { get; set; }

		public bool AutoInterWar { get; set; }

		public bool AutoStoneFB { get; set; }

		public int ChallengeRange { get; set; }

		public int ChallengeTotalNumber { get; set; }

		public bool EnableChallengeTotalNumber { get; set; }

		public bool EnableChallengeTime { get; set; }

		public bool EnableSimplePlanting { get; set; }

		public DateTime ChallengeTime { get; set; }

		public bool AutoChallengeBook { get; set; }

		public bool AutoUseProps { get; set; }

		public bool AutoGardenAuto { get; set; }

		public bool AutoFB { get; set; }

		public bool AutoZombie { get; set; }

		public bool IsInUse { get; set; }

		public bool OverPlanting { get; set; }

		/// <summary>
		/// Not set by the constructor, so it starts at 0.
		/// </summary>
		public int TodayChallengeTimes { get; set; }

		/// <summary>
		/// The constructor gives none of the Last*Time properties a value, so each starts as
		/// DateTime.MinValue.
		/// </summary>
		public DateTime LastAutoBuyTime { get; set; }

		public DateTime LastWartingTreeTime { get; set; }

		public DateTime LastTaskTime { get; set; }

		public DateTime LastActivityTime { get; set; }

		public DateTime LastNewSignTime { get; set; }

		public DateTime LastSignTime { get; set; }

		public DateTime LastChallengeTime { get; set; }

		public DateTime LastUpdateFriendsTime { get; set; }

		public List<PropsInfo> AutoBuyProps { get; set; }

		public List<PropsInfo> AutoUsePropsList { get; set; }

		public long UserID { get; set; }

		public string UserDomain { get; set; }

		public string UserCookies { get; set; }

		/// <summary>
		/// frmActivity writes this only when the entered text contains "http".
		/// </summary>
		public string SignUrl { get; set; }

		public string UserName { get; set; }

		public int UserLevel { get; set; }

		public string UserRandomString { get; set; }

		public string UserRandomNumber { get; set; }

		public string UserLoginInfo { get; set; }

		/// <summary>
		/// Every list and sub-setting object is created here, so none of them start null; the flags
		/// and values not listed below keep their type defaults (false, 0, null).
		/// </summary>
		public UserSetting()
		{
			PlantingPlants = new List<PlantInfo>();
			PlantingFriends = new List<FriendInfo>();
			GainFriends = new List<FriendInfo>();
			FightingPlants = new List<PlantInfo>();
			HuntingSeting = new HuntingSetting();
			TerritorySetting = new TerritorySetting();
			DuplicateSetting = new Faster.WinPvZ.Entity.DuplicateSetting();
			InnerWarSetting = new Faster.WinPvZ.Entity.InnerWarSetting();
			StoneSetting = new Faster.WinPvZ.Entity.StoneSetting();
			AutoBuyProps = new List<PropsInfo>();
			AutoUsePropsList = new List<PropsInfo>();
			// Default windows: 06:30 to 08:30, 11:50 to 14:30 and 17:10 to 19:30. None are enabled
			// by default, because the EnableFightTime flags stay false.
			FightStartTime1 = new DateTime(2000, 1, 1, 6, 30, 0);
			FightStartTime2 = new DateTime(2000, 1, 1, 11, 50, 0);
			FightStartTime3 = new DateTime(2000, 1, 1, 17, 10, 0);
			FightEndTime1 = new DateTime(2000, 1, 1, 8, 30, 0);
			FightEndTime2 = new DateTime(2000, 1, 1, 14, 30, 0);
			FightEndTime3 = new DateTime(2000, 1, 1, 19, 30, 0);
			SleepTimes = 10;
			WaitTimes = 1000;
			// Writing the backing fields directly sets the stored values; AutoStopLevel still
			// decides what the getters return.
			autoWatering = true;
			autoFertilize = true;
			autoGain = true;
			// Challenge defaults are range 1, total 5 and time 03:45. EnableChallengeTotalNumber
			// and EnableChallengeTime stay false.
			ChallengeRange = 1;
			ChallengeTotalNumber = 5;
			ChallengeTime = new DateTime(2000, 1, 1, 3, 45, 0);
			IsInUse = true;
			OverPlanting = true;
		}
	}
}
