using System;
using System.Linq;
using Elravan.Locale;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Fx.Chest
{
    /// <summary>
    /// The opening chest: it idles for a while, then shows what it held (a new hero, hero parts, a
    /// medal, or several rewards) through the modal's text, hero name and share buttons. After the
    /// reveal a tap closes the modal; a tap before it reveals at once.
    /// </summary>
    public class ChestController : MonoBehaviour, IUiEffectController
    {
        private ISharedLogic _logic;
        private float _revealTime = -1f;
        private Action _reveal;
        private Action<string> _setText;
        private Action<string> _setHeroName;
        private Action<bool> _showShareButtons;
        private Action _setClickClose;

        public void Init(ISharedLogic logic, DataCenter dataCenter, float idleTime, Action<string> setText,
            Action<string> setHeroName, Action<bool> showShareButtons, Action setClickClose)
        {
            _logic = logic;
            _revealTime = Time.time + idleTime;
            _setText = setText;
            _setHeroName = setHeroName;
            _showShareButtons = showShareButtons;
            _setClickClose = setClickClose;
        }

        public void ShowMultipleRewards(OpenChestResult[] results)
        {
            ShowWhenOpen(() => _setText(Locale.TryGet("chest_rewards", results.Length)));
        }

        public void ShowHeroBoostConsumable(string consumableId)
        {
            ShowWhenOpen(() => _setText(Locale.TryGet(consumableId)));
        }

        public void ShowNewHero(string heroId)
        {
            ShowWhenOpen(() =>
            {
                _setText(Locale.TryGet("chest_new_hero"));
                _setHeroName(Locale.TryGet(_logic.Defs.heroes[heroId].name));
                _showShareButtons(true);
            });
        }

        /// <summary>A hero's parts; a hero they made whole (or fused) can be shared.</summary>
        public void ShowHeroParts(string heroId, int amount, bool heroAdded)
        {
            ShowWhenOpen(() =>
            {
                _setText(Locale.TryGet("chest_hero_parts", amount));
                _setHeroName(Locale.TryGet(_logic.Defs.heroes[heroId].name));
                _showShareButtons(heroAdded);
            });
        }

        public bool SkipAnimation()
        {
            if (_reveal == null)
            {
                return false;
            }
            Reveal();
            return true;
        }

        private void ShowWhenOpen(Action reveal)
        {
            _reveal = reveal;
            if (Time.time >= _revealTime)
            {
                Reveal();
            }
        }

        private void Update()
        {
            if (_reveal != null && _revealTime >= 0f && Time.time >= _revealTime)
            {
                Reveal();
            }
        }

        private void Reveal()
        {
            Action reveal = _reveal;
            _reveal = null;
            reveal();
            _setClickClose();
        }
    }
}
