/*
 * Declares the callbacks a battle event receiver implements. Objects and units, each named by an
 * integer id, are created, targeted, fire, shoot, miss, take hits, enter or leave status effects,
 * and are destroyed. Alongside these come unit movement, speed changes, battle end, actions, and
 * named effects that are started and stopped by id.
 */
using evtedor.battle;

namespace evtedor.battle {
public interface IEventHandler {
	void ObjectCreate(string def, int objId, int level, string state, global::evtedor.battle.Vec2f pos);
	
	void ObjectDestroy(int objId);
	
	void ObjectTarget(int objId, int unitId);
	
	void ObjectFireStart(int objId);
	
	void ObjectFireEnd(int objId);
	
	/// <summary>
	/// ShotOn aims at a unit id, while ShotAt aims at a position; both carry an int hitDelay.
	/// </summary>
	void ObjectShotOn(int objId, int unitId, int hitDelay);
	
	void ObjectShotAt(int objId, global::evtedor.battle.Vec2f pos, int hitDelay);
	
	void ObjectMiss(int objId, global::evtedor.battle.Vec2f pos);
	
	void ObjectHit(int objId, double health);
	
	void ObjectFreeze(int objId, bool enter);
	
	void ObjectBurn(int objId, bool enter);
	
	void UnitCreate(string def, int unitId, global::evtedor.battle.Vec2f pos, int squadId);
	
	void UnitDestroy(int unitId);
	
	void UnitRetreat(int unitId);
	
	/// <summary>
	/// Each endpoint is paired with its own int time, startAt and endAt.
	/// </summary>
	void UnitMove(int unitId, global::evtedor.battle.Vec2f start, int startAt, global::evtedor.battle.Vec2f end, int endAt);
	
	void UnitStop(int unitId, global::evtedor.battle.Vec2f pos);
	
	void UnitTarget(int unitId, int objId, bool building);
	
	void UnitAttack(int unitId, int objId, bool building);
	
	void UnitFireStart(int unitId);
	
	void UnitFireEnd(int unitId);
	
	void UnitShotOn(int unitId, int objId, bool building, int hitDelay);
	
	void UnitShotAt(int unitId, global::evtedor.battle.Vec2f pos, int hitDelay);
	
	void UnitMiss(int unitId, global::evtedor.battle.Vec2f pos);
	
	void UnitHit(int unitId, double health);
	
	void UnitFreeze(int unitId, bool enter);
	
	void UnitBurn(int unitId, bool enter);
	
	void UnitHeal(int unitId, bool enter);
	
	void UnitShock(int unitId, bool enter);
	
	void UnitSmoke(int unitId, bool enter);
	
	void UnitEnrage(int unitId, bool enter);
	
	void UnitAcid(int unitId, bool enter);
	
	void UnitSpeedup(int unitId, double coef);
	
	void BattleEnd();
	
	void DoAction(string name, global::evtedor.battle.Vec2f pos, int arg, int cdEnd);
	
	/// <summary>
	/// args defaults to null, so callers may omit it; StopFX later takes the same int id.
	/// </summary>
	void StartFX(string name, int id, global::evtedor.battle.Vec2f pos, global::haxe.root.Array args = null);
	
	void StopFX(int id);
}
}
