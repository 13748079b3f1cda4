/*
 * Keeps a texture with one pixel per map cell and publishes it as global shader values, together
 * with color, sharpness, curve, size and world offset. Init builds the texture filled with the
 * locked color. SetCellState queues color changes, and Apply either fades them in with a coroutine
 * or, when the object is inactive, writes them at once. Every texture update is followed by
 * InitializeFog so shaders see the new data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.GlobalMap
{
	[ExecuteInEditMode]
	public class FogOfWar : MonoBehaviour
	{
		[SerializeField]
		float _fogOfWarSharp = 1.0f;
		[SerializeField]
		float _fogOfWarCurve = 1.0f;
		[SerializeField]
		Color _fogOfWarColor;
		[SerializeField]
		Texture2D _fogTexture;

		[SerializeField]
		float _colorTranslationTime = 1f;
		[SerializeField]
		float _colorTranslationUpdatePeriod = 0.05f;

		float _cellSize;

		/// <summary>
		/// Maps each cell state to the pixel color stored in the fog texture; Unavailable and
		/// Locked share one color.
		/// </summary>
		readonly Dictionary<CellState, Color32> _fogColors = new Dictionary<CellState, Color32>()
		{
			{CellState.Unavailable, Color.red},
			{CellState.Locked, Color.red},
			{CellState.Open, Color.black},
			{CellState.Selected, Color.magenta}
		};

		bool _initialized = false;
		bool _isChanged = false;
		List<CellColorData> _cellColorDatas = new List<CellColorData>();
		IEnumerator _translateColorsCoroutine = null;

		class CellColorData
		{
			public int x;
			public int y;
			public Color fromColor;
			public Color toColor;
		}

		public void InitializeFog()
		{
			if (_fogTexture != null)
			{
				Shader.SetGlobalTexture("_FogOfWar", _fogTexture);
				// Size is the texture size in pixels times the cell size: Init(10, 8, 2f) gives a
				// 12 by 10 texture and a size of 24 by 20.
				Shader.SetGlobalVector("_FogOfWarSize", new Vector4(_fogTexture.width, _fogTexture.height)*_cellSize);
			}
			Shader.SetGlobalColor("_FogOfWarColor", _fogOfWarColor);
			Shader.SetGlobalFloat("_FogOfWarSharp", _fogOfWarSharp);
			Shader.SetGlobalFloat("_FogOfWarCurve", _fogOfWarCurve);
			Shader.SetGlobalVector("_WorldOffsetFogOfWar", new Vector4(gameObject.transform.position.x * 0.01f, gameObject.transform.position.z * 0.01f, 0f, 0f));
		}

		void Start()
		{
			InitializeFog();
		}

		public void Init(int width, int height, float cellSize)
		{
			_cellSize = cellSize;

			int textureWidth = width + 2;
			int textureHeight = height + 2;
			_fogTexture = new Texture2D(textureWidth, textureHeight, TextureFormat.ARGB32, false);
			_fogTexture.filterMode = FilterMode.Bilinear;
			_fogTexture.wrapMode = TextureWrapMode.Clamp;
			Color32[] pixels = new Color32[textureWidth * textureHeight];
			for (int i = 0; i < textureWidth; i++)
			{
				for (int j = 0; j < textureHeight; j++)
				{
					pixels[i * textureHeight + j] = _fogColors[CellState.Locked];
				}
			}
			_fogTexture.SetPixels32(pixels);
			_fogTexture.Apply();

			_initialized = true;
		}

		public void SetCellState(int x, int y, CellState state)
		{
			if(_initialized && _fogTexture != null)
			{
				// Cell coordinates are centered on the texture: with a 12 by 10 texture, cell (0,
				// 0) maps to pixel (6, 5) and cell (-6, -5) maps to pixel (0, 0).
				int textureX = x + _fogTexture.width/2;
				int textureY = y + _fogTexture.height/2;

				Color fromColor = _fogTexture.GetPixel(textureX, textureY);
				Color toColor = _fogColors[state];
				// A cell whose pixel already holds the target color queues nothing.
				if(fromColor == toColor)
					return;

				_cellColorDatas.Add(new CellColorData() { x = textureX, y = textureY, fromColor = fromColor, toColor = toColor });
				_isChanged = true;
			}
		}

		public void Apply()
		{
			if(_fogTexture != null && _isChanged)
			{
				// Coroutines cannot run on an inactive object, so the changes are written at once
				// instead.
				if (gameObject.activeInHierarchy)
				{
					StartTranslateColors();
				}
				else
				{
					ApplyInstantly();
				}
			}
		}

		void StartTranslateColors()
		{
			// A running fade is stopped, but its entries are still queued, so the new fade starts
			// them again from their recorded colors.
			StopTranslateColors();
			_translateColorsCoroutine = TranslateColorsCoroutine();
			StartCoroutine(_translateColorsCoroutine);
		}

		void StopTranslateColors()
		{
			if(_translateColorsCoroutine != null)
			{
				StopCoroutine(_translateColorsCoroutine);
				_translateColorsCoroutine = null;
			}
		}

		IEnumerator TranslateColorsCoroutine()
		{
			// The snapshot means cells queued during the fade wait for a later Apply.
			List<CellColorData> cellColorDatas = new List<CellColorData>(_cellColorDatas);
			float timePass = 0;
			float percent = 0;
			// With 1 s and 0.05 s steps, percent rises 0, 0.05, 0.1 and so on. The loop ends after
			// a pass whose percent exceeds 1, and Color.Lerp clamps that pass to the target color.
			while(percent <= 1)
			{
				percent = timePass/_colorTranslationTime;
				for(int i = 0; i < cellColorDatas.Count; i++)
				{
					CellColorData cellColorData = cellColorDatas[i];
					Color color = Color.Lerp(cellColorData.fromColor, cellColorData.toColor, percent);
					_fogTexture.SetPixel(cellColorData.x, cellColorData.y, color);
				}
				_fogTexture.Apply();
				InitializeFog();

				yield return new WaitForSeconds(_colorTranslationUpdatePeriod);
				timePass += _colorTranslationUpdatePeriod;
			}
			// Only the animated entries are removed; anything queued meanwhile remains, and
			// _isChanged stays set while entries remain.
			for(int i = 0; i < cellColorDatas.Count; i++)
			{
				_cellColorDatas.Remove(cellColorDatas[i]);
			}
			_isChanged = _cellColorDatas.Count > 0;
			_translateColorsCoroutine = null;
		}

		private void ApplyInstantly()
		{
			for(int i = 0; i < _cellColorDatas.Count; i++)
			{
				CellColorData cellColorData = _cellColorDatas[i];
				_fogTexture.SetPixel(cellColorData.x, cellColorData.y, cellColorData.toColor);
			}
			_fogTexture.Apply();
			InitializeFog();
			// Every queued change is now written, so the queue and the flag are reset.
			_isChanged = false;
			_cellColorDatas.Clear();
		}

		private int GetNearestPOT(int value)
		{
			int pot = 1;
			while (pot < value)
				pot <<= 1;
			return pot;
		}
	}
}
