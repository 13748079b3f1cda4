/*
 * Shows a squad preview: a hero icon, an optional unit icon with a count or an "empty" label, and
 * a hero cooldown marker, and it forwards a UI click as the Clicked event. Init first decides
 * whether any units are chosen, then calls the virtual SetUnitsCount, which subclasses can
 * replace. Sprites are looked up by id in ResourceStorage, and a missing resource leaves that
 * image as it was.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Utils.GuiEffect;
using Evtedor.SharedLogic;
using evtedor.battle;
using Elravan.Locale;

namespace Evtedor.Gui.Controllers.Elements
{
    public class PreviewSquadElement : MonoBehaviour
    {
        [SerializeField]
        Image _heroIcon;
        [SerializeField]
        Image _unitIcon;
        [SerializeField]
        protected Text _coundField;
        [SerializeField]
        protected Text _emptyUnitsText;
        [SerializeField]
        GameObject _heroCooldownObject;
		
        /// <summary>
        /// Set at the start of Init and read by SetEmptyField and SetCountField, so both give the
        /// right result only after Init has assigned it.
        /// </summary>
        bool _noChoosenUnits;

        public event Action Clicked;

        public void Init(string heroIconId, string unitIconId, int count, bool heroOnCooldown)
        {
            // A null or empty unit icon id means no units are chosen. When GameState.IsCarrier is
            // true, a count of zero also counts as none.
            _noChoosenUnits = unitIconId == null || unitIconId == string.Empty;
            if (GameStateManager.GameState.IsCarrier)
            {
                _noChoosenUnits |= count == 0;
            }
            // Runs before any sprite is loaded; it depends only on _noChoosenUnits having been set
            // above.
            SetUnitsCount(count);

            IResource<Sprite> resource;
            // With no chosen units the unit image is not touched, so it keeps whatever sprite it
            // had before.
            if(!_noChoosenUnits)
            {
                resource = ResourceStorage.Instance.Get<Sprite>(unitIconId);
                if(resource != null)
                {
                    OnSpriteLoaded(resource.Asset, _unitIcon);
                }
            }
            resource = ResourceStorage.Instance.Get<Sprite>(heroIconId);
            if (resource != null)
            {
                OnSpriteLoaded(resource.Asset, _heroIcon);
            }
            if (_heroCooldownObject != null)
            {
                _heroCooldownObject.SetActive(heroOnCooldown);
            }
            // Desaturation is only ever applied here and nothing in this class reverses it.
            if (heroOnCooldown) 
            {
                GuiEffect.Desaturate (_heroIcon.gameObject, true);
            }
        }

        void OnSpriteLoaded(Sprite sprite, Image image)
        {
			if (sprite != null)
			{
                image.sprite = sprite;
			}
            // The scale is reset to one even when the sprite is null.
            image.transform.localScale = Vector3.one;
        }
		
        protected virtual void SetUnitsCount(int count)
        {
            SetEmptyField();
            SetCountField(count);
        }

        protected void SetEmptyField()
        {
            _emptyUnitsText.gameObject.SetActive(_noChoosenUnits);
        }

        protected void SetCountField(int count)
        {
            _coundField.gameObject.SetActive(!_noChoosenUnits);
            // A count of 5 gives "×5". The text is set even while the field is hidden.
            _coundField.text = "×" + count.ToString();
        }

        public void OnClicked()
        {
		if(Clicked != null)
			{
                Clicked();
			}
        }

        protected virtual void OnDestroy() 
        {           
        }
    }
}
