/*
 * Plain data about VIP awards; Awards stays null until it is assigned.
 */
using System.Collections.Generic;

namespace Faster.Entity
{
	public class VipAwardInfo
	{
		public int Exp { get; set; }

		public bool IsVip { get; set; }

		public bool IsUp { get; set; }

		public bool CanGetAwards { get; set; }

		public List<PropsInfo> Awards { get; set; }
	}
}
