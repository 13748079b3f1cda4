/*
 * A small marker drawn over a global map item: a coloured bubble, an NPC badge, a level, an icon
 * for mine, fiend or key, a clan logo for carriers, and a flag. The public Init overloads and
 * InitHeavyShip/InitLightShip each turn their input into visibility flags and sprites. Most
 * overloads go through one private Init that decides from the cell def's concrete type. Each path
 * also binds pointer callbacks to an ExtendedEventTrigger, and repeated calls replace those
 * handlers instead of adding more. The map-cell overload subscribes to the cell's flag changes,
 * and OnDestroy removes that subscription. SetVisibleWithFade fades a CanvasGroup with a
 * coroutine, and only one fade runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.Resources;
using Evtedor.Clans;
using Evtedor.GlobalMap;
using Evtedor.Gui.Controllers.Clans;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.Elements {
    public class GlobalItemBubble : MonoBehaviour {
        [SerializeField] private Image _npcBack;
        [SerializeField] private Text _npcLevel;

        [SerializeField] private Image _bubbleBack;
        [SerializeField] private Image _resourceIcon;
        [SerializeField] private Image _fiendIcon;
        [SerializeField] private Image _keyIcon;
        [SerializeField] private GameObject _levelBack;
        [SerializeField] private Text _level;
        [SerializeField] private ClanLogoRenderer _clanLogoRenderer;
        [SerializeField] private SpritesMap _spriteMap;
        [SerializeField] private CanvasGroup _canvasGroup;
        [SerializeField] private Image _flag;

        private ExtendedEventTrigger _eventTrigger;

        private bool _isBubbleActive;
        private bool _isNpcActive;

        private GlobalMapItem _cell;
        private int? _clanLogo;

        private ClanDef _clanDef;

        /// <summary>
        /// True only while the object is active and at least one of the bubble or the NPC badge was
        /// switched on by the last Init.
        /// </summary>
        public bool Visible {
            get { return gameObject.activeSelf && (_isBubbleActive || _isNpcActive); }
        }

        //MapCell
        public void Init(GlobalMapItem cell, bool isEnemy,
            Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks) {
            // Kept so OnDestroy can unsubscribe from FlagChanged. Only this overload sets it.
            _cell = cell;
            // Only key items pass a state id. It is used below to show ruined keys.
            var keyCell = cell as KeyMapItem;
            Init(cell.Def, cell.PlayerId, cell.Level, cell.IsEverTakeover, isEnemy, cell.IsOwn,
                keyCell == null ? null : keyCell.State.id, cell.Flag, callbacks);
            if (_cell != null) {
                _cell.FlagChanged += CellOnFlagIdChanged;
            }
        }

        //HeavyShip
        public void Init(GlobalMapItem cell, int? clanLogo, int? clanLevel,
                         ClanDef clanDef, Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks) {
            _clanDef = clanDef;
            var heavyShipCell = cell as CarrierMapItem;
            if (heavyShipCell != null && heavyShipCell.HasCarrier()) {
                // The logo is kept only when a carrier is present; otherwise _clanLogo is
                // cleared, and it decides below whether the bubble shows.
                _clanLogo = clanLogo;
            }
            else {
                _clanLogo = null;
            }

            // Carriers are always treated as not enemy and as owned. So whether the bubble shows
            // depends only on whether _clanLogo survived the check above.
            Init(cell.Def, cell.PlayerId, clanLevel, false, false, true, null, cell.Flag, callbacks);
        }

        /// <summary>
        /// An item with no cell instance: no player, no flag, and always drawn as enemy.
        /// </summary>
        public void Init(GlobalMapCellDef cellDef, int? level,
                         Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks) {
            Init(cellDef, null, level, false, true, false, null, null, callbacks);
        }

        private void Init(GlobalMapCellDef cellDef, string playerId, int? level, bool isEverTakeover,
                          bool isEnemy, bool isOwn, string state, FlagDef flagDef,
                          Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks) {
            var isZone = cellDef is GlobalMapCellZoneDef;
            var isMine = cellDef is GlobalMapCellMineDef;
            var isFiend = cellDef is GlobalMapCellCityDef && !isEverTakeover;
            var isBase = cellDef is GlobalMapCellPlayerBaseDef;
            var isKey = cellDef is GlobalMapCellKeyDef;
            var isHeavyShip = cellDef is GlobalMapCellCarrierDef;

            // A mine shows the level background even without a level, and then it reads "?".
            _levelBack.SetActive(level != null || isMine);
            // Levels are zero-based, so a level of 0 is shown as "1". A null level gives "?" in
            // both the bubble and the NPC badge.
            _level.text = _npcLevel.text = level != null ? (level.Value + 1).ToString() : "?";
            if (isMine) {
                _resourceIcon.gameObject.SetActive(true);
                // Takes the first key of the mine's capacity as the resource it produces. First
                // throws if capacity is empty, so a mine def needs at least one entry.
                var resourceName = ((GlobalMapCellMineDef)cellDef).capacity.First(r => true).Key;
                _resourceIcon.sprite = _spriteMap.GetSprite(resourceName);
            }

            // A zone shows the bubble only when another player holds it, and a key shows it while
            // never taken over or when its state is "ruined". Bases, mines and untaken cities
            // always show it.
            _isBubbleActive = (isHeavyShip && _clanLogo != null) || isBase || isMine ||
                              (isZone && !string.IsNullOrEmpty(playerId) && !isOwn) ||
                              isFiend ||
                              (isKey && (!isEverTakeover || state == "ruined"));
            _bubbleBack.gameObject.SetActive(_isBubbleActive);

            // The NPC badge is for enemy cells with no player owner. A key that was never taken
            // over uses the bubble instead.
            _isNpcActive = isEnemy && string.IsNullOrEmpty(playerId) && !isFiend && !isMine && !isHeavyShip &&
                           (!isKey || isEverTakeover);
            _npcBack.gameObject.SetActive(_isNpcActive);

            _clanLogoRenderer.gameObject.SetActive(isHeavyShip);

            if (isHeavyShip && _clanLogo != null && _clanDef != null) {
                _clanLogoRenderer.Init(new ClanLogo(_clanLogo.Value), _clanDef);
            }

            // Reads back the active state set just above, so the sprite is chosen only when the
            // bubble is shown.
            if (_bubbleBack.gameObject.activeSelf) {
                _bubbleBack.sprite = GetBubbleBack(isEnemy, isMine, isFiend, isKey, isHeavyShip);
            }

            _fiendIcon.gameObject.SetActive(isFiend);
            // The key icon is toggled through the Image component and not its GameObject. The ship
            // initializers instead deactivate the GameObject.
            _keyIcon.enabled = isKey;
            if (isKey) {
                _keyIcon.sprite = _spriteMap.GetSprite(isEnemy ? "key_enemy" : "key_own");
            }

            UpdateFlag(flagDef);

            InitEventTrigger(callbacks);
        }

        /// <summary>
        /// Leaves the NPC badge and the fiend icon as they were, and hides the flag and the key
        /// icon. clanData.logo must have a value, since .Value is read straight away.
        /// </summary>
        public void InitHeavyShip(Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks, ClanDataBase clanData, ClanDef clanDef,
                                  bool isEnemy, int clanLevel) {
            _isBubbleActive = true;
            _bubbleBack.gameObject.SetActive(_isBubbleActive);
            InitEventTrigger(callbacks);
            _clanLogo = clanData.logo;
            _clanDef = clanDef;
            _clanLogoRenderer.gameObject.SetActive(true);
            _clanLogoRenderer.Init(new ClanLogo(_clanLogo.Value), _clanDef);
            _flag.gameObject.SetActive(false);
            _keyIcon.gameObject.SetActive(false);
            _bubbleBack.sprite = isEnemy ? _spriteMap.GetSprite("clan_enemy") : _spriteMap.GetSprite("clan_own");
            _levelBack.SetActive(true);
            _level.text = _npcLevel.text = (clanLevel + 1).ToString();
        }

        /// <summary>
        /// Like InitHeavyShip but with friend or enemy sprites and a flag. The clan logo renderer
        /// is left as it was.
        /// </summary>
        public void InitLightShip(Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks, FlagDef flagDef,
                                  bool isEnemy, int level) {
            _isBubbleActive = true;
            _bubbleBack.gameObject.SetActive(_isBubbleActive);
            InitEventTrigger(callbacks);
            _keyIcon.gameObject.SetActive(false);
            _bubbleBack.sprite = isEnemy ? _spriteMap.GetSprite("enemy") : _spriteMap.GetSprite("friend");
            _levelBack.SetActive(true);
            _level.text = _npcLevel.text = (level + 1).ToString();
            UpdateFlag(flagDef);
        }

        /// <summary>
        /// Reuses an ExtendedEventTrigger that is already there, or adds one. For each event type
        /// in callbacks the existing entry's listeners are replaced, so calling Init again does not
        /// stack handlers. Event types missing from callbacks keep their old listeners.
        /// </summary>
        private void InitEventTrigger(Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks) {
            _eventTrigger = GetComponent<ExtendedEventTrigger>();
            _eventTrigger = _eventTrigger ?? this.gameObject.AddComponent<ExtendedEventTrigger>();

            if (_eventTrigger.delegates == null) {
                _eventTrigger.delegates = new List<EventTrigger.Entry>();
            }

            foreach (var entryPair in callbacks) {
                var entry = _eventTrigger.delegates.FirstOrDefault(e => e.eventID == entryPair.Key);
                if (entry == null) {
                    _eventTrigger.delegates.Add(MakeEventEntry(entryPair.Key, entryPair.Value));
                }
                else {
                    entry.callback.RemoveAllListeners();
                    entry.callback.AddListener(entryPair.Value);
                }
            }
        }

        /// <summary>
        /// Checked in priority order: a carrier gets clan sprites even if other flags are set, and
        /// then mines, fiends and keys share the "mine_" pair.
        /// </summary>
        private Sprite GetBubbleBack(bool isEnemy, bool isMine, bool isFiend, bool isKey, bool isCarrier) {
            string spriteName = null;
            if (isCarrier) {
                spriteName = isEnemy ? "clan_enemy" : "clan_own";
            }
            else if (isMine || isFiend || isKey) {
                spriteName = isEnemy ? "mine_enemy" : "mine_own";
            }
            else {
                spriteName = isEnemy ? "enemy" : "friend";
            }
            return _spriteMap.GetSprite(spriteName);
        }

        private EventTrigger.Entry MakeEventEntry(EventTriggerType triggerType, UnityAction<BaseEventData> callback) {
            var eventSystemCallback = new EventTrigger.TriggerEvent();
            eventSystemCallback.AddListener(callback);

            EventTrigger.Entry result = new EventTrigger.Entry {eventID = triggerType, callback = eventSystemCallback};

            return result;
        }

        /// <summary>
        /// Before any Init there is no trigger, and the call is ignored.
        /// </summary>
        public void SetInteractable(bool value) {
            if (_eventTrigger != null) {
                _eventTrigger.enabled = value;
            }
        }

        /// <summary>
        /// Coroutines cannot run on an inactive object, so the alpha is set at once instead.
        /// </summary>
        public void SetVisibleWithFade(bool visible) {
            if (!gameObject.activeInHierarchy) {
                _canvasGroup.alpha = visible ? 1 : 0;
                return;
            }

            var from = visible ? 0 : 1f;
            var to = visible ? 1 : 0f;

            // Stopping the running fade first means a quick show/hide pair ends in the last
            // requested state and not a mix of both.
            if (_animateAlpha != null) {
                StopCoroutine(_animateAlpha);
            }
            _animateAlpha = AnimateAlpha(from, to, 0.3f);
            StartCoroutine(_animateAlpha);
        }

        private IEnumerator _animateAlpha;

        private IEnumerator AnimateAlpha(float from, float to, float time) {
            // The loop runs until progress goes above 1. Lerp clamps its factor, so the last frame
            // writes exactly the target. With 0.3 s and 0.1 s frames, progress goes 0, 0.33, 0.67,
            // 1.0, then 1.33, which sets alpha to the target and ends the loop.
            for (float timePass = 0, progress = 0; progress <= 1; timePass += Time.deltaTime) {
                progress = timePass / time;
                _canvasGroup.alpha = Mathf.Lerp(from, to, progress);
                yield return null;
            }
            // Clears the handle so a later call does not stop a coroutine that has finished.
            _animateAlpha = null;
        }

        private void UpdateFlag(FlagDef flagDef) {
            if (flagDef != null) {
                _flag.gameObject.SetActive(true);
                // The flag sprite is loaded through the resource storage by the def's icon key.
                _flag.sprite = ResourceStorage.Instance.Get<Sprite>(flagDef.icon).Asset;
            }
            else {
                _flag.gameObject.SetActive(false);
            }
        }

        private void CellOnFlagIdChanged(FlagDef flagDef) {
            UpdateFlag(flagDef);
        }

        private void OnDestroy() {
            if (_cell != null) {
                _cell.FlagChanged -= CellOnFlagIdChanged;
            }
        }
    }
}
