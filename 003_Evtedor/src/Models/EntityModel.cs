using evtedor.battle;
using evtedor.battle.skills;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using System;
using Evtedor.Gui;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Social;
using Evtedor.Gui.Controllers;
using UnityEngine;
using Assets.Scripts;
using UnityEngine.EventSystems;

namespace Evtedor.Models
{
    /// <summary>
    /// What a hero is currently assigned to.
    /// </summary>
    public enum HeroActionType
    {
        Free,
        Base,
        Squad,
        Mine,
        Select,
        Carrier
    }

    /// <summary>
    /// Flags enum. Values are combined with bitwise OR and tested with bitwise AND.
    /// </summary>
    [Flags]
    public enum RestrictionFlags
    {
        None = 0,
        HeadquartersLevel = 1 << 0,
        PlayerLevel = 1 << 1,
        /// <summary>
        /// Uses its own bit, separate from the other flags.
        /// </summary>
        AcademyLevel = 1 << 4,
        OpenCell = 4,
        // The research dialog's names for the same checks; a predecessor check is not made here.
        LEVEL_LIMIT = HeadquartersLevel | PlayerLevel,
        RESEARCH_LIMIT = AcademyLevel,
        PREDECESSOR_LIMIT = 1 << 3
    }
}
