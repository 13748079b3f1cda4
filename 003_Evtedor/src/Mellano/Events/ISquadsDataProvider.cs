/*
 * Squad data for a battle: whether the target is an NPC, base level and defense value, attempt
 * number, four hero slots, object type, defending user id and mana amount.
 */
namespace  Evtedor.Mellano.Events
{
	public interface ISquadsDataProvider
	{
		bool IsNpc { get;	set; }
		int BaseLevel { get; set; }
		int BaseDefenseValue { get; set; }
        int AttemptNum { get; set; }

		/// <summary>
		/// Each of the slots Hero1 to Hero4 repeats the same six members: the hero string, level,
		/// army, army upgrade, amount and fusion. Adding a slot means adding all six, named the
		/// same way.
		/// </summary>
		string Hero1 { get; set; }
		int Hero1Level { get; set; }
        string Hero1Army { get; set; }
		int Hero1ArmyUpgrade { get; set; }
        int Hero1Amt { get; set; }
        int Hero1Fusion { get; set; }

        string Hero2 { get; set; }
		int Hero2Level { get; set; }
        string Hero2Army { get; set; }
        int Hero2ArmyUpgrade { get; set; }
        int Hero2Amt { get; set; }
        int Hero2Fusion { get; set; }

        string Hero3 { get; set; }
		int Hero3Level { get; set; }
        string Hero3Army { get; set; }
        int Hero3ArmyUpgrade { get; set; }
        int Hero3Amt { get; set; }
        int Hero3Fusion { get; set; }

        string Hero4 { get; set; }
		int Hero4Level { get; set; }
        string Hero4Army { get; set; }
        int Hero4ArmyUpgrade { get; set; }
        int Hero4Amt { get; set; }
        int Hero4Fusion { get; set; }

		string ObjectType { get; set; }
		string DefenceUserId { get; set; }
        
        int ManaAmt { get; set; }
	}
}
