namespace TorreNor
{
	/// <summary>
	/// Where a level puts one shelf: its first grid cell (x, y) and its width in cells.
	/// </summary>
	public class ShelfPosition
	{
		public int x;
		public int y;
		public int width;

		public ShelfPosition(int x, int y, int width)
		{
			this.x = x;
			this.y = y;
			this.width = width;
		}
	}
}
