/*
 * Shows the current advice in a label and keeps it in step with game state. Init subscribes
 * UpdateAdvice to executed commands and map changes, and OnDestroy removes the same two handlers.
 * UpdateAdvice reads the stored current advice and then keeps it, replaces it through
 * ChooseNewAdvice, or hides it. The choice depends on whether the current map is the primary owned
 * one and whether the advice's condition still holds. SetAdviceData renders the label and passes
 * the same data and resolved description to the tooltip. ChooseNewAdvice writes any new pick back
 * through Commands, so the stored advice and the display match.
 */
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class AdviceMediator : MonoBehaviour
    {
        [SerializeField]
        private Text _adviceText;
        
        [SerializeField]
        private AdviceTooltip _adviceTooltip;

        [SerializeField]
        private RectTransform _tooltipAnchor;

        [SerializeField]
        private Material _highlightMaterial;

        [SerializeField]
        private Image _highlightImg;

        /// <summary>
        /// Null until Init runs; Init and OnDestroy both use it as the sign that setup has
        /// happened.
        /// </summary>
        private ISharedLogic _logic;
        /// <summary>
        /// The advice now on screen, which may be null; ReplaceClick compares the next pick against
        /// it.
        /// </summary>
        private AdviceData _adviceData;

        public void Init(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager)
        {
            // A repeated Init returns here, so the handlers are subscribed once and the tooltip is
            // set up once.
            if(_logic!=null)
            {
                return;
            }
            _logic = logic;
            _logic.CommandExecuted += UpdateAdvice;
            _logic.Data.mapChanged += OnMapChanged;
            _adviceTooltip.Init(dataCenter, guiManager, logic, _tooltipAnchor);
            // Renders at once, so the label is correct before any command or map change fires.
            UpdateAdvice();
        }

        /// <summary>
        /// The map argument is ignored; any map change leads to a full re-evaluation.
        /// </summary>
        private void OnMapChanged(MapData a)
        {
            UpdateAdvice();
        }

        public void Higlight(bool on)
        {
            if(on)
            {
                _highlightImg.material = _highlightMaterial;
            }
            else
            {
                // A null material makes the Image fall back to its default material, which removes
                // the highlight.
                _highlightImg.material = null;
            }

        }

        private void OnDestroy()
        {
            // If Init never ran, _logic is null and there is nothing to unsubscribe.
            if(_logic!=null)
            {
                _logic.CommandExecuted -= UpdateAdvice;
                _logic.Data.mapChanged -= OnMapChanged;
            }
        }

        private void UpdateAdvice()
        {
            AdviceData adviceData = _logic.Data.self.currentAdvice;

            bool currentMapLocked = _logic.Queries.IsPrimaryOwnedMap();

            // No stored advice on the primary map means a new pick. No stored advice elsewhere
            // stays null, which shows the default text. Stored advice on the primary map is
            // replaced only when its condition fails.
            if(adviceData == null)
            {
                if (currentMapLocked)
                {
                    adviceData = ChooseNewAdvice(null);
                }
            }
            else
            {
                if(currentMapLocked)
                {
                    if (!_logic.Queries.CheckAdviceCondition(adviceData.id, adviceData.data))
                    {
                        adviceData = ChooseNewAdvice(adviceData);
                    }
                }
                else
                {
                    // Off the primary map, the advice is hidden if it needs the primary map or its
                    // condition fails. It is only hidden here and not cleared through Commands, so
                    // it can show again on a later update on the primary map.
                    if(_logic.Queries.AdviceConditionRequiresPrimaryMap(adviceData.id) || !_logic.Queries.CheckAdviceCondition(adviceData.id, adviceData.data))
                    {
                        adviceData = null;
                    }
                }
            }
            SetAdviceData(adviceData);
        }

        /// <summary>
        /// If the query returns advice with the same id and data as currentAdvice, no command is
        /// sent and currentAdvice comes back unchanged. Otherwise the new choice is recorded, or
        /// cleared when the query returns null, and then returned.
        /// </summary>
        private AdviceData ChooseNewAdvice(AdviceData currentAdvice)
        {
            var adviceData = _logic.Queries.ChooseAdvice();
            if (AdviceDataDiffer(currentAdvice, adviceData))
            {
                if (adviceData == null)
                {
                    _logic.Commands.ClearCurrentAdviceId();
                    return null;
                }
                else
                {
                    _logic.Commands.SetCurrentAdviceId(adviceData.id, adviceData.data);
                    return adviceData;
                }
            }
            return currentAdvice;
        }

        private void SetAdviceData(AdviceData adviceData)
        {
            _adviceData = adviceData;
            string fullText;
            string dataDesc = null;
            if (_adviceData == null)
            {
                fullText = Locale.TryGet("advice_default");
            }
            else
            {
                AdviceDef def = _logic.Defs.advices[_adviceData.id];
                // The advice's data string is read by condition kind. For repairKeyItem it is a
                // global map cell id, and for buildMapItem a map item def id. For upgradeMapItem
                // it has the form "defId:itemId", and only the part before the colon is used here;
                // for example "tower:7" gives "tower".
                if(def.condition.repairKeyItem!=null)
                {
                    string cellId = _adviceData.data;
                    // The cell def must be a GlobalMapCellKeyDef, or this cast throws an
                    // InvalidCastException.
                    dataDesc = Locale.TryGet(((GlobalMapCellKeyDef)_logic.Defs.globalMap.cells[cellId]).name);
                }
                else if(def.condition.buildMapItem != null)
                {
                    string defId = _adviceData.data;
                    dataDesc = Locale.TryGet(_logic.Defs.mapItems[defId].name);
                }
                else if(def.condition.upgradeMapItem != null)
                {
                    string[] tokens = _adviceData.data.Split(new char[] { ':' });
                    string defId = tokens[0];
                    dataDesc = Locale.TryGet(_logic.Defs.mapItems[defId].name);
                }
                // For any other condition kind, dataDesc stays null and is passed to Locale.TryGet
                // as it is.
                fullText = Locale.TryGet(def.desc, dataDesc);
            }

            _adviceText.text = fullText;

            // The tooltip gets the same dataDesc, so both texts name the same target.
            _adviceTooltip.SetAdviceData(adviceData, dataDesc);
        }

        /// <summary>
        /// The reference check covers the case where both are null. If only one is null they
        /// differ. Otherwise id and data are compared by value; for example two separate objects
        /// with equal id and data do not differ.
        /// </summary>
        private bool AdviceDataDiffer(AdviceData a, AdviceData b)
        {
            if(a == b)
            {
                return false;
            }
            if(a==null || b==null)
            {
                return true;
            }
            if (a.id!=b.id || a.data!=b.data)
            {
                return true;
            }
            return false;
        }

        public void ToggleHandler(bool on)
        {
            if(on)
            {
                _adviceTooltip.Show();
                // Opening the tooltip also removes the highlight; closing it leaves the highlight
                // as it is.
                Higlight(false);
            }
            else
            {
                _adviceTooltip.Hide();
            }
        }

        public void ReplaceClick()
        {
            // Compares against the advice now displayed, which is null when it was hidden off the
            // primary map. In that case any non-null pick is recorded through Commands.
            AdviceData adviceData = ChooseNewAdvice(_adviceData);
            SetAdviceData(adviceData);
        }
    }
}
