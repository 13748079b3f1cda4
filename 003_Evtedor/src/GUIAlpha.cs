/*
 * Sets one alpha on every Graphic gathered at Awake, reapplying only when _alpha differs from the
 * last applied value.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// GUIをまとめてアルファ設定
/// </summary>
[ExecuteInEditMode]
public class GUIAlpha : MonoBehaviour
{

	public float _alpha = 1f;
	/// <summary>
	/// Starts at 0, so the default _alpha of 1 is applied on the first Update.
	/// </summary>
	private float _curAlpha = 0f;
	private List<Graphic> graphics;
	
	

	// 初期化
	void Awake()
	{
		graphics = new List<Graphic>(GetComponentsInChildren<Graphic>());
		//コンポーネントのgraphicも追加
		Graphic img = GetComponent<Graphic>();
		if (img != null)	graphics.Add(img);
		
		Debug.LogWarning("graphics cnt : " + graphics.Count);
	}
	
	void Update()
	{
		if (_alpha != _curAlpha)	SetChildsAlpha();
	}


	/// <summary>
	/// Set the alpha.
	/// </summary>
	void SetChildsAlpha()
	{
		if (_curAlpha == _alpha)	return;

		foreach(Graphic item in graphics)
		{
			// Keeps each graphic's RGB and replaces only its alpha.
			Color col = new Color(item.color.r, item.color.g, item.color.b);
			col.a = _alpha;
			item.color = col;
		}

		_curAlpha = _alpha;
	}
}
