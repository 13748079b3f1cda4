/*
 * Exposes an amount and a level for each of eight energy-use items: artillery, napalm, freeze,
 * medkit, flare, smoke, enrage and paratroopers. All of these are readable and writable integers.
 */
using evtedor.lanvetor.commonTypes;

using Evtedor.SharedLogic;
using UnityEngine;


namespace Evtedor.Mellano.Events
{
    public interface IEnergyUseDataProvider
    {
        int ArtilleryAmt { get; set; }
        int ArtilleryLevel { get; set; }

        int NapalmAmt { get; set; }
        int NapalmLevel { get; set; }

        int FreezeAmt { get; set; }
        int FreezeLevel { get; set; }

        int MedkitAmt { get; set; }
        int MedkitLevel { get; set; }

        int FlareAmt { get; set; }
        int FlareLevel { get; set; }

        int SmokeAmt { get; set; }
        int SmokeLevel { get; set; }

        int EnrageAmt { get; set; }
        int EnrageLevel { get; set; }

        int ParatroopersAmt { get; set; }
        int ParatrooperLevel { get; set; }
    }
}
