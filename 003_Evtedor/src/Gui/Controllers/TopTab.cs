/*
 * Lists the tabs of a top-level tab strip as enum values, with None meaning no tab is selected.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Gui;
using Evtedor.Views.Common;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using Elravan.Locale;
using Scripts.Evtedor.Social;
using Elravan.SharedLogic;
using Elravan.Utils;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// Marked Serializable so a chosen tab can be stored in serialized fields.
    /// </summary>
    [Serializable]
    public enum TopTab
    {
        None,
        Tournament,
        Top,
        Friends
    }
}
