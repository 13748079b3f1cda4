/*
 * Shows one selectable flag entry in the flags window: its localized name, its icon, and either a
 * cost, a free marker or a selected marker. Init stores the definition and its collaborators,
 * builds a price from the definition's cost list, starts the icon load and calls UpdateView; the
 * owning FlagsWindow refreshes the entries after a change. Tapping runs OnSelect, which opens a
 * yes/no confirmation whose Yes callback is TryChange. TryChange checks affordability with
 * ResourceSpendTool and then changes the flag, offers the premium market, or opens a spend dialog.
 * Each successful path ends in OnChange, which issues the SetFlag command and refreshes the
 * window.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Common.Resources;

using Evtedor.SharedLogic;
using Evtedor.Gui;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Utils;

using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers
{
    public class FlagsWindowElement : MonoBehaviour
    {
        [SerializeField]
        private Text _title = null;
        [SerializeField]
        private Image _icon = null;
        [SerializeField]
        private Image _costImage = null;
        [SerializeField]
        private Text _costValue = null;

        [SerializeField]
        private GameObject _costBlock = null;
        [SerializeField]
        private GameObject _selectedBlock = null;
        [SerializeField]
        private GameObject _freeBlock = null;

        [SerializeField]
        private Image _back = null;
        [SerializeField]
        private Sprite _unselectedBack = null;
        [SerializeField]
        private Sprite _selectedBack = null;

        [SerializeField]
        private SpritesMap _spritesMap = null;

        private ISharedLogic _sharedLogic;
        private DataCenter _dataCenter;
        private GuiManager _guiManager;


        private string _defId;
        /// <summary>
        /// A null definition stands for having no flag; Init then uses a localized fallback title
        /// and the IconAOH sprite.
        /// </summary>
        private lanvetor.evtedor.defData.FlagDef _def;

        private FlagsWindow _flagsWindow;

        /// <summary>
        /// Kept so that OnDestroy can dispose the loaded icon resource.
        /// </summary>
        IResource<Sprite> _iconResource;

        /// <summary>
        /// Stays null when the definition is missing or its cost list is empty, and both UpdateView
        /// and TryChange treat null as a free flag.
        /// </summary>
        PlayerResources _price;

        public void Init(string defId, lanvetor.evtedor.defData.FlagDef def, FlagsWindow flagsWindow, ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager)
        {
            _defId = defId;
            _def = def;

            _flagsWindow = flagsWindow;
            _sharedLogic = sharedLogic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;

            if (_def != null && _def.cost != null && _def.cost.Count > 0)
            {
                _price = PlayerResources.Create(_def.cost);
            }

            string title;
            string iconName;
            if(_def != null)
            {
                title = _def.name;
                iconName = _def.icon;
            }
            else
            {
                title = Locale.TryGet("flags_window_none_flag");
                iconName = "IconAOH";
            }
            _title.text = Locale.TryGet(title);

            // The sprite is delivered through a callback, so _icon.sprite may be set after Init
            // has returned.
            _iconResource = Elravan.Resources.ResourceStorage.Instance.Get<Sprite>(iconName);
            if(_iconResource != null)
            {
                _iconResource.GetAsset(delegate(Sprite sprite){ _icon.sprite = sprite; });
            }
            else
            {
                Debug.LogError("cant find flag image " + iconName);
            }

            UpdateView();
        }

        public void UpdateView()
        {
            if(_price != null)
            {
                _costBlock.SetActive(true);
                // Only the first resource pair of the price is shown. For example, a cost with a
                // single entry of 500 shows that entry's sprite and 500 formatted by
                // Formatter.SplitNumber.
                KeyValuePair<string,int> pair = _price.GetData().FirstOrDefault();
                _costImage.sprite = _spritesMap.GetSprite(pair.Key);
                _costValue.text = Formatter.SplitNumber(pair.Value);

                _freeBlock.SetActive(false);
            }
            else
            {
                _costBlock.SetActive(false);
                _freeBlock.SetActive(true);
            }

            // This block must stay after the price block, because the selected state overrides the
            // cost and free blocks set above. As a result, the flag currently in use shows neither
            // a price nor a free marker.
            if(_sharedLogic.Data.self.player.flagId == _defId)
            {
                _back.sprite = _selectedBack;
                _selectedBlock.SetActive(true);

                _costBlock.SetActive(false);
                _freeBlock.SetActive(false);
            }
            else
            {
                _back.sprite = _unselectedBack;
                _selectedBlock.SetActive(false);
            }
        }

        void OnDestroy()
        {
            if(_iconResource != null)
            {
                _iconResource.Dispose();
            }
        }




        public void OnSelect()
        {
            // Choosing the flag that is already selected does nothing.
            if(_sharedLogic.Data.self.player.flagId == _defId)
            {
                return;
            }

            var simpleDialog = _guiManager.Show<SimpleDialog>();

            // Set when the player's current flag has a cost, so that the confirmation appends an
            // extra localized warning line.
            var isNeedWarring = false;

            if(_sharedLogic.Data.self.player.flagId != null)
            {
                var flag = _sharedLogic.Defs.flags[_sharedLogic.Data.self.player.flagId];

                isNeedWarring = flag.cost != null && flag.cost.Count > 0;
            }


            int value = 0;

            // The key of the first price resource is appended to the text key, so a price keyed
            // "real" gives flags_window_confirmation_text_real. A free flag keeps the bare key and
            // passes a value of 0.
            var text = "flags_window_confirmation_text";

            if(_price != null)
            {
                KeyValuePair<string,int> pair = _price.GetData().FirstOrDefault();

                text = text + "_" + pair.Key;
                value = pair.Value;
            }


            var textWarring = string.Empty;

            if(isNeedWarring)
            {
                textWarring = "\n" + Locale.TryGet("flags_window_confirmation_text_warring");
            }

           


            simpleDialog.InitYesNoDialogWithArgs2("flags_window_confirmation_title", text, 
                textWarring, 
                "yes_button", "no_button",
                value);

            // The flag changes only if the player answers yes.
            simpleDialog.OnYesCallback += TryChange;
        }

        private void TryChange()
        {
            if(_price != null)
            {
                // Validate(false) decides whether the player's current resources cover the price.
                var spendTool  = new ResourceSpendTool(_price, _guiManager, _dataCenter.PlayerModel.Resources, _dataCenter.PlayerModel.GetResourcesCost);

                if(spendTool.Validate(false))
                {
                    OnChange();
                }
                else if(_price.GetData().ContainsKey("real"))
                {
                    // When the price includes the "real" resource and cannot be paid, the player
                    // is offered the premium market instead. Confirming closes the flags window
                    // and opens the market on "real".
                    var simpleDialog = _guiManager.Show<SimpleDialog>();
                    simpleDialog.InitOkDialog("not_enougth_real_dialog_label", "not_enougth_real_dialog_question", "enter_shop_button");
                    simpleDialog.OnOkCallback += delegate ()
                    {
                        _flagsWindow.Close();
                        _guiManager.TryGetOrCreate<ScreenMarket>().Init(MarketType.Premium, "real", true, false);
                    };
                }
                else
                {
                    // For other shortfalls the tool's spend dialog is shown, and confirming it
                    // changes the flag with spendReal set to true.
                    var spendDialog = spendTool.InitDialog();
                    spendDialog.OnOkCallback += delegate ()
                    {
                        OnChange(true);
                    };
                }
            }
            else
            {
                OnChange();
            }
        }




        /// <summary>
        /// spendReal is passed straight to the SetFlag command and is true only on the spend-dialog
        /// path.
        /// </summary>
        private void OnChange(bool spendReal = false)
        {
            _sharedLogic.Commands.SetFlag(_defId, spendReal);
            _flagsWindow.UpdateView();
        }
    }
}
