namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;

	public class MultiplierSkillDef {
		public MultiplierSkillDef(object value) {
			unchecked {
				this._fusionCritMultiplierBonus = global::haxe.lang.Runtime.getField_f(value, "fusionCritMultiplierBonus", ((int) (636314240)), true);
				double[] tmp;
				// multiplier must hold a haxe.root.Array. The loop fills from the last index to 0,
				// so [1.0, 1.5, 2.0] keeps that order in the result, and an empty list gives an
				// empty array.
				haxe.root.Array tmp1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "multiplier", ((int) (18409345)), true)) );
				int tmp2 = tmp1.length;
				double[] tmp3 = new double[tmp2];
				while (tmp2-- > 0) {
					tmp3[tmp2] = global::haxe.lang.Runtime.toDouble(tmp1.__get(tmp2));
				}
				
				tmp = tmp3;
				this._multiplier = tmp;
			}
		}
		
		protected double _fusionCritMultiplierBonus;
		
		/// <summary>
		/// Returned by reference from the property, so changes made by a caller persist in this
		/// object.
		/// </summary>
		protected double[] _multiplier;
		
		public double[] multiplier {
			get {
				return this._get_multiplier();
			}
		}
		
		public double fusionCritMultiplierBonus {
			get {
				return this._get_fusionCritMultiplierBonus();
			}
		}
		
		protected double _get_fusionCritMultiplierBonus() {
			unchecked {
				return this._fusionCritMultiplierBonus;
			}
		}
		
		
		protected double[] _get_multiplier() {
			unchecked {
				return ((double[]) (this._multiplier) );
			}
		}
		
	}
}
