using Evtedor.Gui.Canvases;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the attack cost and refreshes it whenever the player's level changes.
/// </summary>
public class AttackPriceButton : MonoBehaviour {

	[SerializeField]
	private Text _priceText;

	private PlayerModel _player;
	
	public void Init(PlayerModel player) {
		_player = player;
		_player.LevelChanged += OnPlayerLevelChanged;

		// Shows the price at once instead of waiting for the first level change.
		UpdatePrice();
	}

	private void OnPlayerLevelChanged(int level) {
		UpdatePrice();
	}

	private void UpdatePrice() {
		_priceText.text = _player.AttackCost.SplitNumber(" ");
	}

	private void OnDestroy() {
		// Init may never have run, so the player can be null.
		if (_player != null) {
			_player.LevelChanged -= OnPlayerLevelChanged;
		}
	}

}
