/*
 * Shows one research entry's title, level, description and detail rows, plus a 3D preview that a
 * PreviewRenderer loads over _imageRect. The preview becomes visible only once the dialog is open,
 * while the spinner stays up until loading ends. The renderer is a separate object: it is hidden
 * while another controller is on top and destroyed on Close or OnDestroy. Back runs the opener's
 * callback before closing.
 */
using System;
using System.Collections.Generic;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class ResearchItemInfoDialog : GuiController
    {
        [SerializeField]
        private Vector3 _previewItemRotation;
        [SerializeField]
        private StretchedTitle _title;
        [SerializeField]
        private Text _levelLabel;
        [SerializeField]
        private Text _description;
        [SerializeField]
        private VerticalLayoutGroup _detailsContainer;
        [SerializeField]
        private GameObject _detailsItemPrefab;
        [SerializeField]
        private GameObject _previewRendererPrefab;
        [SerializeField]
        private RectTransform _imageRect;
        [SerializeField]
        private GameObject _spinner;
        [SerializeField]
        private SpritesMap _spritesMap;

        private PreviewRenderer _previewRenderer;
        /// <summary>
        /// Set by the opener to reopen it; cleared in OnDestroy.
        /// </summary>
        private Action _prevDialogCallback;

        public void Init(InfoDialogEntry entry, Action backCallback, bool showBonus)
        {
            // Removed again in OnDestroy.
            _guiManager.TopChanged += OnTopChanged;

            _prevDialogCallback = backCallback;

            int levelNumber = entry.Level;

            _title.SetText(Locale.TryGet(entry.Name), true);
            // The entry level is zero-based, so Level 0 shows as level 1.
            _levelLabel.text = Locale.TryGet("formated_level", levelNumber + 1).ToUpperInvariant();
            _description.text = Locale.TryGet(entry.Desc);

            InitializeDetails(entry.GetDetails(false, showBonus));

            InitializePreview(entry);
        }

        /// <summary>
        /// When the rows' summed height is below the container height, the spacing is set to that
        /// negative difference; for example, rows totalling 200 in a 260 container give a spacing
        /// of -60.
        /// </summary>
        private void InitializeDetails(List<ItemDetailsEntry> entries)
        {
            float sumHeight = 0.0f;
            foreach (var entry in entries)
            {
                var itemObj = Instantiate(_detailsItemPrefab) as GameObject;
                itemObj.transform.SetParent(_detailsContainer.transform, false);
                sumHeight += (itemObj.transform as RectTransform).sizeDelta.y;

                var item = itemObj.GetComponent<InfoDetailsElement>();
                item.Init(entry, _spritesMap);
            }

            var diff = sumHeight - (_detailsContainer.transform as RectTransform).sizeDelta.y;
            if (diff < 0)
            {
                _detailsContainer.spacing = diff;
            }
        }

        private void InitializePreview(InfoDialogEntry entry)
        {
            var rendererObj = Instantiate(_previewRendererPrefab) as GameObject;
            if (rendererObj == null)
            {
                return;
            }

            var corners = new Vector3[4];
            _imageRect.GetWorldCorners(corners);

            _spinner.SetActive(true);

            _previewRenderer = rendererObj.GetComponent<PreviewRenderer>();
            // Created hidden, so nothing appears before the dialog opens.
            _previewRenderer.Show(false);
            // The midpoint of the bottom-left and top-right world corners is the centre of the
            // image rect.
            _previewRenderer.SetPositionAndRotation(Vector3.Lerp(corners[0], corners[2], 0.5f), _previewItemRotation);
            if (entry.Rotatable)
            {
                _previewRenderer.SetInputArea(_imageRect, 0.004f);
            }
            // If loading ends before the dialog opens, OnOpened shows the preview instead.
            _previewRenderer.LoadAndRender(entry.PrefabId, () =>
            {
                if (_isDialogOpened)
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
            if (_previewRenderer != null)
            {
                _previewRenderer.Show(true);
                // The spinner is hidden once the model has loaded.
                _spinner.SetActive(!_previewRenderer.IsLoaded);
            }
        }

        public void OnBackClicked()
        {
            if (_prevDialogCallback != null)
            {
                _prevDialogCallback();
            }

            Close();
        }

        public void OnCloseClicked()
        {
            Close();
        }

        /// <summary>
        /// The renderer is instantiated without a parent, so it has to be destroyed explicitly
        /// along with the dialog.
        /// </summary>
        public override void Close()
        {
            DestroyPreviewRenderer();

            base.Close();
        }

        private void OnDestroy()
        {
            _guiManager.TopChanged -= OnTopChanged;
            _prevDialogCallback = null;

            DestroyPreviewRenderer();
        }

        private void OnTopChanged(GuiControllerBase controller)
        {
            if (_previewRenderer != null && GameStateManager.GameState != null)
            {
                // The preview stays active only while this dialog is the top controller; nothing
                // changes when no game state exists.
                _previewRenderer.gameObject.SetActive(controller == this);
            }
        }

        private void DestroyPreviewRenderer()
        {
            if (_previewRenderer != null && _previewRenderer.gameObject != null)
            {
                Destroy(_previewRenderer.gameObject);
                _previewRenderer = null;
            }
        }
    }
}
