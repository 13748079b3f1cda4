/*
 * Keeps a bounding-box hierarchy over an array of Unit objects, using their posX and posY. build
 * partitions a permutation of array indices into a flat node array. refine recomputes the boxes
 * after units move, leaving the partition unchanged. query, queryExt and raycast walk the tree,
 * visiting the child nearer the query point first, and hand every index in a reached leaf to a
 * caller-supplied callback. The tree stores only indices, so refine and the callbacks work against
 * the same objects array, in the same order, that build was given. build must run for the current
 * count before any other call reads the tree.
 */
using evtedor.battle;
using evtedor.battle;

namespace evtedor.battle {
	public class KDTree_evtedor_battle_entities_Unit : global::haxe.lang.HxObject {
		/// <summary>
		/// Largest number of objects a node may hold without being split. Leaves hold between 1 and
		/// this many objects.
		/// </summary>
		public int leafSize = default;
		/// <summary>
		/// A permutation of indices into the objects array. Each node owns the contiguous slice
		/// from begin up to end. _build reorders it in place, and build keeps that order for the
		/// next build when the count is unchanged.
		/// </summary>
		public int[] ids = default;
		/// <summary>
		/// Flat node array with the root at index 0, sized 2n-1 for n objects. Slots that no left
		/// or right link reaches can be null or hold nodes from an earlier build; only linked nodes
		/// are read.
		/// </summary>
		public global::evtedor.battle.BVHNode[] tree = default;
		public KDTree_evtedor_battle_entities_Unit(global::haxe.lang.EmptyObject empty) {
		}
		public KDTree_evtedor_battle_entities_Unit(object leafSize) {
			global::evtedor.battle.KDTree_evtedor_battle_entities_Unit.__hx_ctor_evtedor_battle_KDTree_evtedor_battle_entities_Unit(this, leafSize);
		}
		public static void __hx_ctor_evtedor_battle_KDTree_evtedor_battle_entities_Unit(global::evtedor.battle.KDTree_evtedor_battle_entities_Unit __hx_this, object leafSize) {
			// A null leafSize selects 8.
			int size = leafSize == null ? 8 : global::haxe.lang.Runtime.toInt(leafSize);
			__hx_this.leafSize = size;
			__hx_this.ids = new int[]{};
			__hx_this.tree = new global::evtedor.battle.BVHNode[]{};
		}
		/// <summary>
		/// Fills tree[node] for ids[begin..end): it computes the slice's bounding box and, when the
		/// slice holds more than leafSize objects, partitions it and recurses into both halves. It
		/// requires end &gt; begin, which build and the forced split below both provide.
		/// </summary>
		public virtual void _build(global::evtedor.battle.entities.Unit[] objects, int begin, int end, int node) {
			global::evtedor.battle.BVHNode objNode = this.tree[node] = new global::evtedor.battle.BVHNode();
			objNode.begin = begin;
			objNode.end = end;
			// The box is seeded from the first object so min and max start at real coordinates;
			// later objects only widen it.
			global::evtedor.battle.entities.Unit objMin = objects[this.ids[begin]];
			objNode.minX = objNode.maxX = objMin.posX;
			objNode.minY = objNode.maxY = objMin.posY;
			int i = begin + 1;
			while (i < end) {
				objMin = objects[this.ids[i++]];
				int objVal = objMin.posX;
				// The else-if is enough here: while min is at most max, a value above max cannot
				// also be below min.
				if (objVal > objNode.maxX) {
					objNode.maxX = objVal;
				} else {
					if (objVal < objNode.minX) {
						objNode.minX = objVal;
					}
				}

				int objVal2 = objMin.posY;
				if (objVal2 > objNode.maxY) {
					objNode.maxY = objVal2;
				} else {
					if (objVal2 < objNode.minY) {
						objNode.minY = objVal2;
					}
				}

			}

			if (end - begin > this.leafSize) {
				// Splits along the wider extent; an equal width and height picks y. For a box with
				// x from 0 to 40 and y from 0 to 10, the split is along x.
				bool xSplit = objNode.maxX - objNode.minX > objNode.maxY - objNode.minY;
				// Midpoint of the box on the chosen axis, kept as a double. For x from 3 to 10 the
				// split value is 6.5.
				double splitV = (xSplit ? objNode.maxX + objNode.minX : objNode.maxY + objNode.minY) / 2.0;
				int a = begin;
				int b = end - 1;
				// Two-pointer partition: a skips objects below splitV, b skips objects at or above
				// it, and the pair found is swapped. Afterwards ids[begin..a) are below splitV and
				// ids[a..end) are at or above it.
				while (true) {
					if (xSplit) {
						while (a <= b && objects[this.ids[a]].posX < splitV) {
							a++;
						}

						while (b >= a && objects[this.ids[b]].posX >= splitV) {
							b--;
						}

					} else {
						while (a <= b && objects[this.ids[a]].posY < splitV) {
							a++;
						}

						while (b >= a && objects[this.ids[b]].posY >= splitV) {
							b--;
						}

					}

					if (a > b) {
						break;
					}

					int tmp = this.ids[a];
					this.ids[a] = this.ids[b];
					this.ids[b] = tmp;
					a++;
					b--;
				}

				int num = a - begin;
				// Forces both sides to be non-empty. If all 10 units share one point, the box has
				// zero size, splitV equals that coordinate, and every object lands right, giving
				// num 0. Moving a to begin+1 gives the left child one object. Without this, the
				// same range would recurse forever.
				if (num == 0) {
					num++;
					a++;
				} else {
					if (num == end - begin) {
						num--;
						a--;
					}
				}

				// The left subtree of num objects needs at most 2*num-1 nodes, so the right child
				// is placed just past that reserve and the two subtrees cannot overlap. With 20
				// objects split 12 and 8, the left child is at 1 and the right at 24. The right
				// subtree's last possible slot is 38, which is 2*20-2.
				objNode.left = node + 1;
				objNode.right = node + 1 + (2 * num - 1);
				this._build(objects, begin, a, objNode.left);
				this._build(objects, a, end, objNode.right);
			}

		}
		/// <summary>
		/// Recomputes the boxes from current positions without changing which ids each node owns.
		/// Children are refined before their parent reads their boxes, so every parent ends up as
		/// the union of fresh child boxes. Splits made by the last build are kept even if units
		/// have moved across them.
		/// </summary>
		public virtual void _refine(global::evtedor.battle.entities.Unit[] objects, global::evtedor.battle.BVHNode objNode) {
			if (objNode.end - objNode.begin <= this.leafSize) {
				global::evtedor.battle.entities.Unit objMin = objects[this.ids[objNode.begin]];
				objNode.minX = objNode.maxX = objMin.posX;
				objNode.minY = objNode.maxY = objMin.posY;
				int i = objNode.begin + 1;
				int end = objNode.end;
				while (i < end) {
					objMin = objects[this.ids[i++]];
					int objVal = objMin.posX;
					if (objVal > objNode.maxX) {
						objNode.maxX = objVal;
					} else {
						if (objVal < objNode.minX) {
							objNode.minX = objVal;
						}
					}

					int objVal2 = objMin.posY;
					if (objVal2 > objNode.maxY) {
						objNode.maxY = objVal2;
					} else {
						if (objVal2 < objNode.minY) {
							objNode.minY = objVal2;
						}
					}

				}

			} else {
				global::evtedor.battle.BVHNode minNode = this.tree[objNode.left];
				global::evtedor.battle.BVHNode maxNode = this.tree[objNode.right];
				this._refine(objects, minNode);
				this._refine(objects, maxNode);
				// The parent's box starts from the left child's box and is then widened by the
				// right child's box.
				objNode.minX = minNode.minX;
				objNode.maxX = minNode.maxX;
				objNode.minY = minNode.minY;
				objNode.maxY = minNode.maxY;
				if (maxNode.maxX > objNode.maxX) {
					objNode.maxX = maxNode.maxX;
				}

				if (maxNode.minX < objNode.minX) {
					objNode.minX = maxNode.minX;
				}

				if (maxNode.maxY > objNode.maxY) {
					objNode.maxY = maxNode.maxY;
				}

				if (maxNode.minY < objNode.minY) {
					objNode.minY = maxNode.minY;
				}

			}

		}
		/// <summary>
		/// Leaves do not test individual objects against the range. Each index is passed to
		/// callback, which returns the new rangeSq; returning a smaller value narrows the remaining
		/// search. A negative return stops the whole walk and is passed back up as the result.
		/// Without that return, the callback's value is returned, or the rangeSq passed in when no
		/// callback ran.
		/// </summary>
		public virtual int _query(int posX, int posY, int rangeSq, global::evtedor.battle.BVHNode objNode, global::haxe.lang.Function callback) {
			if (objNode.end - objNode.begin <= this.leafSize) {
				int i = objNode.begin;
				int end = objNode.end;
				while (i < end) {
					rangeSq = ((int) (callback.__hx_invoke1_f(this.ids[i++], global::haxe.lang.Runtime.undefined) ));
					if (rangeSq < 0) {
						return rangeSq;
					}

				}

			} else {
				global::evtedor.battle.BVHNode child1 = this.tree[objNode.left];
				global::evtedor.battle.BVHNode child2 = this.tree[objNode.right];
				// Squared distance from the point to each child's box, 0 when the point is inside.
				// For point (0,0) and a box with x from 3 to 5 and y from -2 to 2, the distance is
				// 3*3 = 9.
				int sqDist1 = 0;
				int sqDist2 = 0;
				if (posX < child1.minX) {
					int objVal = child1.minX - posX;
					sqDist1 = objVal * objVal;
				} else {
					if (posX > child1.maxX) {
						int objVal2 = posX - child1.maxX;
						sqDist1 = objVal2 * objVal2;
					}
				}

				if (posY < child1.minY) {
					int objVal4 = child1.minY - posY;
					sqDist1 += objVal4 * objVal4;
				} else {
					if (posY > child1.maxY) {
						int objVal6 = posY - child1.maxY;
						sqDist1 += objVal6 * objVal6;
					}
				}

				if (posX < child2.minX) {
					int objVal8 = child2.minX - posX;
					sqDist2 = objVal8 * objVal8;
				} else {
					if (posX > child2.maxX) {
						int objVal10 = posX - child2.maxX;
						sqDist2 = objVal10 * objVal10;
					}
				}

				if (posY < child2.minY) {
					int objVal12 = child2.minY - posY;
					sqDist2 += objVal12 * objVal12;
				} else {
					if (posY > child2.maxY) {
						int objVal14 = posY - child2.maxY;
						sqDist2 += objVal14 * objVal14;
					}
				}

				// The nearer child is visited first, and equal distances go to child2 first. The
				// farther child is skipped when the nearer one is out of range, since it is at
				// least as far away. Otherwise it is rechecked against the rangeSq the first visit
				// returned. With rangeSq 50 and distances 9 and 52, only the first child is
				// entered.
				if (sqDist1 < sqDist2) {
					if (sqDist1 <= rangeSq) {
						rangeSq = this._query(posX, posY, rangeSq, child1, callback);
						if (sqDist2 <= rangeSq && rangeSq >= 0) {
							rangeSq = this._query(posX, posY, rangeSq, child2, callback);
						}
					}
				} else {
					if (sqDist2 <= rangeSq) {
						rangeSq = this._query(posX, posY, rangeSq, child2, callback);
						if (sqDist1 <= rangeSq && rangeSq >= 0) {
							rangeSq = this._query(posX, posY, rangeSq, child1, callback);
						}
					}
				}
			}
			return rangeSq;
		}
		/// <summary>
		/// Same walk as _query, except each child must also pass nodeTest, which receives the child
		/// node, before it is entered. A rejected nearer child still lets the farther child be
		/// checked. The root itself is never passed to nodeTest.
		/// </summary>
		public virtual int _queryExt(int posX, int posY, int rangeSq, global::evtedor.battle.BVHNode objNode, global::haxe.lang.Function callback, global::haxe.lang.Function nodeTest) {
			if (objNode.end - objNode.begin <= this.leafSize) {
				int i = objNode.begin;
				int end = objNode.end;
				while (i < end) {
					rangeSq = ((int) (callback.__hx_invoke1_f(this.ids[i++], global::haxe.lang.Runtime.undefined) ));
					if (rangeSq < 0) {
						return rangeSq;
					}

				}

			} else {
				global::evtedor.battle.BVHNode child1 = this.tree[objNode.left];
				global::evtedor.battle.BVHNode child2 = this.tree[objNode.right];
				int sqDist1 = 0;
				int sqDist2 = 0;
				if (posX < child1.minX) {
					int objVal = child1.minX - posX;
					sqDist1 = objVal * objVal;
				} else {
					if (posX > child1.maxX) {
						int objVal2 = posX - child1.maxX;
						sqDist1 = objVal2 * objVal2;
					}
				}

				if (posY < child1.minY) {
					int objVal4 = child1.minY - posY;
					sqDist1 += objVal4 * objVal4;
				} else {
					if (posY > child1.maxY) {
						int objVal6 = posY - child1.maxY;
						sqDist1 += objVal6 * objVal6;
					}
				}

				if (posX < child2.minX) {
					int objVal8 = child2.minX - posX;
					sqDist2 = objVal8 * objVal8;
				} else {
					if (posX > child2.maxX) {
						int objVal10 = posX - child2.maxX;
						sqDist2 = objVal10 * objVal10;
					}
				}

				if (posY < child2.minY) {
					int objVal12 = child2.minY - posY;
					sqDist2 += objVal12 * objVal12;
				} else {
					if (posY > child2.maxY) {
						int objVal14 = posY - child2.maxY;
						sqDist2 += objVal14 * objVal14;
					}
				}

				if (sqDist1 < sqDist2) {
					if (sqDist1 <= rangeSq) {
						if (global::haxe.lang.Runtime.toBool(nodeTest.__hx_invoke1_o(((double) (0) ), child1))) {
							rangeSq = this._queryExt(posX, posY, rangeSq, child1, callback, nodeTest);
						}

						if (sqDist2 <= rangeSq && rangeSq >= 0) {
							if (global::haxe.lang.Runtime.toBool(nodeTest.__hx_invoke1_o(((double) (0) ), child2))) {
								rangeSq = this._queryExt(posX, posY, rangeSq, child2, callback, nodeTest);
							}

						}

					}
				} else {
					if (sqDist2 <= rangeSq) {
						if (global::haxe.lang.Runtime.toBool(nodeTest.__hx_invoke1_o(((double) (0) ), child2))) {
							rangeSq = this._queryExt(posX, posY, rangeSq, child2, callback, nodeTest);
						}

						if (sqDist1 <= rangeSq && rangeSq >= 0) {
							if (global::haxe.lang.Runtime.toBool(nodeTest.__hx_invoke1_o(((double) (0) ), child1))) {
								rangeSq = this._queryExt(posX, posY, rangeSq, child1, callback, nodeTest);
							}

						}

					}
				}
			}
			return rangeSq;
		}
		/// <summary>
		/// Tests the segment from q1 to q2 against this node's box widened by ext on every side; on
		/// a miss the whole subtree is skipped. In a reached leaf, each index goes to callback, and
		/// the first truthy answer makes the whole cast return true.
		/// </summary>
		public virtual bool _raycast(int q1X, int q1Y, int q2X, int q2Y, int ext, global::evtedor.battle.BVHNode objNode, global::haxe.lang.Function callback) {
			int minX = objNode.minX - ext;
			int minY = objNode.minY - ext;
			int maxX = objNode.maxX + ext;
			int maxY = objNode.maxY + ext;
			int dx = q2X - q1X;
			int dy = q2Y - q1Y;
			int lx = maxX - minX;
			int ly = maxY - minY;
			// xh and yh are twice the offset from the box centre to the segment midpoint, and lx
			// and ly are full box sizes. This lets the separating-axis test below stay in doubled
			// units. For a box from 0 to 10 on both axes and a segment from (-5,5) to (15,5): xh =
			// 0, yh = 0 and the cross term is 0 < 200, so it is a hit.
			int xh = q1X * 2 + dx - (minX + maxX);
			int yh = q1Y * 2 + dy - (minY + maxY);
			double adx = global::System.Math.Abs(((double) (dx) ));
			double ady = global::System.Math.Abs(((double) (dy) ));
			// The comparisons are strict, so a segment that only touches the widened box counts as
			// a miss. When q1 equals q2, the last test reads 0 < 0, so nothing is reported.
			bool intersect = global::System.Math.Abs(((double) (xh) )) < lx + adx && global::System.Math.Abs(((double) (yh) )) < ly + ady && global::System.Math.Abs(((double) (dx * yh - dy * xh) )) < lx * ady + ly * adx;
			if (!intersect) {
				return false;
			}

			if (objNode.end - objNode.begin <= this.leafSize) {
				int i = objNode.begin;
				int end = objNode.end;
				while (i < end) {
					int ind = this.ids[i++];
					if (global::haxe.lang.Runtime.toBool(callback.__hx_invoke1_o(((double) (ind) ), global::haxe.lang.Runtime.undefined))) {
						return true;
					}

				}

				return false;
			} else {
				global::evtedor.battle.BVHNode child1 = this.tree[objNode.left];
				global::evtedor.battle.BVHNode child2 = this.tree[objNode.right];
				int sqDist1 = 0;
				int sqDist2 = 0;
				// Children are ordered by squared distance from q1, with ties going to child2.
				// Both may still be searched, since there is no distance cutoff, until a callback
				// reports a hit.
				if (q1X < child1.minX) {
					int objVal = child1.minX - q1X;
					sqDist1 = objVal * objVal;
				} else {
					if (q1X > child1.maxX) {
						int objVal2 = q1X - child1.maxX;
						sqDist1 = objVal2 * objVal2;
					}
				}

				if (q1Y < child1.minY) {
					int objVal4 = child1.minY - q1Y;
					sqDist1 += objVal4 * objVal4;
				} else {
					if (q1Y > child1.maxY) {
						int objVal6 = q1Y - child1.maxY;
						sqDist1 += objVal6 * objVal6;
					}
				}

				if (q1X < child2.minX) {
					int objVal8 = child2.minX - q1X;
					sqDist2 = objVal8 * objVal8;
				} else {
					if (q1X > child2.maxX) {
						int objVal10 = q1X - child2.maxX;
						sqDist2 = objVal10 * objVal10;
					}
				}

				if (q1Y < child2.minY) {
					int objVal12 = child2.minY - q1Y;
					sqDist2 += objVal12 * objVal12;
				} else {
					if (q1Y > child2.maxY) {
						int objVal14 = q1Y - child2.maxY;
						sqDist2 += objVal14 * objVal14;
					}
				}

				if (sqDist1 < sqDist2) {
					if (this._raycast(q1X, q1Y, q2X, q2Y, ext, child1, callback)) {
						return true;
					}

					return this._raycast(q1X, q1Y, q2X, q2Y, ext, child2, callback);
				} else {
					if (this._raycast(q1X, q1Y, q2X, q2Y, ext, child2, callback)) {
						return true;
					}

					return this._raycast(q1X, q1Y, q2X, q2Y, ext, child1, callback);
				}
			}
		}
		/// <summary>
		/// A no-op on an empty tree. Otherwise it assumes build already ran for the current ids.
		/// </summary>
		public virtual void refine(global::evtedor.battle.entities.Unit[] objects) {
			if (this.ids.Length <= 0) {
				return;
			}

			this._refine(objects, this.tree[0]);
		}
		/// <summary>
		/// A count different from the current one starts a fresh identity order 0..count-1 with a
		/// new tree array. An equal count keeps the permutation left by the last build and reuses
		/// the tree array. A count of 0 leaves the tree empty, so the other public calls return
		/// early.
		/// </summary>
		public virtual void build(global::evtedor.battle.entities.Unit[] objects, int count) {
			if (count != this.ids.Length) {
				this.ids = new int[count];
				if (count <= 0) {
					return;
				}

				int i = 0;
				while (i < count) {
					int index = i++;
					this.ids[index] = index;
				}

				// A binary tree whose leaves each hold at least one object has at most 2n-1 nodes.
				// For count 20 that is 39 slots.
				this.tree = new global::evtedor.battle.BVHNode[2 * this.ids.Length - 1];
			} else {
				if (this.ids.Length <= 0) {
					return;
				}

			}

			this._build(objects, 0, this.ids.Length, 0);
		}
		/// <summary>
		/// On an empty tree this returns the given rangeSq unchanged and never calls callback.
		/// </summary>
		public virtual int query(int posX, int posY, int rangeSq, global::haxe.lang.Function callback) {
			if (this.ids.Length <= 0) {
				return rangeSq;
			}

			return this._query(posX, posY, rangeSq, this.tree[0], callback);
		}
		public virtual int queryExt(int posX, int posY, int rangeSq, global::haxe.lang.Function callback, global::haxe.lang.Function nodeTest) {
			if (this.ids.Length <= 0) {
				return rangeSq;
			}

			return this._queryExt(posX, posY, rangeSq, this.tree[0], callback, nodeTest);
		}
		/// <summary>
		/// On an empty tree, the result is false without calling callback, the same result as no hit.
		/// </summary>
		public virtual bool raycast(int pos0X, int pos0Y, int pos1X, int pos1Y, int ext, global::haxe.lang.Function callback) {
			if (this.ids.Length <= 0) {
				return false;
			}

			return this._raycast(pos0X, pos0Y, pos1X, pos1Y, ext, this.tree[0], callback);
		}
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties = true) {
			switch (hash) {
				case 1139406719: {
					this.leafSize = ((int) (value) );
					return value;
				}
				
				default: {
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		public override object __hx_setField(string field, int hash, object value, bool handleProperties = true) {
			switch (hash) {
				case 1292081502: {
					this.tree = ((global::evtedor.battle.BVHNode[]) (value) );
					return value;
				}
				
				case 5243960: {
					this.ids = ((int[]) (value) );
					return value;
				}
				
				case 1139406719: {
					this.leafSize = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				default: {
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		/// <summary>
		/// Each read of a method name creates a new Closure bound to this instance.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors = false, bool isCheck = false, bool handleProperties = true) {
			switch (hash) {
				case 979579305: {
					return new global::haxe.lang.Closure(this, "raycast", 979579305);
				}
				
				case 377278073: {
					return new global::haxe.lang.Closure(this, "queryExt", 377278073);
				}
				
				case 1575652104: {
					return new global::haxe.lang.Closure(this, "query", 1575652104);
				}
				
				case 988470062: {
					return new global::haxe.lang.Closure(this, "build", 988470062);
				}
				
				case 2145618285: {
					return new global::haxe.lang.Closure(this, "refine", 2145618285);
				}
				
				case 1947962154: {
					return new global::haxe.lang.Closure(this, "_raycast", 1947962154);
				}
				
				case 1578288600: {
					return new global::haxe.lang.Closure(this, "_queryExt", 1578288600);
				}
				
				case 1506923081: {
					return new global::haxe.lang.Closure(this, "_query", 1506923081);
				}
				
				case 1851431692: {
					return new global::haxe.lang.Closure(this, "_refine", 1851431692);
				}
				
				case 919741039: {
					return new global::haxe.lang.Closure(this, "_build", 919741039);
				}
				
				case 1292081502: {
					return this.tree;
				}
				
				case 5243960: {
					return this.ids;
				}
				
				case 1139406719: {
					return this.leafSize;
				}
				
				default: {
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors = false, bool handleProperties = true) {
			switch (hash) {
				case 1139406719: {
					return ((double) (this.leafSize) );
				}
				
				default: {
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		/// <summary>
		/// Arguments are converted with Runtime.toInt or cast to their declared types. The void
		/// methods build, refine, _refine and _build break out of the switch and return null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs) {
			switch (hash) {
				case 979579305: {
					return this.raycast(((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(0))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(1))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(2))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(3))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(4))) ), ((global::haxe.lang.Function) (dynargs.__get(5)) ));
				}
				
				case 377278073: {
					return this.queryExt(((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(0))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(1))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(2))) ), ((global::haxe.lang.Function) (dynargs.__get(3)) ), ((global::haxe.lang.Function) (dynargs.__get(4)) ));
				}
				
				case 1575652104: {
					return this.query(((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(0))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(1))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(2))) ), ((global::haxe.lang.Function) (dynargs.__get(3)) ));
				}
				
				case 988470062: {
					this.build(((global::evtedor.battle.entities.Unit[]) (dynargs.__get(0)) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(1))) ));
					break;
				}
				
				case 2145618285: {
					this.refine(((global::evtedor.battle.entities.Unit[]) (dynargs.__get(0)) ));
					break;
				}
				
				case 1947962154: {
					return this._raycast(((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(0))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(1))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(2))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(3))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(4))) ), ((global::evtedor.battle.BVHNode) (dynargs.__get(5)) ), ((global::haxe.lang.Function) (dynargs.__get(6)) ));
				}
				
				case 1578288600: {
					return this._queryExt(((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(0))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(1))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(2))) ), ((global::evtedor.battle.BVHNode) (dynargs.__get(3)) ), ((global::haxe.lang.Function) (dynargs.__get(4)) ), ((global::haxe.lang.Function) (dynargs.__get(5)) ));
				}
				
				case 1506923081: {
					return this._query(((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(0))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(1))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(2))) ), ((global::evtedor.battle.BVHNode) (dynargs.__get(3)) ), ((global::haxe.lang.Function) (dynargs.__get(4)) ));
				}
				
				case 1851431692: {
					this._refine(((global::evtedor.battle.entities.Unit[]) (dynargs.__get(0)) ), ((global::evtedor.battle.BVHNode) (dynargs.__get(1)) ));
					break;
				}
				
				case 919741039: {
					this._build(((global::evtedor.battle.entities.Unit[]) (dynargs.__get(0)) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(1))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(2))) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs.__get(3))) ));
					break;
				}
				
				default: {
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("tree");
			baseArr.push("ids");
			baseArr.push("leafSize");
			base.__hx_getFields(baseArr);
		}
		
	}
}
