/*
 * Shows one squad row of the clan war units dialog. Init resets the row to an empty squad, then
 * fills in the hero and unit from this attack's war squad when one exists. The click methods pass
 * the row to the dialog's handlers, which read SquadId, and Dispose releases the icon and destroys
 * the row.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Resources;
using Elravan.SharedLogic;
using elravan.clientapi;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class ClanWarUnitsDialogSquadElement : MonoBehaviour, IDisposable
    {
        /*
         * Inspector
         */

        [SerializeField] private HeroCardInfoMediator _heroCard;

        [SerializeField] private GameObject _addHeroButton;
        [SerializeField] private GameObject _addUnitButton;
        
        [SerializeField] private GameObject _unitIcon;
        [SerializeField] private Image _unitImage;
        [SerializeField] private Text _unitCountText;
        [SerializeField] private GameObject _unusedHero;

        [SerializeField] private GameObject _separator;

		[SerializeField] private Text _title;

        /// <summary>
        /// Set by the dialog and cleared in Dispose; each is raised with this row as its argument.
        /// </summary>
        public Action<ClanWarUnitsDialogSquadElement> HeroChangeClicked;
        public Action<ClanWarUnitsDialogSquadElement> UnitChangeClicked;

        /*
         * Privates & protected
         */

        private ISharedLogic _logic;
        private DataCenter _dataCenter;
        /// <summary>
        /// Kept so Dispose can release the unit icon loaded in InitSquad.
        /// </summary>
        private IResource<Sprite> _unitIconLoader;
        
        /*
         * Properties
         */

        public int SquadId { get; private set; }
        /*
         * Constructor
         */

        public void Init(ISharedLogic logic, DataCenter dataCenter, int index, int squadId, int attackNumber, bool last, bool disableAdding, bool unused)
        {
            _logic = logic;
            _dataCenter = dataCenter;
            SquadId = squadId;

            // The last row hides its separator.
            _separator.SetActive(!last);
            // Starting from the empty layout shows both add buttons when the attack has no war
            // squad entry for this squad.
            InitEmpty();

            // The unused marker is only switched on here; rows are recreated on each refresh, so
            // it is never switched off.
            if (unused)
            {
                _unusedHero.SetActive(true);
            }

            DispatchingDictionary<int, ClanWarSquad, ClanWarSquad> attackSquads;
            ClanWarSquad warSquad;
            if (logic.Data.self.clanWarSquads != null &&
                logic.Data.self.clanWarSquads.TryGetValue(attackNumber, out attackSquads) &&
                attackSquads.TryGetValue(squadId, out warSquad))
            {
                InitSquad(warSquad);
            }

            // The title uses the 1-based row position, not the squad id.
            _title.text = Locale.TryGet("squad") + " " + (index + 1);
            if (disableAdding)
            {
                DisableAdding();
            }
        }

        /*
         * Public
         */

        public void HeroChangeClick()
        {
            // Does nothing when no handler is attached, for example after Dispose.
            if (HeroChangeClicked != null)
            {
                HeroChangeClicked(this);
            }
        }

        public void UnitChangeClick()
        {
            if (UnitChangeClicked != null)
            {
                UnitChangeClicked(this);
            }
        }

        private void InitEmpty()
        {
            _heroCard.gameObject.SetActive(false);
            _unitIcon.gameObject.SetActive(false);
            
            _addHeroButton.SetActive(true);
            _addUnitButton.SetActive(true);
        }

        private void InitSquad(Squad squad)
        {
            var hasHero = squad.heroId != null;
            _heroCard.gameObject.SetActive(hasHero);
            _addHeroButton.SetActive(!hasHero);
            if (hasHero)
            {
                _heroCard.InitOwnedHero(_logic, _dataCenter, squad.heroId);
            }

            // A unit slot counts as filled only when units exist and the count is not zero;
            // otherwise the add unit button shows.
            var hasUnit = squad.units != null && squad.units.count != 0;
            _unitIcon.gameObject.SetActive(hasUnit);
            _addUnitButton.SetActive(!hasUnit);
            if (hasUnit)
            {
                var unitDef = _logic.Defs.units[squad.units.defId];
                // The sprite arrives through a callback; the loader is kept so Dispose can release
                // it.
                _unitIconLoader = ResourceStorage.Instance.Get<Sprite>(unitDef.icon);
                _unitIconLoader.GetAsset(sprite =>
                    {
                        _unitImage.sprite = sprite;
                    });
                
                _unitCountText.text = squad.units.count.ToString();
            }
        }

        public void Dispose()
        {
            HeroChangeClicked = null;
            UnitChangeClicked = null;
            if (_unitIconLoader != null)
            {
                _unitIconLoader.Dispose();
                _unitIconLoader = null;
            }
            // The row is detached before Destroy, which Unity runs at the end of the frame, so it
            // leaves the container's layout at once.
            transform.SetParent(null);
            Destroy(gameObject);
        }

        public void DisableAdding()
        {
            _addHeroButton.gameObject.SetActive(false);
            _addUnitButton.gameObject.SetActive(false);

            // A non-interactable canvas group blocks input on every control in the row, not just
            // the hidden add buttons.
            var group = gameObject.AddComponent<CanvasGroup>();
            group.interactable = false;
        }
    }
}
