/*
 * Builds a grid over the area enclosed by a polygon contour and answers where a square of a given
 * size can be placed. The constructor measures the contour, sizes the grid and calls initialize.
 * initialize marks each inside cell with the room left toward the grid's far edges, capped at
 * maxItemSize, then lowers values around every outside cell through addItemToWorldMap. Callers
 * pass contour coordinates while the grid is indexed from zero, and the half-size fields convert
 * between them. getNearestFreeRect spirals out from a start cell to the nearest cell that holds
 * the requested size, passing the point out through a closure that writes a shared one-slot array.
 */
using System;
using haxe.root;

namespace evtedor.modules {
	public class MapObstaclesController : global::haxe.lang.HxObject {
		/// <summary>
		/// Leaves every field at its default and skips the grid build, so _worldMap stays null and
		/// maxItemSize stays 0 until something assigns them.
		/// </summary>
		public    MapObstaclesController(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public    MapObstaclesController(global::haxe.root.Array contour) {
			global::evtedor.modules.MapObstaclesController.__hx_ctor_evtedor_modules_MapObstaclesController(this, contour);
		}
		
		
		/// <summary>
		/// The order of assignments matters: maxItemSize, the size fields, _worldMap and _contour
		/// must all be set before initialize runs, because initialize reads every one of them.
		/// </summary>
		public static   void __hx_ctor_evtedor_modules_MapObstaclesController(global::evtedor.modules.MapObstaclesController __hx_this, global::haxe.root.Array contour) {
			__hx_this.maxItemSize = 6;
			// All four extremes start at 0 rather than at the first point, so the measured range
			// always includes the origin: points with x from 3 to 10 give a width of 10, not 7.
			// minxx and maxyx collect the smallest x and y, while maxxx and minxy collect the
			// largest.
			int maxyx = 0;
			int minxx = 0;
			maxyx = 0;
			int minxy = 0;
			int maxxx = 0;
			minxy = 0;
			{
				int _g = 0;
				// An empty contour leaves every extreme at 0, which gives a 0 by 0 grid, so
				// initialize builds no columns.
				while (( _g < contour.length )) {
					object point = contour.__get(_g);
					
					++ _g;
					if (( global::haxe.lang.Runtime.compare(( ( int ) (global::haxe.lang.Runtime.getField_f(point, "x", 120, true)) ), minxx) < 0 )) {
						minxx = ( ( int ) (global::haxe.lang.Runtime.getField_f(point, "x", 120, true)) );
					}
					
					if (( global::haxe.lang.Runtime.compare(( ( int ) (global::haxe.lang.Runtime.getField_f(point, "y", 121, true)) ), maxyx) < 0 )) {
						maxyx = ( ( int ) (global::haxe.lang.Runtime.getField_f(point, "y", 121, true)) );
					}
					
					if (( global::haxe.lang.Runtime.compare(( ( int ) (global::haxe.lang.Runtime.getField_f(point, "x", 120, true)) ), maxxx) > 0 )) {
						maxxx = ( ( int ) (global::haxe.lang.Runtime.getField_f(point, "x", 120, true)) );
					}
					
					if (( global::haxe.lang.Runtime.compare(( ( int ) (global::haxe.lang.Runtime.getField_f(point, "y", 121, true)) ), minxy) > 0 )) {
						minxy = ( ( int ) (global::haxe.lang.Runtime.getField_f(point, "y", 121, true)) );
					}
					
				}
				
			}
			
			// Width and height are plain differences of the extremes; x from -5 to 7 gives a width
			// of 12.
			__hx_this._mapWidth = ( maxxx - minxx );
			__hx_this._mapHeight = ( minxy - maxyx );
			// Integer halving rounds toward zero, so a width of 12 gives 6 and a width of 7 gives
			// 3; grid index = contour coordinate + half size.
			__hx_this._halfMapWidth = ( ( __hx_this._mapWidth / 2 ) );
			__hx_this._halfMapHeight = ( ( __hx_this._mapHeight / 2 ) );
			__hx_this._worldMap = new global::haxe.root.Array(new object[]{});
			__hx_this._contour = contour;
			__hx_this.initialize();
		}
		
		
		/// <summary>
		/// Upper bound for every value initialize writes, and the distance addItemToWorldMap
		/// reaches toward lower indices on each axis; the constructor sets it to 6.
		/// </summary>
		public    int maxItemSize = default(int);
		
		/// <summary>
		/// After initialize, _worldMap has _mapWidth columns of _mapHeight entries each.
		/// </summary>
		public    int _mapWidth = default(int);
		
		public    int _mapHeight = default(int);
		
		/// <summary>
		/// Offsets used in both directions: grid = contour + half and contour = grid - half.
		/// </summary>
		public    int _halfMapWidth = default(int);
		
		public    int _halfMapHeight = default(int);
		
		public    global::haxe.root.Array _contour = default(global::haxe.root.Array);
		
		/// <summary>
		/// _worldMap[x][y] is compared with the requested size in getNearestFreeRect. A cell counts
		/// as free for size s when its value is at least s, so 0 blocks every positive size.
		/// </summary>
		public    global::haxe.root.Array _worldMap = default(global::haxe.root.Array);
		
		/// <summary>
		/// Works in two passes. The first pass gives each cell inside the contour min(_mapWidth -
		/// x, _mapHeight - y, maxItemSize), gives each outside cell 0, and records the outside
		/// cell's contour coordinates. For example, on a 10 by 8 grid, inside cell (7, 2) gets
		/// min(3, 6, 6) = 3. The second pass runs addItemToWorldMap on every recorded point once
		/// the whole grid exists.
		/// </summary>
		public virtual   void initialize() {
			global::haxe.root.Array outPoints = new global::haxe.root.Array();
			int i = 0;
			int _g = this._mapWidth;
			while (( i < _g )) {
				int x = i++;
				// Each new column is stored at index x, and x counts up from 0, so the columns
				// fill the outer array in order.
				this._worldMap.__set(x, new global::haxe.root.Array(new object[]{}));
				int j = 0;
				int _g1 = this._mapHeight;
				while (( j < _g1 )) {
					int y = j++;
					// Converts the cell back into contour space, because ptInPoly tests against
					// the raw contour coordinates.
					int px = ( x - this._halfMapWidth );
					int py = ( y - this._halfMapHeight );
					if (this.ptInPoly(px, py, this._contour)) {
						((global::haxe.root.Array) (this._worldMap.__get(x)) ).__set(y, ( ( int ) (global::System.Math.Min(global::System.Math.Min(( ( double ) (( this._mapWidth - x )) ), ( ( double ) (( this._mapHeight - y )) )), ( ( double ) (this.maxItemSize) ))) ));
					}
					else {
						// The recorded point is an anonymous object whose x and y are stored under
						// the keys 120 and 121, the same keys the reads by those names use below.
						outPoints.push(new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{px, py}));
						((global::haxe.root.Array) (this._worldMap.__get(x)) ).__set(y, 0);
					}
					
				}
				
			}
			
			{
				int _g2 = 0;
				while (( _g2 < outPoints.length )) {
					object point = outPoints.__get(_g2);
					
					++ _g2;
					// Size 1 sets the outside cell itself to 0 and caps the cells up to
					// maxItemSize before it on each axis.
					this.addItemToWorldMap(( ( int ) (global::haxe.lang.Runtime.getField_f(point, "x", 120, true)) ), ( ( int ) (global::haxe.lang.Runtime.getField_f(point, "y", 121, true)) ), 1);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Tests the point against every edge, each running from the previous vertex c to vertex j,
		/// with vertex 0 paired with the last vertex. The point is rejected as soon as the cross
		/// product of the edge direction with the point's offset from c is negative. Passing every
		/// edge puts the point on the non-negative side of each edge, which matches a convex
		/// contour listed in the matching winding. An empty contour checks no edge and returns
		/// true.
		/// </summary>
		public virtual   bool ptInPoly(int x, int y, global::haxe.root.Array contour) {
			int nvert = contour.length;
			int i = 0;
			int _g = nvert;
			while (( i < _g )) {
				int j = i++;
				int c = ( ( ( j + nvert ) - 1 ) % nvert );
				int dx = ( ( ( int ) (global::haxe.lang.Runtime.getField_f(contour.__get(j), "x", 120, true)) ) - ( ( int ) (global::haxe.lang.Runtime.getField_f(contour.__get(c), "x", 120, true)) ) );
				int dy = ( ( ( int ) (global::haxe.lang.Runtime.getField_f(contour.__get(j), "y", 121, true)) ) - ( ( int ) (global::haxe.lang.Runtime.getField_f(contour.__get(c), "y", 121, true)) ) );
				// The extra 1 is added to x when the edge runs toward lower y, and to y when it
				// runs toward higher x, which makes the far edges exclusive. For the contour
				// (0,0),(0,4),(4,4),(4,0) the four edges require y >= 0, x >= 0, y <= 3 and x <=
				// 3, so a 4 by 4 block passes. Listing the same square as (0,0),(4,0),(4,4),(0,4)
				// rejects every point with x >= 0 at the first edge.
				if (( ( ( ( ( x + ( ( ( - dy ) > 0 ) ? ( 1 ) : ( 0 ) ) ) - ( ( int ) (global::haxe.lang.Runtime.getField_f(contour.__get(c), "x", 120, true)) ) ) * dy ) - ( ( ( y + ( ( dx > 0 ) ? ( 1 ) : ( 0 ) ) ) - ( ( int ) (global::haxe.lang.Runtime.getField_f(contour.__get(c), "y", 121, true)) ) ) * dx ) ) < 0 )) {
					return false;
				}
				
			}
			
			return true;
		}
		
		
		/// <summary>
		/// Places a square item of the given size at a contour point. Cells the item covers, at
		/// offsets 0 to size - 1 on both axes, drop to 0. Cells up to maxItemSize before it drop to
		/// at most max(-i, -j), so a longer square started there would reach the item. Each cell
		/// takes the minimum of its old and new value, so values only go down.
		/// </summary>
		public virtual   void addItemToWorldMap(int pointX, int pointY, int size) {
			int x = ( pointX + this._halfMapWidth );
			int y = ( pointY + this._halfMapHeight );
			int _g = -( this.maxItemSize );
			while (( _g < size )) {
				int i = _g++;
				int _g1 = -( this.maxItemSize );
				while (( _g1 < size )) {
					int j = _g1++;
					// Example with maxItemSize 6 and size 1 at grid (10,10): cell (10,10) becomes
					// 0, and cell (8,10), with i = -2 and j = 0, is capped at 2. Cell (7,9), with
					// i = -3 and j = -1, is capped at 3, since a 4-wide square from there would
					// cover (10,10).
					int ax = i + x;
					int ay = j + y;
					// Negative indices and columns beyond the grid width are skipped here.
					if (( ( ( ax >= 0 ) && ( ay >= 0 ) ) && ( ax < this._worldMap.length ) )) {
						((global::haxe.root.Array) (this._worldMap.__get(ax)) ).__set(ay, ( ( int ) (global::System.Math.Min(( ( double ) (global::haxe.lang.Runtime.toInt(((global::haxe.root.Array) (this._worldMap.__get(ax)) ).__get(ay))) ), ( ( ( ( i >= 0 ) && ( j >= 0 ) ) ) ? ( 0.0 ) : ( global::System.Math.Max(( ( double ) (-( i )) ), ( ( double ) (-( j )) )) ) ))) ));
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns the contour point of the cell nearest to (x, y) whose value is at least size, or
		/// null when the search finds none. The start cell is the point shifted into grid indices
		/// and clamped so a square of that size stays on the grid. It is tested first, then rings
		/// at Chebyshev distance 1 up to area - 1 are scanned, and the first free cell found is
		/// returned.
		/// </summary>
		public virtual   object getNearestFreeRect(int x, int y, int size) {
			// area is the larger half size; a 12 by 8 grid gives 6, so rings 1 to 5 are searched.
			int area = ( ( int ) (global::System.Math.Max(( ( double ) (this._halfMapWidth) ), ( ( double ) (this._halfMapHeight) ))) );
			int minx = ( x + this._halfMapWidth );
			int miny = ( y + this._halfMapHeight );
			if (( minx < 0 )) {
				minx = 0;
			}
			
			if (( miny < 0 )) {
				miny = 0;
			}
			
			// If size exceeds the grid width, minx turns negative here and the bounds check below
			// skips the start cell, though ring cells on the grid are still probed. The same holds
			// for height and miny.
			if (( ( minx + size ) >= this._mapWidth )) {
				minx = ( this._mapWidth - size );
			}
			
			if (( ( miny + size ) >= this._mapHeight )) {
				miny = ( this._mapHeight - size );
			}
			
			// checkPoint stores each free point it is given into currentPoint[0], and the method
			// returns that slot, which stays null if nothing was stored.
			object[] currentPoint = new object[1];
			global::haxe.lang.Function checkPoint = new global::evtedor.modules.MapObstaclesController_getNearestFreeRect_118__Fun(currentPoint);
			bool found = false;
			// Every probe checks both indices against the actual array lengths before reading, so
			// cells off the grid are skipped rather than read.
			if (( ( ( ( minx >= 0 ) && ( miny >= 0 ) ) && ( minx < this._worldMap.length ) ) && ( miny < ((global::haxe.root.Array) (this._worldMap.__get(minx)) ).length ) )) {
				bool isFree = ( global::haxe.lang.Runtime.toInt(((global::haxe.root.Array) (this._worldMap.__get(minx)) ).__get(miny)) >= size );
				if (isFree) {
					checkPoint.__hx_invoke1_o(0.0, new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{( minx - this._halfMapWidth ), ( miny - this._halfMapHeight )}));
				}
				
				found = isFree;
			}
			
			if (( ! (found) )) {
				{
					// For radius r the four probes per step walk the top row (minx + p, miny - r),
					// the right column (minx + r, miny + p), the bottom row (minx - p, miny + r)
					// and the left column (minx - r, miny - p). p covers -r to r - 1, so the four
					// sides together visit all 8r ring cells once.
					int _g = 1;
					while (( _g < area )) {
						int radius1 = _g++;
						int p = 0;
						while (( p < radius1 )) {
							int px = ( minx + p );
							int py = ( miny - radius1 );
							bool found1 = false;
							if (( ( ( ( px >= 0 ) && ( py >= 0 ) ) && ( px < this._worldMap.length ) ) && ( py < ((global::haxe.root.Array) (this._worldMap.__get(px)) ).length ) )) {
								bool isFree1 = ( global::haxe.lang.Runtime.toInt(((global::haxe.root.Array) (this._worldMap.__get(px)) ).__get(py)) >= size );
								if (isFree1) {
									checkPoint.__hx_invoke1_o(0.0, new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{( px - this._halfMapWidth ), ( py - this._halfMapHeight )}));
								}
								
								found1 = isFree1;
							}
							
							if (found1) {
								return currentPoint[0];
							}
							
							int px1 = ( minx + radius1 );
							int py1 = ( miny + p );
							bool found2 = false;
							if (( ( ( ( px1 >= 0 ) && ( py1 >= 0 ) ) && ( px1 < this._worldMap.length ) ) && ( py1 < ((global::haxe.root.Array) (this._worldMap.__get(px1)) ).length ) )) {
								bool isFree2 = ( global::haxe.lang.Runtime.toInt(((global::haxe.root.Array) (this._worldMap.__get(px1)) ).__get(py1)) >= size );
								if (isFree2) {
									checkPoint.__hx_invoke1_o(0.0, new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{( px1 - this._halfMapWidth ), ( py1 - this._halfMapHeight )}));
								}
								
								found2 = isFree2;
							}
							
							if (found2) {
								return currentPoint[0];
							}
							
							int px2 = ( minx - p );
							int py2 = ( miny + radius1 );
							bool found3 = false;
							if (( ( ( ( px2 >= 0 ) && ( py2 >= 0 ) ) && ( px2 < this._worldMap.length ) ) && ( py2 < ((global::haxe.root.Array) (this._worldMap.__get(px2)) ).length ) )) {
								bool isFree3 = ( global::haxe.lang.Runtime.toInt(((global::haxe.root.Array) (this._worldMap.__get(px2)) ).__get(py2)) >= size );
								if (isFree3) {
									checkPoint.__hx_invoke1_o(0.0, new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{( px2 - this._halfMapWidth ), ( py2 - this._halfMapHeight )}));
								}
								
								found3 = isFree3;
							}
							
							if (found3) {
								return currentPoint[0];
							}
							
							int px3 = ( minx - radius1 );
							int py3 = ( miny - p );
							bool found4 = false;
							if (( ( ( ( px3 >= 0 ) && ( py3 >= 0 ) ) && ( px3 < this._worldMap.length ) ) && ( py3 < ((global::haxe.root.Array) (this._worldMap.__get(px3)) ).length ) )) {
								bool isFree4 = ( global::haxe.lang.Runtime.toInt(((global::haxe.root.Array) (this._worldMap.__get(px3)) ).__get(py3)) >= size );
								if (isFree4) {
									checkPoint.__hx_invoke1_o(0.0, new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{( px3 - this._halfMapWidth ), ( py3 - this._halfMapHeight )}));
								}
								
								found4 = isFree4;
							}
							
							if (found4) {
								return currentPoint[0];
							}
							
							// p steps 0, -1, 1, -2, 2, ..., so cells near the middle of each side
							// are probed first. For r = 2 it takes 0, -1, 1, -2 and stops on
							// reaching 2.
							int pp4 = ( - ( 1 ) * ( p + ( ( ( ( p >= 0 ) ) ? ( 1 ) : ( 0 ) ) ) ) );
							p = pp4;
						}
						
					}
					
				}
				
			}
			
			// Reached either when the start cell was free, so the slot holds its point, or when no
			// ring cell qualified, so the slot is still null.
			return currentPoint[0];
		}
		
		
		/// <summary>
		/// Each case hash is paired with the integer field it assigns, the cast truncates the
		/// incoming double toward zero, and unknown hashes go to the base class.
		/// </summary>
		public override   double __hx_setField_f(string field, int hash, double @value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 9223089:
					{
						this._halfMapHeight = ( ( int ) (@value) );
						return @value;
					}
					
					
					case 862652796:
					{
						this._halfMapWidth = ( ( int ) (@value) );
						return @value;
					}
					
					
					case 1087233892:
					{
						this._mapHeight = ( ( int ) (@value) );
						return @value;
					}
					
					
					case 154869033:
					{
						this._mapWidth = ( ( int ) (@value) );
						return @value;
					}
					
					
					case 521544248:
					{
						this.maxItemSize = ( ( int ) (@value) );
						return @value;
					}
					
					
					default:
					{
						return base.__hx_setField_f(field, hash, @value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// On the object path the array fields are cast directly, so a non-array value throws
		/// InvalidCastException, while the integer fields are converted with Runtime.toInt.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object @value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1814127305:
					{
						this._worldMap = ((global::haxe.root.Array) (@value) );
						return @value;
					}
					
					
					case 1396147035:
					{
						this._contour = ((global::haxe.root.Array) (@value) );
						return @value;
					}
					
					
					case 9223089:
					{
						this._halfMapHeight = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					
					case 862652796:
					{
						this._halfMapWidth = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					
					case 1087233892:
					{
						this._mapHeight = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					
					case 154869033:
					{
						this._mapWidth = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					
					case 521544248:
					{
						this.maxItemSize = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					
					default:
					{
						return base.__hx_setField(field, hash, @value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Method names yield a new Closure bound to this instance on every read, and field names
		/// return the current value.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1902829176:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getNearestFreeRect", 1902829176)) );
					}
					
					
					case 448109817:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "addItemToWorldMap", 448109817)) );
					}
					
					
					case 421694965:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "ptInPoly", 421694965)) );
					}
					
					
					case 1824207184:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "initialize", 1824207184)) );
					}
					
					
					case 1814127305:
					{
						return this._worldMap;
					}
					
					
					case 1396147035:
					{
						return this._contour;
					}
					
					
					case 9223089:
					{
						return this._halfMapHeight;
					}
					
					
					case 862652796:
					{
						return this._halfMapWidth;
					}
					
					
					case 1087233892:
					{
						return this._mapHeight;
					}
					
					
					case 154869033:
					{
						return this._mapWidth;
					}
					
					
					case 521544248:
					{
						return this.maxItemSize;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 9223089:
					{
						return this._halfMapHeight;
					}
					
					
					case 862652796:
					{
						return this._halfMapWidth;
					}
					
					
					case 1087233892:
					{
						return this._mapHeight;
					}
					
					
					case 154869033:
					{
						return this._mapWidth;
					}
					
					
					case 521544248:
					{
						return ( ( double ) (this.maxItemSize) );
					}
					
					
					default:
					{
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Arguments are taken positionally from dynargs and converted with Runtime.toInt. The two
		/// void methods break out and return null.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs) {
			unchecked {
				switch (hash) {
					case 1902829176:
					{
						return this.getNearestFreeRect(global::haxe.lang.Runtime.toInt(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)));
					}
					
					
					case 448109817:
					{
						this.addItemToWorldMap(global::haxe.lang.Runtime.toInt(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)));
						break;
					}
					
					
					case 421694965:
					{
						return this.ptInPoly(global::haxe.lang.Runtime.toInt(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), ((global::haxe.root.Array) (dynargs.__get(2)) ));
					}
					
					
					case 1824207184:
					{
						this.initialize();
						break;
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
				return default(object);
			}
		}
		
		
		/// <summary>
		/// The field names are pushed before the base class appends its own; the method names are
		/// not listed.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				baseArr.push("_worldMap");
				baseArr.push("_contour");
				baseArr.push("_halfMapHeight");
				baseArr.push("_halfMapWidth");
				baseArr.push("_mapHeight");
				baseArr.push("_mapWidth");
				baseArr.push("maxItemSize");
				base.__hx_getFields(baseArr);
			}
		}
		
	}
	/// <summary>
	/// Closure that getNearestFreeRect calls with each free point. It holds a reference to the
	/// method's one-slot array and overwrites slot 0 on every call, so the method reads the latest
	/// point.
	/// </summary>
	public class MapObstaclesController_getNearestFreeRect_118__Fun : global::haxe.lang.Function {
		
		
		public MapObstaclesController_getNearestFreeRect_118__Fun(object[] currentPoint) : base(1, 0) {
			this.currentPoint = currentPoint;
		}
		
		
		public override  object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// When the object argument is the undefined marker, the boxed double is stored
			// instead. Every call in getNearestFreeRect passes 0.0 along with a real point object,
			// so the object is what gets stored.
			object pnt = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ( ((object) (__fn_float1) ) ) : ( __fn_dyn1 ) );
			this.currentPoint[0] = pnt;
			return default(object);
		}
		
		
		public object[] currentPoint;
		
	}
}
