namespace PB
{
	/// <summary>
	/// Gap between blanks in each direction.
	/// </summary>
	public struct PBDistance
	{
		private int hDistance;
		private int vdistance;
		public int HDistance
		{
			get { return this.hDistance; }
			set { this.hDistance = value; }
		}
		public int VDistance
		{
			get { return this.vdistance; }
			set { this.vdistance = value; }
		}

		public PBDistance(int hDistance,int vDistance)
		{
			this.hDistance = hDistance;
			this.vdistance = vDistance;
		}
	}
}
