/*
 * Read-write session figures: memory usage, sector and occupied object counts, and, for NPC and
 * PvP bases, counts, float levels, and int minimum and maximum levels.
 */
namespace Evtedor.Mellano.Events
{
	public interface IBaseSessionDataProvider
	{
		int MemoryUsage { get; set; }
		int SectorAmt { get; set; }
		int ObjectOccupiedAmt { get; set; }
		int NpcBaseAmt {get; set;}
		int PvpBaseAmt { get; set;}
		float NpcBaseLevel {get; set;}
		float PvpBaseLevel {get; set;}
		int NpcMinLevel {get; set;}
		int PvpMinLevel {get; set;}
		int NpcMaxLevel {get; set;}
		int PvpMaxLevel {get; set;}
	}
}
