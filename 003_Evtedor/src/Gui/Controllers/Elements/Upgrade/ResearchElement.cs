/*
 * Shows one research entry (icon, level, and either a gold price or a blocking message) and lets a
 * ResearchItemHandler drive it. Init subscribes to the handler's events and then resets the view,
 * and the handler decides which of those events to raise. Taps are passed on as InfoDialogEntry
 * events, and destroying the element disposes the handler.
 */
using System;
using Elravan.Resources;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace Evtedor.Gui.Controllers.Elements.Upgrade
{
	public class ResearchElement : MonoBehaviour
	{
		[SerializeField] private Image _iconBack;
		[SerializeField] private Image _icon;
		[SerializeField] private Text _price;
        [SerializeField] private GameObject _priceObject;
        [SerializeField] private Text _level;
        [SerializeField] private Text _description;
        [SerializeField] private GameObject _upgradeIcon;
        [SerializeField] private Material _desaturationMaterial;
        
        [SerializeField] private Color _enoughColor;
        [SerializeField] private Color _notEnoughColor;

        [SerializeField] private SpritesMap _backSpriteMap;
	    
	    /// <summary>
	    /// Set once in Init and owned from then on: OnDestroy disposes it and clears the reference.
	    /// </summary>
	    private ResearchItemHandler _handler;

        /// <summary>
        /// Becomes false after the handler reports a block, and OnUpgradeClicked checks it before
        /// raising UpgradeClicked.
        /// </summary>
        private bool _enabled;

        
		public event Action<InfoDialogEntry> InfoClicked = delegate { };
		public event Action<InfoDialogEntry> UpgradeClicked = delegate { };

		public void Init(ResearchItemHandler handler)
		{
            _handler = handler;
			_handler.LoadIcon += LoadIcon;
            // The handler already adds one to its zero-based level, so level index 0 arrives here
            // and is shown as 1.
            _handler.LevelSet += (level) =>
			{
				_level.text = level.ToString();
			};
		    _handler.PriceSet += OnPriceSet;
		    _handler.Disable += Disable;
		    _handler.Initialize += Initialize;
		    // The subscriptions must come first because Initialize calls _handler.Init, which
		    // raises these events at once; subscribing afterwards would miss the first level,
		    // price and icon.
		    Initialize();
		}
	    
		/// <summary>
		/// Restores the enabled look before asking the handler to re-evaluate, because the handler
		/// may call Disable straight away to override it. This also runs on every Initialize event
		/// from the handler, for example after a level change.
		/// </summary>
		private void Initialize()
        {
            _enabled = true;
            _priceObject.SetActive(true);
            _description.gameObject.SetActive(false);
            _upgradeIcon.gameObject.SetActive(true);
            _icon.material = null;
            _handler.Init();
        }

        private void Disable(string message)
        {
            _enabled = false;
            _priceObject.SetActive(false);
            _description.gameObject.SetActive(true);
            _description.text = message;
            _upgradeIcon.gameObject.SetActive(false);
            _icon.material = _desaturationMaterial;
            _iconBack.material = _desaturationMaterial;
        }

        private void OnPriceSet(PlayerResources resources, bool isEnough)
        {
            // Only the gold amount of the cost is shown, truncated to long; other resources in the
            // cost are not displayed.
            _price.text = Formatter.SplitNumber((long)resources.GetResource("gold"));
            _price.color = isEnough ? _enoughColor : _notEnoughColor;
        }

        private void LoadIcon(string icon, string back)
		{
			_iconBack.sprite = _backSpriteMap.GetSprite(back);
			_icon.sprite = ResourceStorage.Instance.Get<Sprite>(icon).Asset;
			_icon.SetNativeSize();
		}

	    public void OnInfoClicked()
	    {
	        InfoClicked(_handler.Entry);
	    }

	    public void OnUpgradeClicked()
		{
            // A blocked element never raises UpgradeClicked. Instead it plays Exclaim on the
            // description text that holds the block message, or logs a warning if no Animator is
            // attached.
            if (_enabled)
            {
                UpgradeClicked(_handler.Entry);
            }
            else
            {
                var animator = _description.GetComponent<Animator>();
                if (animator != null)
                {
                    animator.Play("Exclaim");
                }
                else
                {
                    Debug.LogWarning("Animator should be defined to play animation");
                }
            }
		}

		void OnDestroy()
		{
		    if (_handler != null)
		    {
		        // The subclasses' Dispose removes the research-model subscription, so model
		        // changes stop reaching this destroyed element.
		        _handler.Dispose();
                _handler = null;
		    }
		}
	}
}
