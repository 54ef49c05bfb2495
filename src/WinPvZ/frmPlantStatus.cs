using Faster.Entity;
using Faster.GameBLL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
namespace Faster.WinPvZ
{
	public class frmPlantStatus : Form
	{
		public delegate void OnEndEat(bool isSuccess);

		public int EatCount;

		public int EatTotal;

		public int EatSuccessCount;

		private IContainer components;

		private DataGridView dataGridViewPlantStatus;

		private Button btnPlantBack;

		private Button btnSqUp;

		private TextBox txtNumber;

		private Button btnEvolution;

		private Button btnPlanting;

		private Button btnBottles;

		private ComboBox comboBoxBottles;

		private Button btnBackHome;

		private Button btnRefresh;

		private ToolTip ttRefresh;

		private DataGridViewTextBoxColumn ColumnPlantName;

		private DataGridViewTextBoxColumn ColumnLevel;

		private DataGridViewTextBoxColumn ColumnPhotosynthesisTime;

		private DataGridViewTextBoxColumn ColumnLeftPhotosynthesisTime;

		private DataGridViewTextBoxColumn ColumnStayat;

		private DataGridViewTextBoxColumn ColumnHP;

		private DataGridViewTextBoxColumn ColumnQuality;

		private DataGridViewTextBoxColumn ID;

		private ComboBox listPingZhi;

		private Button btnUpTo;

		private TextBox txtEat;

		private Button btnEat;

		private UserInfo _User;

		private int _SelectPlantID;

		private string _SelectPlantName;

		private string _StayAt;

		private string _plantQuality;

		public frmPlantStatus()
		{
			this.InitializeComponent();
		}

		public UserInfo User
		{
			get
			{
				return this._User;
			}
			set
			{
				this._User = value;
			}
		}

		public int SelectPlantID
		{
			get
			{
				return this._SelectPlantID;
			}
			set
			{
				this._SelectPlantID = value;
			}
		}

		public string SelectPlantName
		{
			get
			{
				return this._SelectPlantName;
			}
			set
			{
				this._SelectPlantName = value;
			}
		}

		public string StayAt
		{
			get
			{
				return this._StayAt;
			}
			set
			{
				this._StayAt = value;
			}
		}

		public string SelectPlantQualityName
		{
			get
			{
				return this._plantQuality;
			}
			set
			{
				this._plantQuality = value;
			}
		}

		/// <summary>
		/// Combo indices set here must stay in step with the item lists: 0 picks the first bottle,
		/// and 5 makes the last quality tier the default target.
		/// </summary>
		private void frmPlantStatus_Load(object sender, EventArgs e)
		{
			this.comboBoxBottles.SelectedIndex = 0;
			this.listPingZhi.SelectedIndex = 5;
			this.RefreshUser();
			this.RenderPlantView();
			this.ttRefresh.SetToolTip(this.btnRefresh, "更新植物和道具数据!(购买道具或植物变化后使用)");
		}

		private void RenderPlantView()
		{
			this.dataGridViewPlantStatus.Rows.Clear();
			string location = "";
			foreach (PlantInfo plant in this.User.Plants)
			{
				if (plant.StayAt == this.User.UserID)
				{
					location = "{自己}";
				}
				else
				{
					FriendInfo friendInfo = this.User.GetFriendInfo(plant.StayAt);
					location = ((friendInfo == null) ? "" : friendInfo.ToString());
				}
				DataGridViewRow dataGridViewRow = new DataGridViewRow();
				dataGridViewRow.CreateCells(this.dataGridViewPlantStatus);
				dataGridViewRow.Cells[0].Value = plant.PlantName;
				dataGridViewRow.Cells[1].Value = plant.PlantLevel;
				dataGridViewRow.Cells[2].Value = this.ComputeTimes(plant.PhotosynthesisTime);
				dataGridViewRow.Cells[3].Value = this.ComputePlantLeftPhotosynthesisTime(plant);
				dataGridViewRow.Cells[4].Value = location;
				dataGridViewRow.Cells[5].Value = this.GetHpBfb(plant.PlantHP, plant.PlantMaxHP) + "  " + plant.PlantHP + "/" + plant.PlantMaxHP;
				dataGridViewRow.Cells[6].Value = plant.PlantQuality;
				dataGridViewRow.Cells[7].Value = plant.PlantID;
				this.dataGridViewPlantStatus.Rows.Add(dataGridViewRow);
			}
		}

