/*
 * Places a hero from a draggable map marker. Init selects the item and creates its object from the
 * "heroPlace" map item def; once that object is ready, the hero model is loaded onto it and a move
 * gizmo is added. A hero whose skill has a range building boost also gets a radius marker, and
 * each change of location mode recomputes which buildings the boost would reach. Dragging snaps
 * the marker to the grid within the ground bounds. Past the far z bound (unless
 * GameState.IsCarrier) the marker targets a training ground under the pointer instead. Accept
 * commits to the map or to that training ground, and both Accept and Cancel end in Close.
 */
using JsonFx.Json;
using Elravan.Common;
using Elravan.Gui;
using evtedor.battle;
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Views;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evtedor.Tools
{
    /// <summary>
    /// The only object state after Init is the hero id, the skill def and the drag flags below;
    /// OnMapObjectInited relies on them, so Init has to set them first.
    /// </summary>
    public class HeroTool : MapItemBase
    {
        private string _heroId;
        private ISharedLogic _logic;
        private GuiManagerBase _guiManager;
        private HeroLoader _loader;

        /// <summary>
        /// True while the drag is past the far z bound, where the target is a training ground
        /// rather than a map cell.
        /// </summary>
        private bool _isOutside = false;
        /// <summary>
        /// Training ground under the pointer during an outside drag; reset to null whenever the
        /// drag returns inside the bounds.
        /// </summary>
        private TrainingGroundView _tgView;

        /// <summary>
        /// Non-null only for heroes whose skill has a range building boost; it gates the radius
        /// effect and the boost highlighting, and Close sets it to null.
        /// </summary>
        private RangeBuildingBoostSkillDef _rangeBuildingBoostSkillDef;
        private LocationMapItemMenuManager _menuManager;
        private MapItemLocation _mapItemLocation;

        /// <summary>
        /// Created lazily on first access and added to this game object; CreateMenuManager below is
        /// left empty, so this getter is where the manager comes from.
        /// </summary>
        protected override MapItemMenuManager MenuManager
        {
            get
            {
                if (_menuManager == null)
                {
                    _menuManager = gameObject.AddComponent<LocationMapItemMenuManager>();
                }
                return _menuManager;
            }
        }

        protected override void CreateMenuManager()
        {
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The loader exists only after OnMapObjectInited, so a marker destroyed earlier has
            // nothing to stop.
            if (_loader != null)
            {
                _loader.StopLoadingHero();
            }
        }

        /// <summary>
        /// The order matters: _logic must be set before MapItemLocation.Create and the defs
        /// lookups, and the base Init fills _def, which CreateObject reads on the next steps.
        /// </summary>
        public void Init(string heroId, DataCenter dataCenter, ISharedLogic logic, GuiManagerBase guiManager)
        {            
            _logic = logic;
            SetDataCenter(dataCenter);
            _mapItemLocation = MapItemLocation.Create(GameStateManager.GameState, _logic, _dataCenter);
            Init(_logic.Defs.mapItems["heroPlace"]);
            _heroId = heroId;
            _guiManager = guiManager;
            EventProvider.Selected = this;
            CreateObject(_def.levels[0].states["idle"].prefabId);

            HeroDef heroDef = logic.Defs.heroes[heroId];
            // rangeBuildingBoost is null for skills without that effect, and then every range
            // feature below is skipped.
            _rangeBuildingBoostSkillDef = logic.Defs.heroSkills[heroDef.skillId].effect.rangeBuildingBoost;
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();

            // The marker starts in Buying mode; this call also runs the first boost highlight
            // pass.
            SetLocationMode(LocationMode.Buying);
            CreateEffect(EffectType.Move, OnMoveEffectCreated);

            // A loader already created is reused rather than replaced.
            if (_loader == null)
            {
                _loader = new HeroLoader(_dataCenter, transform.FindChild("EffectPoint/HeroPlace"), false);
            }
            _loader.LoadHero(_heroId);

            if (_rangeBuildingBoostSkillDef != null)
            {
                CreateEffect(Fx.EffectType.DamageZone, OnRangeEffectCreated);
            }
        }
        
        /// <summary>
        /// The move gizmo spans the hero place's footprint.
        /// </summary>
        private void OnMoveEffectCreated(GameObject effectObject)
        {
            MoveEffect moveEffect = effectObject.GetComponent<MoveEffect>();
            if (moveEffect != null)
            {
                moveEffect.SetSize(_def.size);
            }
        }

        /// <summary>
        /// Sizes the radius marker from the skill def, so it matches the radius used for the
        /// highlight query.
        /// </summary>
        private void OnRangeEffectCreated(GameObject effectObject)
        {
            CircleRange sectorRange = effectObject.GetComponent<CircleRange>();
            sectorRange.SetRange(0, _rangeBuildingBoostSkillDef.radius);
        }

        /// <summary>
        /// Each mode change also refreshes the boost preview. It takes the items within the skill
        /// radius of _curPos and asks each one what the hero's skill at its view power would apply.
        /// A non-null result means the item is boosted. For example, radius 5 at (10, 12) finding
        /// three items, two of which return stats, gives the map view two entries, each mapping an
        /// item id to the hero id.
        /// </summary>
        protected override void SetLocationMode(LocationMode mode)
        {
            base.SetLocationMode(mode);

            if (_rangeBuildingBoostSkillDef != null)
            {
                HeroModel hero = _dataCenter.HeroesModel.Heroes[_heroId];
                int power = hero.CalculateSkillPowerForView();
                // _curPos is truncated to int cell coordinates for the radius query.
                int[] itemIds = _dataCenter.MapModel.BattleMapHelper.getItemsInRadius((int)_curPos.x, (int)_curPos.y, _rangeBuildingBoostSkillDef.radius);
                Dictionary<int, string> items = new Dictionary<int, string>();

                foreach (int itemId in itemIds)
                {
                    IMapItemModel mapItemModel = _dataCenter.MapModel.GetMapItem(itemId);
                    // The cast goes through object to BuildingBoost and throws
                    // InvalidCastException if the hero's battle skill is another type.
                    MapObjectStats benefitToApply = mapItemModel.ApplySkill((evtedor.battle.skills.BuildingBoost)(object)hero.BattleSkillDef, power);
                    
                    if(benefitToApply != null)
                    {
                        items[itemId] = hero.Id;
                    }
                }

                _dataCenter.MapView.SetBoostedItems(items);
            }
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons)
        {
            buttons[CanvasButtonType.Cancel] = OnCanceled;
            buttons[CanvasButtonType.Accept] = OnAccepted;
        }

        /// <summary>
        /// With no GUI manager nothing is committed and the marker only closes. Inside the bounds,
        /// the hero is placed at the transform's x and z, truncated to int. Outside with a training
        /// ground found, the hero is added to it. Outside with none found, the marker just closes.
        /// </summary>
        public void OnAccepted()
        {
            if (_guiManager != null)
            {
                if (!_isOutside)
                {
                    _mapItemLocation.PlaceHero(_heroId, (int)transform.position.x, (int)transform.position.z);
                }
                else if (_tgView != null)
                {
                    _logic.Commands.AddHeroToTrainingGround(_tgView.BuildingId, _heroId);
                }
            }
            Close();
        }
        public void OnCanceled()
        { 
            Close(); 
        }
        /// <summary>
        /// Nulling the skill def first makes the SetLocationMode call at the end skip the boost
        /// recompute, so the highlights just cleared stay cleared.
        /// </summary>
        private void Close()
        {
            if (_rangeBuildingBoostSkillDef != null)
            {
                _dataCenter.MapView.ClearBoostedItems();
                _rangeBuildingBoostSkillDef = null;
            }
            Destroy(gameObject); 

            SetLocationMode(LocationMode.Normal);
        }

        /// <summary>
        /// Enables Accept only while the position is valid; before the menu manager exists there is
        /// no button to update.
        /// </summary>
        protected override void ValidPosChanged()
        {
            if (_menuManager != null)
            {
                _menuManager.EnableButton(CanvasButtonType.Accept, IsValidPos);
            }
        }

        /// <summary>
        /// A click on the marker while it is already selected never reaches the base handler.
        /// </summary>
        public override void OnPointerClick(BaseEventData eventData)
        {
            if (IsThisSelected)
            {
                return;
            }
            base.OnPointerClick(eventData);
        }

        /// <summary>
        /// Only a clearing switch has an effect, and it closes the marker.
        /// </summary>
        public override void SwitchState(bool clear = false)
        {
            if (clear)
            {
                Close();
            }
        }

        /// <summary>
        /// On release, an outside drag shows Normal mode; inside, the mode shows whether the
        /// current cell is valid.
        /// </summary>
        public override void OnPointerUp(BaseEventData eventData)
        {
            if (_isOutside)
            {
                SetLocationMode(LocationMode.Normal);
            }
            else
            {
                SetLocationMode(IsValidPos ? LocationMode.Buying : LocationMode.Invalid);
            }
            base.OnPointerUp(eventData);
        }

        public override void OnDrag(BaseEventData eventData)
        {
            // The press time is reset before any early return, so every drag event resets it.
            _pressTime = -1;

            if (!_moveable)
            {
                return;
            }

            if (IsThisSelected)
            {
                PointerEventData pointerEventData = eventData as PointerEventData;
                if (pointerEventData == null)
                {
                    return;
                }

                Vector3? groundPoint = CameraManager.Instance.GetGroundCollision(pointerEventData.position);
                if (groundPoint == null)
                {
                    return;
                }

                // On the first drag frame, stores the offset from the pointer's ground point to
                // the object so it keeps its grip instead of jumping. For example, object
                // (10,0,10) and hit (11,0,12) give offset (-1,0,-2).
                if (_moveOffset == null)
                {
                    Vector3? newPos = CameraManager.Instance.GetGroundCollision(pointerEventData.position);
                    if (newPos == null)
                    {
                        return;
                    }

                    _moveOffset = newPos != null ? (transform.position - (Vector3)(newPos)) : (Vector3?)null;
                }

                Vector3 newGroundPoint = (Vector3)(groundPoint + _moveOffset);
                Vector3 roundedPos = RoundVector(newGroundPoint);

                // Work is done only when the snapped position differs from the last one applied.
                if (!roundedPos.Equals(_prevNormPos))
                {
                    // Inside the far z bound, or always in carrier state, the point is clamped to
                    // the ground. With a max z of 40, a rounded z of 45 (carrier only) becomes 39,
                    // and with a max x of 30, a rounded x of 32 becomes 29.
                    if ((roundedPos.z < _maxGroundBounds.z) || GameStateManager.GameState.IsCarrier)
                    {
                        newGroundPoint.z = roundedPos.z;
                        if (roundedPos.z < _minGroundBounds.z)
                        {
                            newGroundPoint.z = _minGroundBounds.z;
                        }
                        else if (roundedPos.z > _maxGroundBounds.z - 1)
                        {
                            newGroundPoint.z = _maxGroundBounds.z - 1;
                        }

                        if (roundedPos.x > _maxGroundBounds.x - 1)
                        {
                            newGroundPoint.x = _maxGroundBounds.x - 1;
                        }
                        else if (roundedPos.x < _minGroundBounds.x)
                        {
                            newGroundPoint.x = _minGroundBounds.x;
                        }
                        else
                        {
                            newGroundPoint.x = roundedPos.x;
                        }

                        if (_startPos != null)
                        {
                            _curPos = Converter.Vector3ToVector2(newGroundPoint);
                            // Validity comes from a vacancy check over the def's footprint,
                            // passing _startPos to the map model.
                            SetValidPos(_dataCenter.MapModel.IsVacantPlace((int)_curPos.x, (int)_curPos.y, _def.size, _startPos));
                            SetLocationMode(LocationMode.Moving);
                        }

                        _tgView = null;
                        _isOutside = false;
                    }
                    else
                    {
                        // Past the far bound the drag targets whichever training ground is under
                        // the pointer.
                        _isOutside = true;
                        _tgView = GetTraningGround(pointerEventData.position);

                        if (_startPos != null)
                        {
                            if (_tgView != null && !_tgView.HasHero && _tgView.HeroPlace != null)
                            {
                                // Snaps onto the training ground's hero place, shifted half a cell
                                // back in x and z.
                                newGroundPoint = _tgView.HeroPlace.position - new Vector3(.5f, 0, .5f);
                            }
                            _curPos = Converter.Vector3ToVector2(newGroundPoint);
                            // Valid only when a training ground was hit and it has no hero yet.
                            SetValidPos(_tgView != null && !_tgView.HasHero);
                            SetLocationMode(LocationMode.Normal);
                        }
                    }

                    transform.position = newGroundPoint;
                    // Remembered so the next event can tell whether the snapped position changed.
                    _prevNormPos = newGroundPoint;
                }
                eventData.Use();
            }
        }

        /// <summary>
        /// Raycasts through the local island camera and returns the first hit, in array order,
        /// whose object or children carry a TrainingGroundView; it returns null if there is none.
        /// </summary>
        public TrainingGroundView GetTraningGround(Vector2 position)
        {
            Ray ray = CameraManager.Instance.GetCameraGameObject(CameraType.LocalIsland).camera.ScreenPointToRay(position);
            RaycastHit[] hits = Physics.RaycastAll(ray);
            foreach (var hit in hits)
            {
                TrainingGroundView tgView = hit.collider.gameObject.GetComponentInChildren<TrainingGroundView>();
                if (tgView != null)
                {
                    return tgView;
                }
            }
            return null;
        }


        /// <summary>
        /// The requested flag is ignored, and the menu follows the selection state instead.
        /// </summary>
        protected override void ShowMenu(bool show)
        {
            base.ShowMenu(IsThisSelected);
        }
    }
}
