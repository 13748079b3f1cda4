/*
 * Maps between world positions, centered grid coordinates and the CellView objects of a global
 * map, and forwards price, popup and cloud requests to the cell they address. The cells are kept
 * in a serialized flat Matrix so the grid is saved with the scene. Integer coordinates are
 * centered: they are shifted by half the configured width and height before indexing. In play mode
 * every cell starts covered by a cloud, and a left-button release raises Click while interaction
 * is enabled.
 */
using System;
using Evtedor.GlobalMap;
using Evtedor.Models;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.Views.Behaviours {
    [ExecuteInEditMode]
    public class GlobalMapItemPlacement : MonoBehaviour {
        /// <summary>
        /// World-space edge length of one cell, used as the divisor in GetCell(Vector2).
        /// </summary>
        [SerializeField, HideInInspector]	private float _cellSize;
        /// <summary>
        /// Half of each value (integer division) is the centering offset for the integer-coordinate
        /// methods. Bounds are checked against the stored matrix's own size.
        /// </summary>
        [SerializeField]									private int   _width, _height;
        [SerializeField]									private Transform _container;
        [SerializeField]									private GameObject _cellViewPrefab;
        [SerializeField]									private GameObject _cloudPrefab;

        /// <summary>
        /// Unity does not serialize two-dimensional arrays, so the grid is flattened into a
        /// one-dimensional array and its dimensions are stored next to it.
        /// </summary>
        [Serializable] private class Matrix {
            [SerializeField]								private int _width;
            [SerializeField]								private int _height;
			[SerializeField]								private CellView[] _matrix;

            public Matrix(CellView[,] matrix) {
                _width = matrix.GetLength(0);
                _height = matrix.GetLength(1);
                _matrix = new CellView[_width * _height];

                for (var x = 0; x < _width; ++x)
                    for (var y = 0; y < _height; ++y)
                        _matrix[x + y*_width] = matrix[x, y];
            }

            public CellView this[int x, int y] {
                get { return _matrix[x + y*_width]; }
            }

            public int Length {
                get { return _width * _height; }
            }

            public int Width { get { return _width; } }

            public int Height { get { return _height; } }		
		}

		[SerializeField, HideInInspector]	private Matrix _cellPositions;
		private CellView _cellPopup;
		private bool _isIteractable;
		public event Action Click;

        public float CellSize {
            get { return _cellSize; }
        }

        public int Width {
            get { return _cellPositions.Width; }
        }

        public int Height {
            get { return _cellPositions.Height; }
        }

		/// <summary>
		/// Converts a world point to raw grid indices measured from the container's origin, not to
		/// the centered coordinates used elsewhere. The vector's y holds world z. With cell size 2
		/// and container x at 10, world x 13 gives floor(1.5) = 1. Points left of the origin give
		/// negative indices.
		/// </summary>
		public Vector2 GetCell(Vector2 coords) {
			var x = Mathf.FloorToInt( ( coords.x - _container.position.x ) / _cellSize );
			var y = Mathf.FloorToInt( ( coords.y - _container.position.z ) / _cellSize );
			return new Vector2( x, y );
		}
        
		public Vector3 GetCoords(int x, int y) {
			// Turns centered coordinates into array indices: with _width 5 the offset is 2, so x =
			// -2 maps to column 0 and x = 2 to column 4.
			var __x = x + _width/2;
			var __y = y + _height/2;

			if (__x >= _cellPositions.Width || __y >= _cellPositions.Height) {
				throw new Exception("x = " + __x + ", y = " + __y + " arguments is out of bounds: "  + _width + ", " + _height);
			}

			return _cellPositions[__x, __y].transform.position;		
        }

        /// <summary>
        /// Uses the same centering as the private GetCell(int, int), so a true result means that
        /// lookup and the cell methods built on it will not throw.
        /// </summary>
        public bool InBounds(int x, int y)
        {
            var __x = x + _width / 2;
            var __y = y + _height / 2;

            return (__x >= 0 && __x < _cellPositions.Width) && (__y >= 0 && __y < _cellPositions.Height);
        }

        public void ShowCellPrice(int x, int y, PlayerResources price, bool isEnough) {
            var clickedCell = GetCell(x, y);
            clickedCell.ShowPrice(price, isEnough);
        }

        public void HideCellPrice(int x, int y) {
            var clickedCell = GetCell(x, y);
            clickedCell.HidePrice();
        }
        
        /// <summary>
        /// Only one popup is open at a time, because the previously shown one is hidden first. The
        /// action handed to the popup hides it and then runs the optional callback.
        /// </summary>
        public void ShowCellPopup(int x, int y, PlayerResources price, Action callback) {
            if (_cellPopup != null) {
                _cellPopup.HidePopup();
            }
            _cellPopup = GetCell(x, y);
            _cellPopup.ShowPopup().Init(price, () => {
                HideCellPopup();
                if (callback != null) callback();
            });
        }

        public void HideCellPopup() {
            if (_cellPopup != null) {
                _cellPopup.HidePopup();
            }
        }

        /// <summary>
        /// ExecuteInEditMode makes Awake run in the editor too. The early return limits cloud setup
        /// to play mode, and CloudCreator receives the prefab before any cell is asked to show a
        /// cloud.
        /// </summary>
        void Awake() {
            if (!Application.isPlaying) {
                return;
            }

	        CloudCreator.Init(_cloudPrefab);
			
            for (var x = 0; x < _cellPositions.Width; ++x) {
                for (var y = 0; y < _cellPositions.Height; ++y) {
                    _cellPositions[x, y].SetCloud(true);
                }
            }
        }

        public void SetCloud(int x, int y, bool show) {
            GetCell(x, y).SetCloud(show);
        }

        /// <summary>
        /// Lookup shared by the price, popup and cloud methods. It throws when the centered
        /// coordinates fall outside the matrix.
        /// </summary>
        CellView GetCell(int x, int y) {
            var __x = x + _width/ 2;
            var __y = y + _height/ 2;        

            if (__x >= 0 && __x < _cellPositions.Width && __y >= 0 && __y < _cellPositions.Height) {
                return _cellPositions[__x, __y];
            }

            throw new Exception("x = " + __x + ", y = " + __y + " arguments is out of bounds: "  + _width + ", " + _height);
        }

        public void SetInteractable(bool value) {
            _isIteractable = value;
        }

        /// <summary>
        /// _isIteractable starts false, so Click is raised only after SetInteractable(true). It
        /// then fires on any left-button release, wherever the pointer is.
        /// </summary>
        void Update() {
            if (Input.GetMouseButtonUp(0) && Click != null && _isIteractable) {
                Click();
            }
        }
    }
}
