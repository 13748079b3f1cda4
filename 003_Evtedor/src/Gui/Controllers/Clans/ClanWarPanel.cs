namespace Evtedor.Gui.Controllers.Clans
{
	using System;
	using Evtedor.SharedLogic;
	using lanvetor.evtedor.clanData;
	using UnityEngine;
	using UnityEngine.UI;
	using Locale = Elravan.Locale.Locale;

	/// <summary>
	/// The clan war on the carrier screen: the two clans and the war's stage. Its buttons go to
	/// the war (GotoClick) and show the enemy clan (EnemyWatch).
	/// </summary>
	public class ClanWarPanel : MonoBehaviour
	{
		[SerializeField] private Text _ownClanName;
		[SerializeField] private Text _enemyClanName;
		[SerializeField] private Text _stageText;
		[SerializeField] private Text _gotoButtonLabel;

		public event Action GotoClick;
		public event Action EnemyWatch;

		public void Init(ClanDataBase ownClan, ClanDataBase enemyClan, ISharedLogic logic)
		{
			_ownClanName.text = ownClan.name;
			_enemyClanName.text = enemyClan.name;
			_stageText.text = ownClan.war != null ? Locale.TryGet("clan_war_stage_" + ownClan.war.stage) : string.Empty;
		}

		public void SetGotoButtonLabel(string label)
		{
			_gotoButtonLabel.text = label;
		}

		public void OnGotoClicked()
		{
			if (GotoClick != null)
			{
				GotoClick();
			}
		}

		public void OnEnemyClicked()
		{
			if (EnemyWatch != null)
			{
				EnemyWatch();
			}
		}

		public void Dispose()
		{
			GotoClick = null;
			EnemyWatch = null;
		}
	}
}
