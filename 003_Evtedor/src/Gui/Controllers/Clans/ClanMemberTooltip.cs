using System.Collections.Generic;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    /// <summary>
    /// Tooltip of a clan member row: the member's name, an optional second line (hidden when
    /// null) and one button per entry.
    /// </summary>
    public class ClanMemberTooltip : HelpTooltipButton
    {
        [SerializeField]
        private Text _subtitle;

        public void Init(string name, string subtitle, List<ButtonCallbackEntry> datas)
        {
            Init(name, datas);
            _subtitle.gameObject.SetActive(subtitle != null);
            if (subtitle != null)
            {
                _subtitle.text = subtitle;
            }
        }
    }
}