		private string GetHpBfb(double hp, double maxHP)
		{
			if (hp == 0.0)
			{
				return "0%";
			}
			if (hp == maxHP)
			{
				return "100%";
			}
			// Truncates to one decimal place: hp 123 and max 456 gives 1230000 / 456 = 269.7,
			// which becomes 269 and shows as "26.9%".
			return (int)(hp * 1000.0 / maxHP) / 10.0 + "%";
		}

		/// <summary>
		/// Example: 135 gives "2小时15分钟". Whole hours drop the minutes, so 120 gives "2小时".
		/// </summary>
		private string ComputeTimes(int totalMinutes)
		{
			int hours = totalMinutes / 60;
			int minutes = totalMinutes % 60;
			string text = hours + "小时";
			if (minutes > 0)
			{
				text = text + minutes + "分钟";
			}
			return text;
		}

		private string ComputePlantLeftPhotosynthesisTime(PlantInfo p)
		{
			// A StayAt below 1 means the plant is not placed anywhere, so the cell is blank.
			if (p.StayAt < 1L)
			{
				return "";
			}
			// Year 1 is the default DateTime, so a later year means NextGainTime was filled in
			// directly. Otherwise the time is read from the garden's copy of the plant.
			if (p.NextGainTime.Year > 1)
			{
				TimeSpan timeSpan = p.NextGainTime - DateTime.Now;
				if (timeSpan.TotalSeconds > 0.0)
				{
					return string.Concat(new object[]
					{
						timeSpan.Hours,
						"小时",
						timeSpan.Minutes,
						"分钟"
					});
				}
				// Past-due timers show "0分钟" rather than a negative span.
				return "0分钟";
			}
			else
			{
				GardenInfo gardenInfo = null;
				if (p.StayAt == this.User.UserID)
				{
					gardenInfo = this.User.Garden;
				}
				else
				{
					FriendInfo friendInfo = this.User.GetFriendInfo(p.StayAt);
					if (friendInfo != null && friendInfo.Garden != null)
					{
						gardenInfo = friendInfo.Garden;
					}
				}
				if (gardenInfo == null)
				{
					return "";
				}
				if (gardenInfo.Plants.Contains(p))
				{
					PlantInfo plant = gardenInfo.GetPlant(p.PlantID);
					if (plant != null)
					{
						TimeSpan timeSpan2 = plant.NextGainTime - DateTime.Now;
						if (timeSpan2.TotalSeconds > 0.0)
						{
							return string.Concat(new object[]
							{
								timeSpan2.Hours,
								"小时",
								timeSpan2.Minutes,
								"分钟"
							});
						}
						return "0分钟";
					}
				}
				return "";
			}
		}

		private void btnPlantBack_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("你确定要使用植物回家功能？", "注意", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				MessageBox.Show("敬请期待！");
			}
		}

