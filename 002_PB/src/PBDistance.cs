/*
 * Holds a horizontal and a vertical distance as integers, set through the constructor or the two
 * properties.
 */
namespace PB
{
	public struct PBDistance
	{
		private int hDistance;
		private int vDistance;
		public int HDistance
		{
			get { return this.hDistance; }
			set { this.hDistance = value; }
		}
		public int VDistance
		{
			get { return this.vDistance; }
			set { this.vDistance = value; }
		}

		public PBDistance(int hDistance,int vDistance)
		{
			this.hDistance = hDistance;
			this.vDistance = vDistance;
		}
	}
}
