/*
 * Turns a cost made of several resources into one integer total. getResourcesCost walks every
 * field of a cost object. The amount under "real" is added as is, "time" goes through
 * exchangeTime, and any other resource id goes through exchangeResource. exchangeResource
 * interpolates along a tier table from defs. exchangeTime charges nothing up to
 * getFreeSpeedUpDuration and otherwise applies a power curve whose factor and exponent come from
 * defs under commonVariables. The defs storage set by the constructor is the only state. The __hx_
 * overrides expose the field and the methods by name hash for dynamic access.
 */
using System;

namespace evtedor.modules {
	public class ResourceExchangeModule : haxe.lang.HxObject {
		public ResourceExchangeModule(haxe.lang.EmptyObject empty) {
		}
		
		
		public ResourceExchangeModule(elravan.core.DefStorage defs) {
			evtedor.modules.ResourceExchangeModule.__hx_ctor_evtedor_modules_ResourceExchangeModule(this, defs);
		}
		
		
		public static void __hx_ctor_evtedor_modules_ResourceExchangeModule(evtedor.modules.ResourceExchangeModule __hx_this, elravan.core.DefStorage defs) {
			__hx_this.defs = defs;
		}
		
		
		/// <summary>
		/// if time after action execution is less than this threshold, speed up is free
		/// </summary>
		public virtual int getFreeSpeedUpDuration() {
			// exchangeTime returns 0 for any remaining time up to and including this value; being
			// virtual, a subclass can change the threshold.
			return 60000;
		}
		
		
		/// <summary>
		/// Each value is converted with toInt before use. An empty cost object gives 0, and unknown
		/// keys never fail here but are passed on to exchangeResource, which throws when defs has
		/// no table for them.
		/// </summary>
		public virtual int getResourcesCost(object cost) {
			int result = 0;
			int _g = 0;
			haxe.root.Array<object> _g1 = haxe.root.Reflect.fields(cost);
			while (( _g < _g1.length )) {
				string resId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
				 ++_g;
				int amount = ((int) (haxe.lang.Runtime.toInt(haxe.root.Reflect.@field(cost, resId))) );
				switch (resId) {
					case "real":
					{
						result += amount;
						break;
					}
					
					
					case "time":
					{
						// Passing the amount as both remainTime and duration makes their ratio 1,
						// so only the duration term of the curve matters.
						result += this.exchangeTime(amount, amount);
						break;
					}
					
					
					default:
					{
						result += this.exchangeResource(resId, amount);
						break;
					}
					
				}
				
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Tiers are read from defs at resourceExchangeTable.&lt;resource&gt;.tiers, each with
		/// "tier" and "value" fields, assumed sorted by tier; a missing table throws. For example,
		/// with tiers (0,0),(100,10),(1000,50) and amount 500, the loop stops at tier 1000, keeps
		/// 100/10 as previous, and returns 10 + ceil(400*40/900) = 10 + 18 = 28.
		/// </summary>
		public virtual int exchangeResource(string resource, int amount) {
			haxe.root.Array<object> ratioTable = ((haxe.root.Array<object>) (this.defs._get(new haxe.root.Array<object>(new object[]{"resourceExchangeTable", resource, "tiers"}))) );
			if (( ratioTable == null )) {
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ResourceExchangeModule.hx:39: characters 14-68)");
			}
			
			double previousTier = ((double) (0) );
			double previousAmount = ((double) (0) );
			double tier = ((double) (0) );
			double tierAmount = ((double) (0) );
			int i = 0;
			while (( i < ratioTable.length )) {
				object ratio = ratioTable.__get(i);
				 ++i;
				tier = ((int) (global::haxe.lang.Runtime.getField_f(ratio, "tier", 1291633954, true)) );
				tierAmount = ((int) (global::haxe.lang.Runtime.getField_f(ratio, "value", 834174833, true)) );
				// Stopping here leaves tier/tierAmount at the first tier above the amount and
				// previousTier/previousAmount at the last tier at or below it.
				if (( amount < tier )) {
					break;
				}
				
				previousAmount = tierAmount;
				previousTier = tier;
			}
			
			// When the loop runs past the end, both pairs hold the last tier, so the last segment
			// (second-to-last to last) is reused to extrapolate: with the table above and amount
			// 2000, 10 + ceil(1900*40/900) = 10 + 85 = 95.
			if (( tierAmount == previousAmount )) {
				if (( ratioTable.length > 1 )) {
					object prevPrevTier = ratioTable.__get(( ratioTable.length - 2 ));
					previousTier = ((int) (global::haxe.lang.Runtime.getField_f(prevPrevTier, "tier", 1291633954, true)) );
					previousAmount = ((int) (global::haxe.lang.Runtime.getField_f(prevPrevTier, "value", 834174833, true)) );
				}
				else {
					previousTier = ((double) (0) );
					previousAmount = ((double) (0) );
				}
				
			}
			
			// Only the interpolated part is rounded up; the previous tier's value is added whole.
			return ((int) (( previousAmount + ((int) (global::System.Math.Ceiling(( ( ( ((double) (amount) ) - previousTier ) * ( tierAmount - previousAmount ) ) / ( tier - previousTier ) ))) )) ));
		}
		
		
		/// <summary>
		/// Otherwise cost = (remainTime/duration) * exchangeTimeFactor *
		/// (duration/3600000)^exchangeTimePow. With factor 10, pow 1, remainTime 1800000 and
		/// duration 3600000 this gives 0.5*10*1 = 5.
		/// </summary>
		public virtual int exchangeTime(int remainTime, int duration) {
			if (( remainTime <= this.getFreeSpeedUpDuration() )) {
				return 0;
			}
			else {
				double scaledCost = ( ( ((double) (remainTime) ) / ((double) (duration) ) ) * ( haxe.lang.Runtime.toDouble(this.defs._get(new haxe.root.Array<object>(new object[]{"commonVariables", "exchangeTimeFactor"}))) * global::System.Math.Pow(( ((double) (duration) ) / ((double) (3600000) )), haxe.lang.Runtime.toDouble(this.defs._get(new haxe.root.Array<object>(new object[]{"commonVariables", "exchangeTimePow"})))) ) );
				// Any speed-up that is not free costs at least 1; above that the value is rounded
				// down.
				return ((int) (global::System.Math.Floor(global::System.Math.Max(((double) (1) ), scaledCost))) );
			}
			
		}
		
		
		public elravan.core.DefStorage defs;
		
		/// <summary>
		/// Only defs is handled here by its hash; other names go to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1114002190:
				{
					this.defs = ((elravan.core.DefStorage) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Method names return a Closure bound to this instance, so they can be called later
		/// through the dynamic path; defs returns its current value.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 576350452:
				{
					return new haxe.lang.Closure(this, "getFreeSpeedUpDuration", 576350452);
				}
				
				
				case 1776927324:
				{
					return new haxe.lang.Closure(this, "getResourcesCost", 1776927324);
				}
				
				
				case 1114002190:
				{
					return this.defs;
				}
				
				
				case 1473164817:
				{
					return new haxe.lang.Closure(this, "exchangeResource", 1473164817);
				}
				
				
				case 952272:
				{
					return new haxe.lang.Closure(this, "exchangeTime", 952272);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic arguments are converted with Runtime.toString/toInt before the typed methods are
		/// called.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, haxe.root.Array dynargs) {
			switch (hash) {
				case 576350452:
				{
					return this.getFreeSpeedUpDuration();
				}
				
				
				case 1473164817:
				{
					return this.exchangeResource(global::haxe.lang.Runtime.toString(dynargs.__get(0)), haxe.lang.Runtime.toInt(dynargs.__get(1)));
				}
				
				
				case 952272:
				{
					return this.exchangeTime(haxe.lang.Runtime.toInt(dynargs.__get(0)), haxe.lang.Runtime.toInt(dynargs.__get(1)));
				}
				
				
				case 1776927324:
				{
					return this.getResourcesCost(dynargs.__get(0));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// defs is this class's only data field and is added before the base class adds its own.
		/// </summary>
		public override void __hx_getFields(haxe.root.Array baseArr) {
			baseArr.push("defs");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
	}
}
