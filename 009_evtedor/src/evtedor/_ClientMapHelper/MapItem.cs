/*
 * Keeps a map item's grid cell and its derived box in step. Cells are 8 units, size is stored in
 * units, and move recomputes centre and bounds only when the cell changes.
 */
namespace evtedor._ClientMapHelper
{
	public class MapItem
	{
		
		public MapItem(int id, int size, int x, int y)
		{
			this.id = id;
			this.size = ( size * 8 );
			// ensures the first move always computes the position and bounds
			this.x = unchecked( x + 1 );
			this.move(x, y);
		}
		
		
		public void move(int x, int y)
		{
			if (( ( x == this.x ) && ( y == this.y ) ))
			{
				return;
			}
			
			this.x = x;
			this.y = y;
			int halfSize = ( this.size / 2 );
			this.posX = ( ( x * 8 ) + halfSize );
			this.posY = ( ( y * 8 ) + halfSize );
			// Bounds sit 4 units inside the footprint: size 2 at x 3 gives posX 32, minX 28 and
			// maxX 36.
			this.minX = ( ( this.posX - halfSize ) + 4 );
			this.minY = ( ( this.posY - halfSize ) + 4 );
			this.maxX = ( ( this.posX + halfSize ) - 4 );
			this.maxY = ( ( this.posY + halfSize ) - 4 );
		}
		
		
		public int id;
		
		public int posX;
		
		public int posY;
		
		public int minX;
		
		public int minY;
		
		public int maxX;
		
		public int maxY;
		
		public int x;
		
		public int y;
		
		public int size;
		
	}
}
