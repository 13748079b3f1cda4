/*
 * Immediate-mode line chart of recent values, laid out against a 960x640 reference resolution.
 * AddValue keeps a bounded window of points and their current minimum and maximum. Each OnGUI call
 * runs Recalc to rebuild the layout after a screen size change, draws a box, plots the points with
 * GL lines in viewport space and labels the latest value.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Evtedor.Utils
{
	public class LineChart : MonoBehaviour
	{
		private const int _referenceFontSize = 16;

	    private readonly Vector2 _referenceResolution = new Vector2(960, 640); 
	    public string _label;
	    public Vector2 _size;
	    public Vector2 _offset;
	    public Vector2 _dock;
	    public int _maxPoints;
	    public Material _material;
	    public GUIStyle _textStyle;
	    public Color _lineColor;
		
		private readonly List<float> _points = new List<float>();
	    private Rect _rect;
	    private float _minValue;
	    private float _maxValue;
	    private int _cachedWidth;
	    private int _cachedHeight;
	    private float _bottomPos;
	    private float _posDiff;

	    /// <summary>
	    /// GUI coordinates put y at the top and viewport coordinates at the bottom, so y is flipped
	    /// and both axes are normalized to 0..1.
	    /// </summary>
	    private Vector2 ToViewport(Vector2 value)
	    {
	        return new Vector2(value.x / Screen.width, (Screen.height - value.y) / Screen.height);
	    }

	    private void Recalc()
	    {
	        // The first call always computes, since the cached size starts at zero.
	        if (_cachedWidth == Screen.width && _cachedHeight == Screen.height)
	        {
	            return;
	        }
	        // At 1920x1280 the scale is (2,2), so size and offset double and the font size becomes
	        // 32.
	        var sc = new Vector2(Screen.width / _referenceResolution.x, Screen.height / _referenceResolution.y);
	        var size = Vector2.Scale(_size, sc);
	        var offset = Vector2.Scale(_offset, sc);
	        var pos = new Vector2(_dock.x * Screen.width, _dock.y * Screen.height);
	        var normPos = pos + offset;
            _rect = new Rect(normPos.x, normPos.y, size.x, size.y);
            // Plotting uses the middle 60% of the height; with y = 0 and height 100, the bottom
            // line is 80 and the span is 60.
            _bottomPos = _rect.yMax - _rect.height * 0.2f;
            _posDiff = _bottomPos - (_rect.y + _rect.height*0.2f);
	        _textStyle.fontSize = (int) (_referenceFontSize*(Screen.height/_referenceResolution.y));

            _cachedWidth = Screen.width;
            _cachedHeight = Screen.height;
	    }

        void OnGUI()
		{
            Recalc();
			GUI.Box(_rect, GUIContent.none);
			Draw();
			if (_points.Count > 0)
			{
				GUI.Label(_rect, string.Format("{0}: {1:N2}", _label, _points[_points.Count - 1]), _textStyle);
			}
		}

		private void Draw()
		{
			GL.PushMatrix();
            _material.SetPass(0);
			GL.LoadOrtho();
			GL.Begin(GL.LINES);
		    GL.Color(_lineColor);

			Vector2 prevPoint = Vector2.zero;
			bool isPrevPointSet = false;
		    float pos = _rect.x;
			// Spacing is chosen so that a full window of _maxPoints spans the width: 5 points over
			// 200 px gives 50 px.
			float delta = _rect.width / Mathf.Max(1, _maxPoints - 1);
			for (int i = 0; i < _points.Count; ++i)
			{
				float value = _points[i];
				float diff = _maxValue - _minValue;
				// The maximum maps to the top line and the minimum to the bottom; with the values
				// above, the maximum lands at 20 and the minimum at 80; equal values sit on the
				// bottom line.
				float yPos = diff > 0 ? _bottomPos + (_posDiff * ((_maxValue - value) / diff)) - _posDiff : _bottomPos;

				// GL.LINES pairs vertices: the first two points make the first segment, and after
				// that the previous point is repeated before each new one.
				if (isPrevPointSet)
				{
                    GL.Vertex(prevPoint);
				}
                var vp = ToViewport(new Vector2(pos, yPos));
				GL.Vertex(vp);
				pos += delta;
				if (i != 0)
				{
					prevPoint = vp;
					isPrevPointSet = true;
				}
			}
			GL.End();
			GL.PopMatrix();
		}

		public void AddValue(float value)
		{
			// When _maxPoints is zero or negative, the window has no limit.
			if (_points.Count >= _maxPoints && _maxPoints > 0)
			{
				_points.RemoveAt(0);
			}
			_points.Add(value);
			// The minimum and maximum are recomputed over the whole window, because the point
			// removed may have been either extreme.
			_minValue = _points.Min();
			_maxValue = _points.Max();
		}
	}
}
