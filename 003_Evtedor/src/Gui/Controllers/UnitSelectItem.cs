/*
 * Sets up one selectable unit tile for either regular squad training or clan war recruitment. Both
 * Init paths work out a recruit count and cost and pass them to InitCommon, which sets the shared
 * labels and icon. Each path then checks the unit's restriction and either greys out the tile with
 * a localized message or tints an unaffordable price. Train either plays the restriction animation
 * or hands the cost to ResourceSpendTool, whose completion raises TrainingStarted.
 */
using UnityEngine;
using UnityEngine.UI;
using Elravan.Common;
using Elravan.Common.Resources;
using Evtedor.SharedLogic;
using Evtedor.Models;
using Evtedor.Tutorial;
using Elravan.Resources;
using lanvetor.evtedor.queries;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using Elravan.Locale;
using System;
using Evtedor.Tools;
using Elravan.SharedLogic;
using elravan.clientapi;

namespace Evtedor.Gui.Controllers
{
    public class UnitSelectItem : MonoBehaviour
    {
        [SerializeField]
        private SpecialButton _mainButton;
        [SerializeField]
        private Image _unitIcon;
        [SerializeField]
        private GameObject _unitSpaceBlock;
        [SerializeField]
        private Text _unitSpace;
        [SerializeField]
        private GameObject _priceAndTimeBlock;
        [SerializeField]
        private Text _restriction;
        [SerializeField]
        private Text _price;
        [SerializeField]
        private Text _trainTime;
        [SerializeField]
        private Material _desaturationMaterial;

        /// <summary>
        /// TrainingStarted carries the unit def id and the "enough" flag from the spend tool's
        /// callback.
        /// </summary>
        public event Action<string, bool> TrainingStarted;
        public event Action<string> InfoClicked;
        public event Action ShopEntered;

        private string _unitDefId;
        private DataCenter _dataCenter;
        private PlayerResources _cost;
        private GuiManager _guiManager;
        /// <summary>
        /// Non-null once SetDisabled has run, and Train then refuses to start training.
        /// </summary>
        private string _restrictionMsg;

        public void InitSquad(ISharedLogic logic, GuiManager guiManager, DataCenter dataCenter, TrainingGroundModel trainingGround, string unitDefId)
        {
            UnitDef def = logic.Defs.units[unitDefId];

            // Integer division gives how many of this unit fit in the full capacity; for example,
            // capacity 50 with required space 3 gives 16.
            int unitSpace = trainingGround.CalculateCapacity() / def.requiredSpace; // free space
            if (trainingGround.UnitDefId == unitDefId)
            {
                // When the ground already holds this unit, units already present are subtracted to
                // leave the number that can still be added; for example, 16 - 10 = 6.
                unitSpace -= trainingGround.CalculateUnitCount(); // to add
            }

            // InitCommon must run before the research lookup below, because it assigns
            // _dataCenter.
            InitCommon(guiManager, dataCenter, unitDefId, def, trainingGround.CalculateUnitRecruitCost(unitDefId, false), unitSpace);

            int level = _dataCenter.ResearchModel.GetUnitLevel(unitDefId);
       
            // Total time is the addable count times the per-unit duration at the researched level;
            // a zero or negative count displays "0".
            long time = unitSpace * def.levels[level].trainDuration;
        
            _trainTime.text = time > 0 ? Utils.Converter.MsToFormatedString(time) : "0";

            RestrictionFlags flags;
            if (_dataCenter.RestrictionManager.IsRestrictionSatisfied(def.restriction, out flags))
            {
                // Checks run in order: no room, then the ground is already filling this unit, then
                // unaffordable. Only the first two disable the tile.
                if (unitSpace <= 0) // not enough room to train or already full
                {
                    // A different unit on the ground gets the "not enough room" message, and the
                    // same unit gets "already full".
                    SetDisabled(trainingGround.UnitDefId != unitDefId
                                ? Locale.TryGet("training_ground_not_enough_room")
                                : Locale.TryGet("training_ground_already_full"));
                }
                else if (trainingGround.State.stateId == "training" && trainingGround.UnitDefId == unitDefId) // this unit is being filled
                {
                    SetDisabled(Locale.TryGet("training_ground_is_filling"));
                }
                else if (!_dataCenter.PlayerModel.IsResourcesEnough(_cost)) // not enough resources
                {
                    // An unaffordable price is only tinted, so the tile stays usable and Train
                    // still passes the cost to ResourceSpendTool together with ShopEntered.
                    _price.color = new Color(0.62f, 0.10f, 0.05f);
                }
            }
            else if ((flags & RestrictionFlags.HeadquartersLevel) == RestrictionFlags.HeadquartersLevel) // only headquarter level restriction
            {
                // Passes headquarterLevel + 1 as the format argument; for example, a stored level
                // of 4 shows 5.
                SetDisabled(Locale.TryGet("need_to_upgrade_headquarters", def.restriction.headquarterLevel + 1));
            }
        }

