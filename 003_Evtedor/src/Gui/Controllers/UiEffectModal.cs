/*
 * Controls a reward modal. Init stores the click, close and share callbacks and hides the text,
 * the hero name, the share buttons and the drum. InitDrum can then fill a horizontal strip of
 * reward tiles with the real prize at a fixed slot. OnRenderObject starts a coroutine after layout
 * that scrolls the strip to centre the prize, fades the strip out and hides it through HideDrum.
 * Dispose notifies Disposed subscribers once and then clears them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Social;
using Elravan.Common;
using Evtedor.SharedLogic;
using Evtedor.Models;
using elravan.clientapi;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers
{
    public class UiEffectModal : GuiController
    {
        /// <summary>
        /// The strip always holds 15 tiles and the real prize sits at index 12, so two filler tiles
        /// follow it.
        /// </summary>
        private const int _targetElementsCount = 15;
        private const int _targetElementIndex = 12;
        /// <summary>
        /// Duration in seconds of the scroll phase; the fade that follows lasts
        /// _drumAnimationFadeTime more, and both use unscaled time, so timeScale does not slow
        /// them.
        /// </summary>
        public const float DrumAnimationTime = 3.0f;
        private const float _drumAnimationFadeTime = 0.3f;

        [SerializeField]
        private Text _text;
        [SerializeField]
        private Text _heroName;
        [SerializeField]
        private GameObject _shareButtons;
        [SerializeField]
        private Elements.FacebookButton _shareButton;

        [SerializeField]
        private GameObject _drum;
        [SerializeField]
        private GameObject _drumItemPrefab;
        [SerializeField]
        private GameObject _drumItemsContainer;
        [SerializeField]
        private ScrollRect _drumItemsScroll;
        [SerializeField]
        private CanvasGroup _drumCanvasGroup;

        public event Action Disposed;

        private Action _onClick;
        private Action _onClose;
        private Action _onShare;
        /// <summary>
        /// InitDrum sets this flag and OnRenderObject consumes it once; _drumAnimation holds the
        /// running coroutine so that HideDrum can stop it.
        /// </summary>
        private bool _animateDrum = false;
        private IEnumerator _drumAnimation;

        public void Init(Action onClick, Action onClose, Action onShare)
        {
            _onClick = onClick;
            _onClose = onClose;
            _onShare = onShare;

            // The share button's click handler routes to TryShare, which runs the share callback.
            _shareButton.InitShare(_logic, new Social.SocialButtonClickHandlers.FacebookShareHandler(() => TryShare(), null));
            SetText(null);
            SetHeroName(null);
            ShowShareButtons(false);

            // In force-disabled share mode the text label stays hidden for good, because SetText
            // also returns early in that mode.
            if (Elements.FacebookButton.ForceDisable == true)
            {
                _text.gameObject.SetActive(false);
            }

            _drum.SetActive(false);
        }

        public void InitDrum(string chestDefId, OpenChestResult[] result)
        {
            _drum.SetActive(true);
            // With no catalogue rewards, the drum stays active but empty and no animation is
            // scheduled; this early return also keeps the fill loop below from running forever.
            ChestReward[] rewards = _logic.Queries.GetAllChestRewards(chestDefId);
            if (rewards.Length == 0)
            {
                return;
            }

            System.Random rnd = new System.Random();
            // Shuffles the rewards by sorting them on random keys, so the filler order differs on
            // each opening.
            rewards = rewards.OrderBy(x => rnd.Next()).ToArray();

            List<ChestReward> gridRewards = new List<ChestReward>();
            // Appends whole copies of the shuffled list until there are at least 15 entries; for
            // example, 4 rewards yield 16 entries after four passes.
            while (gridRewards.Count < _targetElementsCount)
            {
                gridRewards.AddRange(rewards);
            }

            if (gridRewards.Count > _targetElementsCount)
            {
                // Removes the surplus starting at index 14, which leaves exactly 15 entries. For
                // example, 16 entries lose only index 14, and the original last entry becomes tile
                // 14.
                gridRewards.RemoveRange(_targetElementIndex + 2, gridRewards.Count - _targetElementsCount);
            }

            int i = 0;
            foreach (ChestReward reward in gridRewards)
            {
                BoostHeroDialogSacrificeElement element = _drumItemPrefab.InstantiateInParent<BoostHeroDialogSacrificeElement>(_drumItemsContainer.transform, false);
                // Filler tiles show a catalogue reward, checked as hero, then consumable, then
                // hero part. A reward with none of these gets a tile that is instantiated but
                // never initialised.
                if (i != _targetElementIndex)
                {
                    if (reward.hero != null)
                    {
                        element.InitDrumElement("hero", reward.hero.heroId, _logic, _dataCenter);
                    }
                    else if (reward.heroBoostConsumable != null)
                    {
                        element.InitDrumElement("consumable", reward.heroBoostConsumable, _logic, _dataCenter);
                    }
                    else if (reward.heroPart != null)
                    {
                        element.InitDrumElement("heroPart", reward.heroPart.heroId, _logic, _dataCenter);
                    }
                }
                else
                {
                    // The target tile shows the first actual result instead of a catalogue reward,
                    // so the strip stops on what was really won; result must therefore have at
                    // least one entry.
                    if (result[0].hero != null)
                    {
                        element.InitDrumElement("hero", result[0].hero, _logic, _dataCenter);
                    }
                    else if (result[0].heroBoostConsumable != null)
                    {
                        element.InitDrumElement("consumable", result[0].heroBoostConsumable, _logic, _dataCenter);
                    }
                    else if (result[0].heroPart != null)
                    {
                        element.InitDrumElement("heroPart", result[0].heroPart.heroId, _logic, _dataCenter);
                    }
                }
                ++i;
            }

            _animateDrum = true;
        }

        private void OnRenderObject()
        {
            // delayed until rendering stage, to ensure that container is correctly rendered
            if (_animateDrum == true)
            {
                RectTransform container = _drumItemsContainer.RectTransform();
                RectTransform viewportTransform = _drumItemsScroll.RectTransform();

                // Guards against reading a child that does not exist.
                if (_targetElementIndex >= _drumItemsContainer.transform.childCount)
                {
                    Debug.LogError("no such index: " + _targetElementIndex); // shouldn't be thrown, just to be safe
                    return;
                }
                // Centres the child at the target index, which holds the real prize.
                RectTransform targetTransform = _drumItemsContainer.transform.GetChild(_targetElementIndex) as RectTransform;
                // Adds half the tile width to the tile's anchored x, and the next line shifts the
                // container so that point meets the viewport's middle. For example, tile x 1200,
                // width 100 and viewport width 400 give targetX = -(1250 - 200) = -1050.
                float halfItemWidth = targetTransform.anchoredPosition.x + targetTransform.sizeDelta.x / 2;
                float targetX = -(halfItemWidth - viewportTransform.rect.width / 2);

                // The target keeps the container's current y, so the strip scrolls only
                // horizontally.
                _drumAnimation = AnimateDrum(container.anchoredPosition, new Vector2(targetX, container.anchoredPosition.y), DrumAnimationTime, _drumAnimationFadeTime);
                StartCoroutine(_drumAnimation);

                _animateDrum = false;
            }
        }

        private IEnumerator AnimateDrum(Vector2 from, Vector2 to, float time, float fadeTime)
        {
            RectTransform scrollContainer = _drumItemsContainer.transform as RectTransform;

            float timePass = 0;
            float progress = 0;
            // Position eases by sin(progress·π/2), moving fast at first and slowing into the
            // target. Delta time is added after each yield, so the first frame uses progress 0.
            while (progress <= 1)
            {
                progress = timePass / time;
                scrollContainer.anchoredPosition = Vector2.Lerp(from, to, Mathf.Sin(progress * Mathf.PI / 2));
                yield return null;
                timePass += Time.unscaledDeltaTime;
            }

            timePass = 0;
            progress = 0;
            // The fade phase drives the canvas group's alpha from 1 to 0 over fadeTime, and
            // HideDrum then deactivates the drum.
            while (progress <= 1)
            {
                progress = timePass / fadeTime;
                _drumCanvasGroup.alpha = Mathf.Lerp(1f, 0f, progress);
                yield return null;
                timePass += Time.unscaledDeltaTime;
            }

            HideDrum();
        }

        public void HideDrum()
        {
            // Acts only once an animation has been started. A call made before OnRenderObject has
            // scheduled the animation, or a repeated call, leaves the drum unchanged.
            if (_drumAnimation != null)
            {
                StopCoroutine(_drumAnimation);
                _drumAnimation = null;


                _drum.SetActive(false);
            }
        }

        public void SetText(string text)
        {
            // In force-disabled share mode the text is never shown or changed.
            if (Elements.FacebookButton.ForceDisable == true)
            {
                return;
            }
            SetLabel(_text, text);
        }

        public void ShowShareButtons(bool show)
        {
            _shareButtons.SetActive(show);
        }

        public void SetHeroName(string name)
        {
            SetLabel(_heroName, name);
        }

        private void SetLabel(Text label, string text)
        {
            // Null or empty text hides the label and leaves its previous text in place.
            if (string.IsNullOrEmpty(text) == true)
            {
                label.gameObject.SetActive(false);
            }
            else
            {
                label.gameObject.SetActive(true);
                label.text = text;
            }
        }

        private void TryShare()
        {
            if (_onShare != null)
            {
                _onShare();
            }

            // After the share callback runs, the share button is disabled through its
            // ButtonDisabler, but only if it has that component.
            ButtonDisabler disabler = _shareButton.GetComponent<ButtonDisabler>();
            if (disabler != null)
            {
                disabler.Disable();
            }
        }

        public void OnClick()
        {
            if (_onClick != null)
            {
                _onClick();
            }
        }

        /// <summary>
        /// Overrides Close without calling the base implementation, and only invokes the close
        /// callback from Init, if there is one.
        /// </summary>
        public override void Close()
        {
            if (_onClose != null)
            {
                _onClose();
            }
        }

        public override void Dispose()
        {
            // Subscribers are notified once, and the event is cleared before base disposal so that
            // a later Dispose does not notify them again.
            _shareButton.Dispose();
            if (Disposed != null)
            {
                Disposed();
            }
            Disposed = null;
            base.Dispose();
        }
    }
}
