/*
 * Read-write battle skill figures that pair an amount with a level for each skill: artillery,
 * napalm, freeze, medkit, smoke, enrage and paratroopers.
 */
namespace Evtedor.Mellano.Events
{
    public interface IBattleSkillData
    {       
        int ArtilleryAmt { get; set; }
        int ArtilleryLevel { get; set; }

        int NapalmAmt { get; set; }
        int NapalmLevel { get; set; }

        int FreezeAmt { get; set; }
        int FreezeLevel { get; set; }

        int MedkitAmt { get; set; }
        int MedkitLevel { get; set; }

        /// <summary>
        /// Flare alone has two amounts, FlareAmtOne and FlareAmtAll, and both share one level.
        /// </summary>
        int FlareAmtOne { get; set; }
        int FlareAmtAll { get; set; }
        int FlareLevel { get; set; }


        int SmokeAmt { get; set; }
        int SmokeLevel { get; set; }

        int EnrageAmt { get; set; }
        int EnrageLevel { get; set; }

        int ParatroopersAmt { get; set; }
        int ParatrooperLevel { get; set; }

    }
}