        public void InitClanWar(ISharedLogic logic, GuiManager guiManager, DataCenter dataCenter, int squadId, int attackIndex, string unitDefId)
        {
            // Stays null if the player has no clan war squads, no entry for attackIndex, or no
            // squad with squadId.
            ClanWarSquad clanWarSquad = null;

            DispatchingDictionary<int, ClanWarSquad, ClanWarSquad> squads;
            if ((logic.Data.self.clanWarSquads != null)
                && logic.Data.self.clanWarSquads.TryGetValue(attackIndex, out squads))
            {
                squads.TryGetValue(squadId, out clanWarSquad);
            }

            UnitDef def = logic.Defs.units[unitDefId];
            // In clan war mode the shared query supplies both the recruit count and the cost,
            // instead of the training ground.
            ReturnType_calculateClanWarUnitRecruit calcRecruit = logic.Queries.CalculateClanWarUnitRecruit(attackIndex, squadId, unitDefId);

            InitCommon(guiManager, dataCenter, unitDefId, def, PlayerResources.Create(calcRecruit.cost), calcRecruit.count);

            RestrictionFlags flags;
            if (_dataCenter.RestrictionManager.IsRestrictionSatisfied(def.restriction, out flags))
            {
                // A squad whose unit count is 0 counts as just started, and in that case a zero
                // recruit count does not disable the tile.
                bool justStarted = clanWarSquad != null && clanWarSquad.units != null && clanWarSquad.units.count == 0; // just started training after training finished
                if (calcRecruit.count <= 0 && !justStarted) // not enough room to train
                {
                    // The message is "already full" only when the squad's units match this def id;
                    // a null squad or null units gives "not enough room".
                    SetDisabled(clanWarSquad != null && clanWarSquad.units != null && clanWarSquad.units.defId == unitDefId
                                ? Locale.TryGet("training_ground_already_full")
                                : Locale.TryGet("training_ground_not_enough_room"));
                }
                else if (!_dataCenter.PlayerModel.IsResourcesEnough(_cost)) // not enough resources
                {
                    _price.color = new Color(0.62f, 0.10f, 0.05f);
                }
            }
            else if ((flags & RestrictionFlags.HeadquartersLevel) == RestrictionFlags.HeadquartersLevel) // only headquarter level restriction
            {
                SetDisabled(Locale.TryGet("need_to_upgrade_headquarters", def.restriction.headquarterLevel + 1));
            }
        }

        private void InitCommon(GuiManager guiManager, DataCenter dataCenter, string unitDefId, UnitDef unitDef, PlayerResources cost, int count)
        {
            _guiManager = guiManager;
            _dataCenter = dataCenter;
            _unitDefId = unitDefId;

            _mainButton.TutorialName = "UnitSelect-" + unitDefId;

            _cost = cost;
            int price = _cost.GetResource("gold");
            // A negative gold cost is displayed as 0.
            _price.text = (price >= 0 ? price : 0).ToString();

            _unitSpace.text = count.ToString();

            IResource<Sprite> iconResource = ResourceStorage.Instance.Get<Sprite>(unitDef.icon);
            // SetTexture assigns the sprite and enables the image when the asset callback runs.
            iconResource.GetAsset(SetTexture);
        }

        private void SetDisabled(string message)
        {
            _restrictionMsg = message;

            _restriction.gameObject.SetActive(true);
            _restriction.text = _restrictionMsg;
            _priceAndTimeBlock.SetActive(false);
            _unitSpaceBlock.SetActive(false);
            // A disabled tile also swaps its icon to the desaturation material, and the price,
            // time and space blocks are hidden.
            _unitIcon.material = _desaturationMaterial;
        }

        private void SetTexture(Sprite sprite)
        {
            _unitIcon.sprite = sprite;
            _unitIcon.enabled = true;
        }

        public void Train()
        {
            // Any restriction message blocks training; the restriction label plays "Exclaim"
            // instead if it has an Animator.
            if (_restrictionMsg != null)
            {
                Animator restrictionAnimator = _restriction.GetComponent<Animator>();
                if (restrictionAnimator != null)
                {
                    restrictionAnimator.Play("Exclaim");
                }
                else
                {
                    Debug.LogWarning("Animator should be defined to play animation");
                }
                return;
            }

            // ShopEntered is passed as its current delegate value, so handlers subscribed after
            // this call are not invoked through this path, and the value is null when there are
            // none.
            ResourceSpendTool.Process(_cost, _guiManager, _dataCenter.PlayerModel.GetResourcesCost, _dataCenter.PlayerModel.Resources, StartTraining, ShopEntered);
        }

        /// <summary>
        /// The builders flag is ignored, and only the enough flag is forwarded.
        /// </summary>
        private void StartTraining(bool enough, bool builders)
        {
            if (TrainingStarted != null)
            {
                TrainingStarted(_unitDefId, enough);
            }
        }

        public void Info()
        {
            if (InfoClicked != null)
            {
                InfoClicked(_unitDefId);
            }
        }

        private void OnDestroy()
        {
            // Destroying the tile drops all subscribers, so the component no longer references
            // them.
            TrainingStarted = null;
            InfoClicked = null;
            ShopEntered = null;
        }
    }
}
