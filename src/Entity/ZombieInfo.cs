/*
 * Plain data about one zombie: name, numeric ID, fractional HP.
 */
namespace Faster.Entity
{
	public class ZombieInfo
	{
		public string Name { get; set; }

		public int ID { get; set; }

		public double HP { get; set; }
	}
}
