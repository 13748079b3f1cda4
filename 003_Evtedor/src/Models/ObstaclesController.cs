/*
 * Rasterizes a polygon contour into a grid of unit cells and tracks which square areas of it are
 * free for placing items. The constructor derives the grid size and a world-to-grid offset from
 * the contour's x/y extents. Initialize then blocks every cell outside the contour.
 * AddItemToWorldMap and RemoveItemFromWorldMap keep _worldMap and Bitmap in step as items come and
 * go, while IsVacantPlace and GetNearestFreeRect answer placement queries from _worldMap. Public
 * methods take world coordinates and add _zeroX/_zeroY to get grid indices.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Models
{
    public class ObstaclesController
    {
        /// <summary>
        /// Cap on stored square sizes, and how far left and below an item Add/Remove update
        /// neighbouring cells.
        /// </summary>
        private const int _maxItemSize = 6;

        private int _mapWidth;
        private int _mapHeight;
        /// <summary>
        /// Added to world coordinates to get grid indices: a contour whose minimum x is -20 gives
        /// _zeroX 20, so world x -20 is column 0.
        /// </summary>
        private int _zeroX;
        private int _zeroY;
        private evtedor.lanvetor.commonTypes.Vector[] _contour;
        /// <summary>
        /// Per cell, the side of the largest free square (at most _maxItemSize) with its lower-left
        /// corner there that stays inside the grid; 0 marks a blocked cell.
        /// </summary>
        private byte[,] _worldMap;

		/// <summary>
		/// One texel per cell: red for free, black for blocked cells and for the padding up to
		/// power-of-two size.
		/// </summary>
		public Texture2D Bitmap { get; private set; }

        public Bounds Bounds { get; private set; }
		
        public ObstaclesController(evtedor.lanvetor.commonTypes.Vector[] contour)
        {
            // Contour y goes on the z axis, so the grid height comes from Bounds.size.z.
            var min = new Vector3(LinqAlternatives.SelectMin(contour, vertex => vertex.x),
                0,
                LinqAlternatives.SelectMin(contour, vertex => vertex.y));
            var max = new Vector3(LinqAlternatives.SelectMax(contour, vertex => vertex.x),
                0,
                LinqAlternatives.SelectMax(contour, vertex => vertex.y));
            Bounds = new Bounds((max + min) / 2, max - min);
            _contour = contour;
            _mapWidth = Mathf.RoundToInt(Bounds.size.x);
            _mapHeight = Mathf.RoundToInt(Bounds.size.z);
            _zeroX = -(int)min.x;
            _zeroY = -(int)min.z;
            _worldMap = new byte[_mapWidth, _mapHeight];
			int nearestPOTwidth = GetNearestPOT(_mapWidth);
			int nearestPOTHeight = GetNearestPOT(_mapHeight);
            Bitmap = new Texture2D(nearestPOTwidth, nearestPOTHeight, TextureFormat.RGB24, false);
            Bitmap.wrapMode = TextureWrapMode.Clamp;
            Bitmap.filterMode = FilterMode.Point;
            Initialize();
        }

        public Vector2 GetZeroPoint()
        {
            return new Vector2(_zeroX, _zeroY);
        }
		
		/// <summary>
		/// Smallest power of two not below value: 100 gives 128, 64 stays 64, and 1 or less gives
		/// 1.
		/// </summary>
		int GetNearestPOT (int value)
		{
			int result = 1;
			while ((result) < value) {
				result *= 2;
			}
			return result;
		}

        /// <summary>
        /// Paints the map area red and the padding black, then classifies each cell. Cells outside
        /// the contour are zeroed and, after the scan, each is run through AddItemToWorldMap as a
        /// 1x1 item to lower the values of cells whose squares would reach it. Apply is deferred so
        /// the texture is uploaded once.
        /// </summary>
        private void Initialize()
        {
            var now = DateTime.Now;
            var colors = new Color32[Bitmap.width * Bitmap.height];
            for (int i = 0; i < colors.Length; i++)
            {
                // Pixels are laid out row by row from the bottom: with a 128-wide texture, i = 300
                // is column 44, row 2.
                colors[i] = (i % Bitmap.width < _mapWidth && i / Bitmap.width < _mapHeight)
                    ? Color.red
                    : Color.black;
            }
            Bitmap.SetPixels32(colors);
            List<Vector2> freePlaces = new List<Vector2>();
            for (int i = 0; i < _mapWidth; i++)
            {
                for (int j = 0; j < _mapHeight; j++)
                {
                    if (IsInContour(i - _zeroX, j - _zeroY, _contour))
                    {
                        _worldMap[i, j] = (byte)Mathf.Min(_mapWidth - i, _mapHeight - j, _maxItemSize);
                    }
                    else
                    {
                        freePlaces.Add(new Vector2(i - _zeroX, j - _zeroY));
                        _worldMap[i, j] = 0;
                        Bitmap.SetPixel(i, j, Color.black);
                    }
                }
            }
            foreach (var freePlace in freePlaces)
            {
                AddItemToWorldMap(freePlace, 1, false);
            }
            Bitmap.Apply();
            Debug.Log("Obstacles inited in " + (DateTime.Now - now).TotalMilliseconds + " ms");
        }

        /// <summary>
        /// True when the unit cell at (x, y) lies where the cross product is non-negative for every
        /// edge from the previous vertex to the current one, i.e. right of each edge, so the
        /// contour is treated as a convex clockwise polygon. c_dy and c_dx pick the cell corner
        /// farthest toward each edge's outer side, so only wholly inside cells pass. Example: edge
        /// (0,0)→(0,10) gives product 10x, so x = -1 fails and x = 0 passes.
        /// </summary>
        private bool IsInContour(int x, int y, evtedor.lanvetor.commonTypes.Vector[] contour)
        {
            int count = contour.Length;
            for (int t = 0; t < count; t++)
            {
                var t1 = (t + count - 1) % count;
                var dy = contour[t].y - contour[t1].y;
                var dx = contour[t].x - contour[t1].x;
                var c_dy = -dy <= 0 ? 0 : 1;
                var c_dx = dx <= 0 ? 0 : 1;
                var dx_ = (x + c_dy) - contour[t1].x;
                var dy_ = (y + c_dx) - contour[t1].y;
				var product = dx_ * dy - dy_ * dx;
				if (product < 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// When originalCoords is the item's current corner and the squares overlap, the item's own
        /// cells count as free, so it can move onto its own footprint; otherwise one _worldMap
        /// lookup decides.
        /// </summary>
        public bool IsVacantPlace(int x, int y, int size, Vector2? originalCoords)
        {
			int realx = x + _zeroX;
			int realy = y + _zeroY;
			
            if (originalCoords != null)
            {
                int origx = (int)originalCoords.Value.x + _zeroX;
                int origy = (int)originalCoords.Value.y + _zeroY;

                if (realx < origx + size && realx > origx - size && realy < origy + size && realy > origy - size)
                {
                    for (int i = 0; i < size; i++)
                    {
                        for (int j = 0; j < size; j++)
                        {
                            int pointx = realx + i;
                            int pointy = realy + j;
                            if (pointx < 0 || pointy < 0
								|| pointx >= _mapWidth || pointy >= _mapHeight 
								|| _worldMap [pointx, pointy] == 0)
                            {
                                // Example: size 2 moving from grid (5,5) to (6,5): column 6 may be
                                // blocked, column 7 must be free.
                                if (pointx < origx || pointx >= origx + size 
								    || pointy < origy || pointy >= origy + size)
                                    return false;
                            }
                        }
                    }
                    return true;
                }
            }
			return _worldMap[realx, realy] >= size;
        }

        /// <summary>
        /// Finds the free size x size square whose corner lies nearest to the world point (x, y);
        /// false when no square of that size is free.
        /// </summary>
        public bool GetNearestFreeRect(int x, int y, int size, out Vector2 rectPos)
        {
            rectPos = Vector2.zero;
            int bestDistance = int.MaxValue;
            // Full grid scan on squared distances; the strict comparison keeps the lowest column,
            // then lowest row, on ties.
            for (int i = 0; i < _mapWidth; i++)
            {
                for (int j = 0; j < _mapHeight; j++)
                {
                    if (_worldMap[i, j] < size)
                        continue;
                    int dx = i - _zeroX - x;
                    int dy = j - _zeroY - y;
                    if (dx * dx + dy * dy < bestDistance)
                    {
                        bestDistance = dx * dx + dy * dy;
                        rectPos = new Vector2(i - _zeroX, j - _zeroY);
                    }
                }
            }
            return bestDistance != int.MaxValue;
        }

        /// <summary>
        /// Zeroes the item's cells, then caps each cell at offset (i, j) left or below it to
        /// max(-i, -j): at (-2, 1) a 2-wide square ends just before the item's column. Zero cells
        /// stay zero.
        /// </summary>
        public void AddItemToWorldMap(Vector2 point, int size, bool applyBitmap)
        {
            int x = (int)point.x + _zeroX;
            int y = (int)point.y + _zeroY;
            for (int i = size - 1; i >= -_maxItemSize; i--)
            {
                for (int j = size - 1; j >= -_maxItemSize; j--)
                {
                    int pointX = i + x;
                    int pointY = j + y;
                    if (pointX < 0 || pointY < 0)
                        continue;
                    if (i >= 0 && j >= 0)
                    {
                        _worldMap[pointX, pointY] = 0;
                        Bitmap.SetPixel(pointX, pointY, Color.black);
                    }
                    else
                    {
                        var value = _worldMap[pointX, pointY];
                        if (value > 0)
                        {
                            var newValue = (byte)Math.Min(value, Math.Max(-i, -j));

                            newValue = (byte)Mathf.Min(_mapWidth - pointX, _mapHeight - pointY, newValue);

                            _worldMap[pointX, pointY] = newValue;
                        }
                    }
                }
            }
            if (applyBitmap)
                Bitmap.Apply();
        }

        /// <summary>
        /// Resets the item's cells to their edge cap, then recomputes every non-zero cell in the
        /// item and the band to its left and below. The loops run from high to low offsets, so
        /// cells above and right are already reset before the cells they limit.
        /// </summary>
        public void RemoveItemFromWorldMap(Vector2 point, int size)
        {
            int x = (int)point.x + _zeroX;
            int y = (int)point.y + _zeroY;
            for (int i = size - 1; i >= -_maxItemSize; i--)
            {
                for (int j = size - 1; j >= -_maxItemSize; j--)
                {
                    int pointX = i + x;
                    int pointY = j + y;
                    if (i >= 0 && j >= 0)
                    {
                        var newValue = (byte)Mathf.Min(_mapWidth - pointX, _mapHeight - pointY, _maxItemSize);

                        _worldMap[pointX, pointY] = newValue;
                    }
                    if (pointX < 0 || pointY < 0)
                        continue;
                    bool isVacant = false;
                    byte k;
                    // Ring k is column and row offset k within a k-wide band plus the diagonal;
                    // the first blocked ring bounds the square at k, else k ends at _maxItemSize.
                    // A blocked cell at (+2, +1) is found in ring 2, giving 2.
                    for (k = 1; k < _maxItemSize; k++)
                    {
                        for (byte o = 0; o < k; o++)
                        {
                            if ((pointX + k < _mapWidth && pointY + o < _mapHeight && _worldMap[pointX + k, pointY + o] == 0)
                                || (pointX + o < _mapWidth && pointY + k < _mapHeight && _worldMap[pointX + o, pointY + k] == 0))
                            {
                                isVacant = true;
                                break;
                            }
                        }
                        if (!isVacant && pointX + k < _mapWidth && pointY + k < _mapHeight && _worldMap[pointX + k, pointY + k] == 0)
                        {
                            isVacant = true;
                        }
                        if (isVacant)
                            break;
                    }
                    // Blocked cells keep 0; free ones take the new value and turn red.
                    if (_worldMap[pointX, pointY] != 0)
                    {
                        var newValue = (byte)Mathf.Min(_mapWidth - pointX, _mapHeight - pointY, k);
                        _worldMap[pointX, pointY] = newValue;
                        Bitmap.SetPixel(pointX, pointY, Color.red);
                    }
                }
            }
            Bitmap.Apply();
        }
    }
}
