/*
 * Canvas button kinds; IPopupInitializer.Init takes a dictionary keyed by them that maps each one
 * to a UnityAction. Values follow declaration order, from Info at 0 to SpeedUpByTime3 at 24.
 */
using Elravan.Common;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Evtedor.Fx;
using Evtedor.Gui.Controllers;

namespace Evtedor.Views.Behaviours
{
    public enum CanvasButtonType
    {
        Info,
        Upgrade,
        CollectGold,
        BuyUnits,
        Abort,
        SpeedUp,
        Accept,
        Cancel,
        StartBattle,
        PreviewBase,
        GoHome,
        ChangeEnemy,
        CollectWood,
        CollectIron,
        CollectOil,
        Clear,
        Research,
        Repair,
        BoostHero,
        ChangeHero,
        ChangeFlag,
        Clan,
        SpeedUpByTime1,
        SpeedUpByTime2,
        SpeedUpByTime3,
    }
}
