/*
 * Base type for a displayed increase value, with its colour and an optional hint. A string
 * converts implicitly to an upgrade entry.
 */
using Evtedor.Utils;
using UnityEngine;

namespace Evtedor.Gui.Data
{
    public abstract class InfoDetailsIncreaseData
    {
        #region Fields

        public readonly string Value;

        public readonly Color Color;

        #endregion

        #region Constructors

        protected InfoDetailsIncreaseData(string value, int color)
        {
            this.Value = value;
            // The colour is given as a hex integer and converted once here.
            this.Color = Converter.HexToColor(color);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null means no tooltip; subclasses override this to supply one.
        /// </summary>
        public virtual string Hint { get { return null; } }

        #endregion
        #region Conversion operators

        public static implicit operator InfoDetailsIncreaseData(string s)
        {
            // A null or empty string gives null rather than an entry with empty text.
            if (string.IsNullOrEmpty(s)) return null;
            return new UpgradeIncreaseData(s);
        }

        #endregion
    }
}
