/*
 * Shows how a ranking position changed: an arrow and a number for a move up or down, a neutral
 * marker for no change, and a separate marker for new entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlacementChangeItem : MonoBehaviour
{
	[SerializeField]
	private Image _arrow;

    [SerializeField]
    private Image _noChange;

	[SerializeField]
	private Text _text;

	[SerializeField]
	private Sprite _positiveSprite;

	[SerializeField]
	private Sprite _negativeSprite;

	[SerializeField]
	private Color _positiveColor;

	[SerializeField]
	private Color _negativeColor;

	[SerializeField]
	private GameObject _newInTopMarker;

	/// <summary>
	/// isNew overrides placementChange and hides the arrow, number and neutral marker.
	/// </summary>
	public void Init(int placementChange, bool showSign = false, bool isNew = false)
	{
		_newInTopMarker.SetActive(isNew);

		if (isNew)
		{
			_arrow.gameObject.SetActive(false);
			_text.gameObject.SetActive(false);
			_noChange.gameObject.SetActive(false);
		}
		else if (placementChange == 0)
		{
			_arrow.gameObject.SetActive(false);
			_text.gameObject.SetActive(false);
			_noChange.gameObject.SetActive(true);
		}
		else
		{
			_arrow.gameObject.SetActive(true);
			_text.gameObject.SetActive(true);
			_noChange.gameObject.SetActive(false);

			// A positive change gets the positive sprite and color. A negative change gets the
			// negative ones.
			_arrow.sprite = placementChange > 0 ? _positiveSprite : _negativeSprite;
			_text.color = placementChange > 0 ? _positiveColor : _negativeColor;

			// Example: -3 shows "3" by default and "-3" with showSign. A positive value shows no
			// plus sign either way.
			_text.text = !showSign ? Mathf.Abs(placementChange).ToString() : placementChange.ToString();
		}
	}

	public void Hide()
	{
		_newInTopMarker.SetActive(false);

		_arrow.gameObject.SetActive(false);
		_text.gameObject.SetActive(false);
		_noChange.gameObject.SetActive(false);
	}

}
