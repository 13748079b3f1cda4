/*
 * Builds the increase entry for a hero skill, with a tooltip that names the defender health bonus
 * and the clan bonus. The colour comes from a fixed hex value passed to the base class.
 */
using Elravan.Locale;
using Evtedor.Utils;

namespace Evtedor.Gui.Data
{
    public class HeroSkillIncreaseData : InfoDetailsIncreaseData
    {
        #region Fields

        private readonly string _defenceBonus;

        private readonly string _clanBonus;

        #endregion

        #region Constructors

        public HeroSkillIncreaseData(string value, float defenceBonus, float clanBonus)
            : base(value, 0x0066CF)
        {
            // A bonus that is zero or negative is stored as null, which drops it from Hint.
            this._defenceBonus = defenceBonus > 0.0f ? Formatter.SmartRound(defenceBonus) : null;
            this._clanBonus = clanBonus > 0.0f ? Formatter.SmartRound(clanBonus) : null;
        }

        #endregion

        #region Implementation of IInfoIncrease

        /// <summary>
        /// For example, defenceBonus 5 and clanBonus 0 give only the defender line; when both
        /// bonuses are positive, a blank line separates the two lines; with neither bonus, Hint
        /// returns null.
        /// </summary>
        public override string Hint
        {
            get
            {
                string hint = string.Empty;
                if (!string.IsNullOrEmpty(_defenceBonus))
                    hint += Locale.TryGet("defender_health_bonus_tooltip") + ": +" + _defenceBonus;
                if (!string.IsNullOrEmpty(_defenceBonus) && !string.IsNullOrEmpty(_clanBonus)) hint += "\n\n";
                if (!string.IsNullOrEmpty(_clanBonus)) hint += Locale.TryGet("clan_bonus_tooltip", _clanBonus);
                return !string.IsNullOrEmpty(hint) ? hint : null;
            }
        }

        #endregion
    }
}
