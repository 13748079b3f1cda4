/*
 * Builds the tooltip for a stat increase from a clan share and per-hero shares, all kept as
 * formatted strings. The float constructor formats the shares and drops the ones that are not
 * positive; the string constructor keeps its shares as given. Hint assembles the lines each time
 * it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor.Utils;

namespace Evtedor.Gui.Data
{
    /// <summary>
    /// Increase hint that lists where an increase comes from: the clan's (perk) share and each
    /// hero's share, keyed by hero id. Zero or negative shares are left out of the hint.
    /// </summary>
    public class SkillIncreaseData : InfoDetailsIncreaseData
    {
        #region Fields

        private readonly string _clanBonus;

        private readonly List<KeyValuePair<string, string>> _heroBonuses;

        #endregion

        #region Constructors

        public SkillIncreaseData(string value, float clanBonus, IEnumerable<KeyValuePair<string, float>> heroBonuses, Func<float, string> format = null)
            : base(value, 0x0066CF)
        {
            if (format == null)
                format = Formatter.SmartRound;
            this._clanBonus = clanBonus > 0.0f ? format(clanBonus) : null;
            // A null list becomes an empty one, so Hint can loop without a null check.
            this._heroBonuses = heroBonuses == null
                ? new List<KeyValuePair<string, string>>()
                : heroBonuses.Where(b => b.Value > 0.0f).Select(b => new KeyValuePair<string, string>(b.Key, format(b.Value))).ToList();
        }

        public SkillIncreaseData(string value, string clanBonus, IEnumerable<KeyValuePair<string, string>> heroBonuses)
            : base(value, 0x0066CF)
        {
            this._clanBonus = clanBonus;
            // Nothing is filtered here, so every pair given still yields a hint line.
            this._heroBonuses = heroBonuses == null ? new List<KeyValuePair<string, string>>() : heroBonuses.ToList();
        }

        #endregion

        #region Implementation of IInfoIncrease

        public override string Hint
        {
            get
            {
                var lines = new List<string>();
                if (!string.IsNullOrEmpty(_clanBonus))
                    lines.Add(Locale.TryGet("clan_bonus_tooltip", _clanBonus));
                foreach (var bonus in _heroBonuses)
                    lines.Add(Locale.TryGet(bonus.Key) + ": +" + bonus.Value);
                // A clan line and one hero line come out as two paragraphs split by a blank line;
                // with no lines the hint is null, not empty.
                return lines.Count > 0 ? string.Join("\n\n", lines.ToArray()) : null;
            }
        }

        #endregion
    }
}
