/*
 * Shows a details dialog for a map item, with a title, level, description, a list of detail rows
 * and a 3D preview drawn by a separately instantiated PreviewRenderer. The preview stays hidden
 * behind a spinner until the dialog has opened and the renderer has loaded. ShowPreview is called
 * both from OnOpened and from the load callback, so whichever happens last reveals the preview.
 * The dialog listens to the GUI manager's TopChanged event to hide detail tooltips and the preview
 * while another controller is on top. It destroys the renderer itself on close or destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using lanvetor.evtedor.defData;
using Locale = Elravan.Locale.Locale;
using Evtedor.Common;
using Evtedor.Gui.Data;
using Elravan.Gui;
using Elravan.Resources;
using Evtedor.Views;


namespace Evtedor.Gui.Controllers
{
    public class InfoDialog : GuiController
    {
        [SerializeField]
        private StretchedTitle _title = null;
        [SerializeField]
        private Text _levelLabel = null;
        [SerializeField]
        private Text _description = null;
        [SerializeField]
        private VerticalLayoutGroup _detailsContainer = null;
        [SerializeField]
        private GameObject _detailsItemPrefab = null;
        [SerializeField]
        private GameObject _previewRendererPrefab = null;
        [SerializeField]
        private Vector3 _previewItemRotation;

        [SerializeField]
        private RectTransform _imageRect;
        [SerializeField]
        private GameObject _spinner;

        [SerializeField]
        private SpritesMap _spriteMap;

        /// <summary>
        /// The renderer object is instantiated without a parent, so it is not destroyed along with
        /// the dialog and DestroyPreviewRenderer removes it explicitly.
        /// </summary>
        private PreviewRenderer _previewRenderer;


        public void Init(IMapItemModel model)
        {
            // Unsubscribed in OnDestroy.
            _guiManager.TopChanged += OnTopChanged;


            _title.SetText(Locale.TryGet(model.MapItemDef.name).ToUpperInvariant(), useUpperCase: true);
            // The level is shown one-based, so a model level of 0 displays as 1.
            _levelLabel.text = string.Format(Locale.TryGet("formated_level").ToUpperInvariant(), model.Level + 1);
            _description.text = Locale.TryGet(model.MapItemDef.desc);
            InitializeDetails(model.GetDetailsInfo(false));
            InitializePreview(model.GetPrefabId());
        }

        private void InitializeDetails(List<ItemDetailsEntry> entries)
        {
            // Holds the total height of the created rows, which is compared with the container's
            // height.
            float sumLen = 0;
            foreach(var itemEntry in entries)
            {
                GameObject instance = Instantiate(_detailsItemPrefab) as GameObject;
                instance.transform.SetParent(_detailsContainer.transform, false);

                sumLen += ((RectTransform)instance.transform).sizeDelta.y;

                var infoElement = instance.GetComponent<InfoDetailsElement>();
                infoElement.Init(itemEntry, _spriteMap);
            }

            // When the rows are shorter than the container, the spacing becomes the negative
            // difference. For example, rows totalling 300 in a 400-high container give a spacing
            // of -100. Taller content leaves the spacing unchanged.
            var dif = sumLen - ((RectTransform)_detailsContainer.transform).sizeDelta.y;
            if(dif < 0)
            {
                _detailsContainer.spacing = dif;
            }
        }

        private void InitializePreview(string prefabId)
        {
            GameObject instance = Instantiate(_previewRendererPrefab) as GameObject;
            if(instance == null)
            {
                return;
            }

            _spinner.SetActive(true);

            // Unity returns the corners as bottom-left, top-left, top-right and bottom-right.
            // Lerping corners 0 and 2 at 0.5 therefore gives the centre of the image rect, where
            // the preview is placed.
            var worldCorners = new Vector3[4];
            _imageRect.GetWorldCorners(worldCorners);

            _previewRenderer = instance.GetComponent<PreviewRenderer>();
            // The preview stays hidden until ShowPreview runs.
            _previewRenderer.Show(false);
            _previewRenderer.SetPositionAndRotation(Vector3.Lerp(worldCorners[0], worldCorners[2], 0.5f), _previewItemRotation); 
            _previewRenderer.LoadAndRender(prefabId, delegate()
                {
                    // If loading finishes before the dialog has opened, OnOpened shows the preview
                    // later instead.
                    if(_isDialogOpened)
                    {
                        ShowPreview();
                    }
                });
            
        }

        protected override void OnOpened()
        {
            ShowPreview();
        }

        private void ShowPreview()
        {
            if(_previewRenderer != null)
            {
                if(_previewRenderer.PreviewGameObject != null)
                {
                    // Only previews that carry a FlagRenderer get the player's flag image. Without
                    // a flag definition, the IconAOH sprite is used, the same sprite
                    // FlagsWindowElement uses for the no-flag entry.
                    var flag = _previewRenderer.PreviewGameObject.GetComponent<FlagRenderer>();
                    if(flag != null)
                    {
                        var flagDef = _dataCenter.MapModel.FlagDef;
                        if(flagDef == null)
                        {
                            Elravan.Resources.ResourceStorage.Instance.Get<Sprite>("IconAOH").GetAsset(
                                delegate(Sprite sprite)
                                {
                                // The sprite arrives through a callback, so the flag's object is
                                // checked again before it is used.
                                if(flag.gameObject != null)
                                {
                                    flag.SetFlagImg(sprite);
                                }
                                });
                        }
                        else
                        {
                            
                            Elravan.Resources.ResourceStorage.Instance.Get<Sprite>(flagDef.icon).GetAsset(
                                delegate(Sprite sprite)
                                {
                                if(flag.gameObject != null)
                                {
                                    flag.SetFlagImg(sprite);
                                }
                                });
                        }
                    }
                }

                _previewRenderer.Show(true);
                // The spinner stays on while the renderer reports that it has not finished
                // loading.
                _spinner.SetActive(!_previewRenderer.IsLoaded);
            }
        }


        public void OnCloseClicked()
        {
            // The preview object lives outside the dialog's hierarchy, so it is destroyed before
            // the dialog closes.
            DestroyPreviewRenderer();
            _guiManager.Close(this);
        }

        private void DestroyPreviewRenderer()
        {
            if(_previewRenderer != null &&
               _previewRenderer.gameObject != null)
            {
                Destroy(_previewRenderer.gameObject);
                _previewRenderer = null;
            }
        }

        private void OnTopChanged(GuiControllerBase controller)
        {
            // Tooltips of the detail rows are hidden whenever another controller becomes the top
            // one.
            if(controller != this)
            {
                var infoElements = _detailsContainer.GetComponentsInChildren<InfoDetailsElement>();
                if(infoElements != null)
                {
                    foreach(var infoElement in infoElements)
                    {
                        infoElement.HideTooltip();
                    }
                }
            }


            // The preview is active only while this dialog is on top, and nothing changes while
            // GameStateManager.GameState is null.
            if((_previewRenderer != null) && (GameStateManager.GameState != null))
            {
                _previewRenderer.gameObject.SetActive(controller == this);
            }
        }

        private void OnDestroy()
        {
            // Removing the handler stops a destroyed dialog from receiving TopChanged.
            _guiManager.TopChanged -= OnTopChanged;
            DestroyPreviewRenderer();
        }
    }
}