		private void dataGridViewPlantStatus_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			Point location = e.RowBounds.Location;
			// Draws a 1-based row number in the row header, right-aligned, with 4 px kept clear at
			// the edge.
			Rectangle bounds = new Rectangle(location.X, e.RowBounds.Location.Y, this.dataGridViewPlantStatus.RowHeadersWidth - 4, e.RowBounds.Height);
			TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), this.dataGridViewPlantStatus.RowHeadersDefaultCellStyle.Font, bounds, this.dataGridViewPlantStatus.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
		}

		public void Sleep(UserInfo info)
		{
			Thread.Sleep(info.Settings.WaitTimes);
		}

		private void btnPlanting_Click(object sender, EventArgs e)
		{
			if (this.SelectPlantID < 1)
			{
				return;
			}
			// An empty location cell is taken to mean the plant is not placed. Any other text
			// blocks the action.
			if (!string.IsNullOrEmpty(this.StayAt.Trim()))
			{
				MessageBox.Show("该植物已种植!");
				return;
			}
			if (MessageBox.Show(string.Format("你确定种植 {0}?", this.SelectPlantName), "种植植物", MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			UserInfo user = this.User;
			UserInfoHelper userInfoHelper = new UserInfoHelper();
			userInfoHelper.User = user;
			GardenInfo gardenInfo = null;
			List<FriendInfo> friends = user.Friends;
			FriendInfo friendInfo = null;
			bool allFriends = false;
			// Auto mode is stopped before planting and restarted after it, whatever the result, for
			// VIP users with AutoGardenAuto set.
			if (user.Settings.AutoGardenAuto && user.IsVip)
			{
				userInfoHelper.StopAuto();
			}
			// A PlantingFriends list with a single entry whose FriendID is -1 means every friend
			// is tried.
			if (this.User.Settings.PlantingFriends != null && this.User.Settings.PlantingFriends.Count == 1 && this.User.Settings.PlantingFriends[0].FriendID == -1L)
			{
				allFriends = true;
			}
			for (int i = 0; i < friends.Count; i++)
			{
				friendInfo = friends[i];
				if (allFriends || (user.Settings.PlantingFriends != null && user.Settings.PlantingFriends.Contains(friendInfo)))
				{
					try
					{
						// A friend whose garden cannot be fetched is skipped rather than ending
						// the search.
						gardenInfo = userInfoHelper.GetGardenInfo(friendInfo.FriendID);
					}
					catch (ThreadAbortException)
					{
						continue;
					}
					catch (Exception)
					{
						continue;
					}
					if (gardenInfo != null)
					{
						friendInfo.Garden = gardenInfo;
						// Pauses between garden requests for Settings.WaitTimes milliseconds. This
						// blocks the calling thread.
						this.Sleep(user);
						if (gardenInfo.CanPlanting(user.UserID))
						{
							PlantInfo plantInfo = this.User.GetPlantInfo(this.SelectPlantID);
							if (gardenInfo.CanPlanting(user.UserID))
							{
								int[] land = gardenInfo.GetLand(user.UserID, plantInfo.PlantWidth);
								// A -1 in either coordinate means no fitting land, so the search
								// moves on to the next friend. The first successful planting
								// returns.
								if (!(land[0] <= -1) && !(land[1] <= -1))
								{
									ExecuteResult executeResult = userInfoHelper.Planting(friendInfo.FriendID, plantInfo.PlantID, land[0], land[1]);
									if (executeResult.IsSuccess)
									{
										MessageBox.Show("种植成功!");
										if (user.Settings.AutoGardenAuto && user.IsVip)
										{
											userInfoHelper.StartAuto();
										}
										this.RefreshUser();
										this.RenderPlantView();
										return;
									}
									MessageBox.Show("种植失败!");
									if (user.Settings.AutoGardenAuto && user.IsVip)
									{
										userInfoHelper.StartAuto();
										return;
									}
									return;
								}
							}
						}
					}
				}
			}
			if (user.Settings.AutoGardenAuto && user.IsVip)
			{
				userInfoHelper.StartAuto();
			}
			MessageBox.Show("种植失败!");
		}

		private void btnBottles_Click(object sender, EventArgs e)
		{
			if (this.SelectPlantID < 1)
			{
				return;
			}
			if (!string.IsNullOrEmpty(this.StayAt.Trim()))
			{
				MessageBox.Show("该植物已种植!");
				return;
			}
			// The number passed to UseBlood goes with the bottle name. Any index other than 1 or 2
			// keeps the large bottle.
			string bottleName = "大血瓶";
			int bottleID = 15;
			if (this.comboBoxBottles.SelectedIndex == 1)
			{
				bottleName = "中血瓶";
				bottleID = 14;
			}
			else
			{
				if (this.comboBoxBottles.SelectedIndex == 2)
				{
					bottleName = "小血瓶";
					bottleID = 13;
				}
			}
			if (MessageBox.Show(string.Format("你确定对 {0} 使用 {1}?", this.SelectPlantName, bottleName), "使用血瓶", MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			HoleHelper holeHelper = new HoleHelper();
			holeHelper.User = this.User;
			if (holeHelper.UseBlood(this.User.GetPlantInfo(this.SelectPlantID), bottleID))
			{
				MessageBox.Show("使用血瓶成功!");
				this.RefreshUser();
				this.RenderPlantView();
				return;
			}
			MessageBox.Show("使用血瓶失败!");
		}

		private void dataGridViewPlantStatus_Click(object sender, EventArgs e)
		{
			if (this.dataGridViewPlantStatus.CurrentRow == null)
			{
				return;
			}
			// These cell indices must match the order written in RenderPlantView. Cell 7 holds the
			// int PlantID, and cell 4 holds the location text.
			this.SelectPlantID = (int)this.dataGridViewPlantStatus.CurrentRow.Cells[7].Value;
			this.SelectPlantName = (string)this.dataGridViewPlantStatus.CurrentRow.Cells[0].Value;
			this.StayAt = (string)this.dataGridViewPlantStatus.CurrentRow.Cells[4].Value;
			this.SelectPlantQualityName = (string)this.dataGridViewPlantStatus.CurrentRow.Cells[6].Value;
		}

		/// <summary>
		/// Reloads the user's plants into User. Call it before RenderPlantView so the grid shows
		/// current data.
		/// </summary>
		private void RefreshUser()
		{
			new PlantHelper
			{
				User = this.User
			}.GetAllPlant();
		}

		/// <summary>
		/// Redraws the grid from the cached User data without fetching it again. RefreshUser is the
		/// step that fetches.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			this.RenderPlantView();
		}

		private void btnBackHome_Click(object sender, EventArgs e)
		{
			UserInfoHelper userInfoHelper = new UserInfoHelper();
			userInfoHelper.User = this.User;
			// Auto mode is stopped before plants are called home.
			userInfoHelper.StopAuto();
			if (userInfoHelper.OrganismReturnHome())
			{
				MessageBox.Show("光合作用好的植物成功回家!");
				return;
			}
			MessageBox.Show("植物回家失败,光合作用时间可能还没到!");
		}

		private void btnSqUp_Click(object sender, EventArgs e)
		{
			if (this.SelectPlantID < 1)
			{
				return;
			}
			// The starting quality is kept before the loop for the "old -> new" message. Any
			// successful rise ends the loop.
			string selectPlantQualityName = this.SelectPlantQualityName;
			if (this.SelectPlantQualityName == "魔神")
			{
				MessageBox.Show("该植物品质已到达魔神!");
				return;
			}
			int maxBooks = Utility.ToInt32(this.txtNumber.Text, 0);
			string limitText = "无限制的使用品质刷新书";
			if (maxBooks > 0)
			{
				limitText = "最多使用" + maxBooks + "个品质刷新书";
			}
			if (MessageBox.Show(string.Format("你确定'{2}'提升'{0}[{1}]'的品质?", this.SelectPlantName, this.SelectPlantQualityName, limitText), "提升品质", MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			HoleHelper holeHelper = new HoleHelper();
			holeHelper.User = this.User;
			// A count of 0, including unparseable text, becomes int.MaxValue, which makes the
			// attempts effectively unlimited.
			if (maxBooks == 0)
			{
				maxBooks = int.MaxValue;
			}
			PlantInfo plantInfo = new PlantInfo();
			plantInfo.PlantID = this.SelectPlantID;
			plantInfo.PlantName = this.SelectPlantName;
			plantInfo.PlantQuality = this.SelectPlantQualityName;
			int usedBooks = 0;
			bool risen = false;
			try
			{
				while (usedBooks < maxBooks)
				{
					usedBooks++;
					if (holeHelper.QualityUp(plantInfo))
					{
						risen = true;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			if (risen)
			{
				this.SelectPlantQualityName = plantInfo.PlantQuality;
				this.RefreshUser();
				this.RenderPlantView();
				MessageBox.Show(string.Concat(new string[]
				{
					"花费",
					usedBooks.ToString(),
					"个品质刷新书,提升品质'",
					this.SelectPlantName,
					"[",
					selectPlantQualityName,
					"->",
					this.SelectPlantQualityName,
					"]'成功!"
				}));
				return;
			}
			MessageBox.Show("浪费" + usedBooks + "个品质刷新书,提升品质失败!");
		}

		private void btnEvolution_Click(object sender, EventArgs e)
		{
			if (this.SelectPlantID < 1)
			{
				return;
			}
			new frmEvolution
			{
				User = this.User,
				OriginalPlantID = this.SelectPlantID
			}.ShowDialog(this);
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			this.RefreshUser();
			this.RenderPlantView();
		}

		private void OnOneToList_Click(object sender, EventArgs e)
		{
			if (this.SelectPlantID < 1)
			{
				return;
			}
			// This must mirror the order of listPingZhi.Items, since SelectedIndex indexes it. A
			// quality not found here leaves currentIndex at -1, so any target is allowed.
			string[] array = new string[]
			{
				"传说",
				"神器",
				"魔王",
				"战神",
				"至尊",
				"魔神"
			};
			string targetQuality = array[this.listPingZhi.SelectedIndex];
			string selectPlantQualityName = this.SelectPlantQualityName;
			if (this.SelectPlantQualityName == "魔神")
			{
				MessageBox.Show("该植物品质已到达魔神!");
				return;
			}
			int currentIndex = -1;
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] == this.SelectPlantQualityName)
				{
					currentIndex = i;
				}
			}
			if (currentIndex >= this.listPingZhi.SelectedIndex)
			{
				MessageBox.Show("该植物品质已经达到或超过 " + targetQuality + " 了!");
				return;
			}
			int maxBooks = Utility.ToInt32(this.txtNumber.Text, 0);
			string limitText = "无限制的使用品质刷新书";
			if (maxBooks > 0)
			{
				limitText = "最多使用" + maxBooks + "个品质刷新书";
			}
			if (MessageBox.Show(string.Format("你确定'{2}'提升'{0}[{1}]'的品质到{3}?", new object[]
			{
				this.SelectPlantName,
				this.SelectPlantQualityName,
				limitText,
				targetQuality
			}), "提升品质", MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			HoleHelper holeHelper = new HoleHelper();
			holeHelper.User = this.User;
			if (maxBooks == 0)
			{
				maxBooks = int.MaxValue;
			}
			PlantInfo plantInfo = new PlantInfo();
			plantInfo.PlantID = this.SelectPlantID;
			plantInfo.PlantName = this.SelectPlantName;
			plantInfo.PlantQuality = this.SelectPlantQualityName;
			int usedBooks = 0;
			bool reached = false;
			try
			{
				while (usedBooks < maxBooks)
				{
					usedBooks++;
					// Only reaching exactly the chosen tier ends the loop. A rise to some other
					// tier keeps using books.
					if (holeHelper.QualityUp(plantInfo) && plantInfo.PlantQuality == targetQuality)
					{
						reached = true;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			if (reached)
			{
				this.SelectPlantQualityName = plantInfo.PlantQuality;
				this.RefreshUser();
				this.RenderPlantView();
				MessageBox.Show(string.Concat(new object[]
				{
					"花费",
					usedBooks,
					"个品质刷新书,提升品质'",
					this.SelectPlantName,
					"[",
					selectPlantQualityName,
					"->",
					this.SelectPlantQualityName,
					"]'成功!"
				}), "一本到?");
				return;
			}
			MessageBox.Show("浪费" + usedBooks + "个品质刷新书,提升品质失败!");
		}

		private void btnEat_Click(object sender, EventArgs e)
		{
			if (this.SelectPlantID < 1)
			{
				return;
			}
			if (this.txtEat.Text.Trim() == "")
			{
				return;
			}
			if (MessageBox.Show(string.Format("你确定要吃掉'{0}?", this.SelectPlantName), "植物合成", MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return;
			}
			this.EatCount = 0;
			this.EatSuccessCount = 0;
			List<EatInfo> list = new List<EatInfo>();
			List<Thread> threads = new List<Thread>();
			string[] array = this.txtEat.Text.Trim().Split(new string[]
			{
				","
			}, StringSplitOptions.RemoveEmptyEntries);
			int index = 0;
			for (int i = 0; i < array.Length; i++)
			{
				// Entries that parse to 0 are skipped, and Index counts only the accepted entries,
				// so the stagger has no gaps.
				int eaterID = Utility.ToInt32(array[i], 0);
				if (eaterID != 0)
				{
					EatInfo eatInfo = new EatInfo
					{
						User = this.User,
						Fooder = this.SelectPlantID,
						Eater = eaterID,
						Number = 1,
						TypeID = 445,
						Index = index
					};
					Thread thread = new Thread(new ParameterizedThreadStart(this.Working));
					list.Add(eatInfo);
					threads.Add(thread);
					index++;
				}
			}
			this.EatTotal = list.Count;
			for (int j = 0; j < threads.Count; j++)
			{
				threads[j].Start(list[j]);
			}
		}

		/// <summary>
		/// Runs on a worker thread. Each job waits Index × 88 ms first, so the requests go out
		/// staggered: the job with Index 3 starts after 264 ms. The result is always passed to
		/// EatEnd through BeginInvoke, including when an exception is thrown.
		/// </summary>
		public void Working(object obj)
		{
			try
			{
				EatInfo eatInfo = obj as EatInfo;
				Thread.Sleep(eatInfo.Index * 88);
				HoleHelper holeHelper = new HoleHelper();
				holeHelper.User = eatInfo.User;
				bool isSuccess = holeHelper.Eat(eatInfo.Eater, eatInfo.Fooder, eatInfo.TypeID, eatInfo.Number);
				base.BeginInvoke(new frmPlantStatus.OnEndEat(this.EatEnd), new object[]
				{
					isSuccess
				});
			}
			catch (Exception)
			{
				base.BeginInvoke(new frmPlantStatus.OnEndEat(this.EatEnd), new object[]
				{
					false
				});
			}
		}

		/// <summary>
		/// Always runs on the UI thread, so the counters need no locking. The summary appears once,
		/// when every started job has reported. If no IDs were accepted, no jobs start and nothing
		/// is shown.
		/// </summary>
		public void EatEnd(bool isSuccess)
		{
			this.EatCount++;
			if (isSuccess)
			{
				this.EatSuccessCount++;
			}
			if (this.EatTotal == this.EatCount)
			{
				MessageBox.Show(string.Format("合成{0}次,成功{1}次", this.EatTotal, this.EatSuccessCount), "植物合成");
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmPlantStatus));
			this.dataGridViewPlantStatus = new DataGridView();
			this.ColumnPlantName = new DataGridViewTextBoxColumn();
			this.ColumnLevel = new DataGridViewTextBoxColumn();
			this.ColumnPhotosynthesisTime = new DataGridViewTextBoxColumn();
			this.ColumnLeftPhotosynthesisTime = new DataGridViewTextBoxColumn();
			this.ColumnStayat = new DataGridViewTextBoxColumn();
			this.ColumnHP = new DataGridViewTextBoxColumn();
			this.ColumnQuality = new DataGridViewTextBoxColumn();
			this.ID = new DataGridViewTextBoxColumn();
			this.btnPlantBack = new Button();
			this.btnSqUp = new Button();
			this.txtNumber = new TextBox();
			this.btnEvolution = new Button();
			this.btnPlanting = new Button();
			this.btnBottles = new Button();
			this.comboBoxBottles = new ComboBox();
			this.btnBackHome = new Button();
			this.btnRefresh = new Button();
			this.ttRefresh = new ToolTip(this.components);
			this.listPingZhi = new ComboBox();
			this.btnUpTo = new Button();
			this.txtEat = new TextBox();
			this.btnEat = new Button();
			((ISupportInitialize)this.dataGridViewPlantStatus).BeginInit();
			base.SuspendLayout();
			this.dataGridViewPlantStatus.AllowUserToAddRows = false;
			this.dataGridViewPlantStatus.AllowUserToDeleteRows = false;
			this.dataGridViewPlantStatus.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.dataGridViewPlantStatus.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewPlantStatus.Columns.AddRange(new DataGridViewColumn[]
			{
				this.ColumnPlantName,
				this.ColumnLevel,
				this.ColumnPhotosynthesisTime,
				this.ColumnLeftPhotosynthesisTime,
				this.ColumnStayat,
				this.ColumnHP,
				this.ColumnQuality,
				this.ID
			});
			this.dataGridViewPlantStatus.Location = new Point(17, 10);
			this.dataGridViewPlantStatus.Margin = new Padding(27, 22, 27, 22);
			this.dataGridViewPlantStatus.Name = "dataGridViewPlantStatus";
			this.dataGridViewPlantStatus.ReadOnly = true;
			this.dataGridViewPlantStatus.Size = new Size(861, 581);
			this.dataGridViewPlantStatus.TabIndex = 0;
			this.dataGridViewPlantStatus.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridViewPlantStatus_RowPostPaint);
			this.dataGridViewPlantStatus.Click += new EventHandler(this.dataGridViewPlantStatus_Click);
			this.ColumnPlantName.HeaderText = "名称";
			this.ColumnPlantName.Name = "ColumnPlantName";
			this.ColumnPlantName.ReadOnly = true;
			this.ColumnLevel.HeaderText = "等级";
			this.ColumnLevel.Name = "ColumnLevel";
			this.ColumnLevel.ReadOnly = true;
			this.ColumnLevel.Width = 40;
			this.ColumnPhotosynthesisTime.HeaderText = "光合作用时间";
			this.ColumnPhotosynthesisTime.Name = "ColumnPhotosynthesisTime";
			this.ColumnPhotosynthesisTime.ReadOnly = true;
			this.ColumnPhotosynthesisTime.Width = 110;
			this.ColumnLeftPhotosynthesisTime.HeaderText = "光合作用剩余时间";
			this.ColumnLeftPhotosynthesisTime.Name = "ColumnLeftPhotosynthesisTime";
			this.ColumnLeftPhotosynthesisTime.ReadOnly = true;
			this.ColumnLeftPhotosynthesisTime.Width = 130;
			this.ColumnStayat.HeaderText = "在谁家";
			this.ColumnStayat.Name = "ColumnStayat";
			this.ColumnStayat.ReadOnly = true;
			this.ColumnHP.HeaderText = "HP";
			this.ColumnHP.Name = "ColumnHP";
			this.ColumnHP.ReadOnly = true;
			this.ColumnHP.Width = 150;
			this.ColumnQuality.HeaderText = "品质";
			this.ColumnQuality.Name = "ColumnQuality";
			this.ColumnQuality.ReadOnly = true;
			this.ID.HeaderText = "ID";
			this.ID.Name = "ID";
			this.ID.ReadOnly = true;
			this.ID.Visible = false;
			this.btnPlantBack.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnPlantBack.Location = new Point(916, 563);
			this.btnPlantBack.Margin = new Padding(4);
			this.btnPlantBack.Name = "btnPlantBack";
			this.btnPlantBack.Size = new Size(100, 26);
			this.btnPlantBack.TabIndex = 1;
			this.btnPlantBack.Text = "植物回家";
			this.btnPlantBack.UseVisualStyleBackColor = true;
			this.btnPlantBack.Visible = false;
			this.btnPlantBack.Click += new EventHandler(this.btnPlantBack_Click);
			this.btnSqUp.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnSqUp.ForeColor = SystemColors.ActiveCaptionText;
			this.btnSqUp.Location = new Point(917, 68);
			this.btnSqUp.Margin = new Padding(4);
			this.btnSqUp.Name = "btnSqUp";
			this.btnSqUp.Size = new Size(100, 26);
			this.btnSqUp.TabIndex = 2;
			this.btnSqUp.Text = "提升品质";
			this.btnSqUp.UseVisualStyleBackColor = true;
			this.btnSqUp.Click += new EventHandler(this.btnSqUp_Click);
			this.txtNumber.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtNumber.Location = new Point(917, 38);
			this.txtNumber.Margin = new Padding(4);
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.Size = new Size(99, 25);
			this.txtNumber.TabIndex = 3;
			this.txtNumber.Text = "0";
			this.btnEvolution.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnEvolution.ForeColor = SystemColors.ControlText;
			this.btnEvolution.Location = new Point(918, 186);
			this.btnEvolution.Margin = new Padding(4);
			this.btnEvolution.Name = "btnEvolution";
			this.btnEvolution.Size = new Size(100, 27);
			this.btnEvolution.TabIndex = 4;
			this.btnEvolution.Text = "进化";
			this.btnEvolution.UseVisualStyleBackColor = true;
			this.btnEvolution.Click += new EventHandler(this.btnEvolution_Click);
			this.btnPlanting.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnPlanting.Location = new Point(918, 223);
			this.btnPlanting.Margin = new Padding(3, 2, 3, 2);
			this.btnPlanting.Name = "btnPlanting";
			this.btnPlanting.Size = new Size(99, 30);
			this.btnPlanting.TabIndex = 5;
			this.btnPlanting.Text = "立即种植";
			this.btnPlanting.UseVisualStyleBackColor = true;
			this.btnPlanting.Click += new EventHandler(this.btnPlanting_Click);
			this.btnBottles.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnBottles.Location = new Point(918, 267);
			this.btnBottles.Margin = new Padding(3, 2, 3, 2);
			this.btnBottles.Name = "btnBottles";
			this.btnBottles.Size = new Size(99, 29);
			this.btnBottles.TabIndex = 6;
			this.btnBottles.Text = "使用血瓶";
			this.btnBottles.UseVisualStyleBackColor = true;
			this.btnBottles.Click += new EventHandler(this.btnBottles_Click);
			this.comboBoxBottles.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.comboBoxBottles.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxBottles.FormattingEnabled = true;
			this.comboBoxBottles.Items.AddRange(new object[]
			{
				"大血瓶",
				"中血瓶",
				"小血瓶"
			});
			this.comboBoxBottles.Location = new Point(917, 304);
			this.comboBoxBottles.Margin = new Padding(3, 2, 3, 2);
			this.comboBoxBottles.Name = "comboBoxBottles";
			this.comboBoxBottles.Size = new Size(99, 23);
			this.comboBoxBottles.TabIndex = 7;
			this.btnBackHome.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnBackHome.Location = new Point(918, 353);
			this.btnBackHome.Margin = new Padding(3, 2, 3, 2);
			this.btnBackHome.Name = "btnBackHome";
			this.btnBackHome.Size = new Size(99, 27);
			this.btnBackHome.TabIndex = 8;
			this.btnBackHome.Text = "植物回家";
			this.btnBackHome.UseVisualStyleBackColor = true;
			this.btnBackHome.Click += new EventHandler(this.btnBackHome_Click);
			this.btnRefresh.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnRefresh.Location = new Point(918, 392);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new Size(99, 28);
			this.btnRefresh.TabIndex = 9;
			this.btnRefresh.Text = "更新数据";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
			this.ttRefresh.ToolTipTitle = "更新植物和道具数据";
			this.listPingZhi.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.listPingZhi.DropDownStyle = ComboBoxStyle.DropDownList;
			this.listPingZhi.FormattingEnabled = true;
			this.listPingZhi.Items.AddRange(new object[]
			{
				"传说",
				"神器",
				"魔王",
				"战神",
				"至尊",
				"魔神"
			});
			this.listPingZhi.Location = new Point(917, 106);
			this.listPingZhi.Name = "listPingZhi";
			this.listPingZhi.Size = new Size(101, 23);
			this.listPingZhi.TabIndex = 10;
			this.btnUpTo.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnUpTo.Location = new Point(918, 136);
			this.btnUpTo.Name = "btnUpTo";
			this.btnUpTo.Size = new Size(100, 27);
			this.btnUpTo.TabIndex = 11;
			this.btnUpTo.Text = "一本到";
			this.btnUpTo.UseVisualStyleBackColor = true;
			this.btnUpTo.Click += new EventHandler(this.OnOneToList_Click);
			this.txtEat.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtEat.Location = new Point(881, 501);
			this.txtEat.Name = "txtEat";
			this.txtEat.Size = new Size(167, 25);
			this.txtEat.TabIndex = 12;
			this.txtEat.Visible = false;
			this.btnEat.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnEat.Location = new Point(918, 530);
			this.btnEat.Name = "btnEat";
			this.btnEat.Size = new Size(98, 26);
			this.btnEat.TabIndex = 13;
			this.btnEat.Text = "合成";
			this.btnEat.UseVisualStyleBackColor = true;
			this.btnEat.Visible = false;
			this.btnEat.Click += new EventHandler(this.btnEat_Click);
			base.AutoScaleDimensions = new SizeF(8f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(1049, 605);
			base.Controls.Add(this.btnEat);
			base.Controls.Add(this.txtEat);
			base.Controls.Add(this.btnUpTo);
			base.Controls.Add(this.listPingZhi);
			base.Controls.Add(this.btnRefresh);
			base.Controls.Add(this.btnBackHome);
			base.Controls.Add(this.comboBoxBottles);
			base.Controls.Add(this.btnBottles);
			base.Controls.Add(this.btnPlanting);
			base.Controls.Add(this.btnEvolution);
			base.Controls.Add(this.txtNumber);
			base.Controls.Add(this.btnSqUp);
			base.Controls.Add(this.btnPlantBack);
			base.Controls.Add(this.dataGridViewPlantStatus);
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Margin = new Padding(4);
			base.Name = "frmPlantStatus";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "植物管理";
			base.Load += new EventHandler(this.frmPlantStatus_Load);
			((ISupportInitialize)this.dataGridViewPlantStatus).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
