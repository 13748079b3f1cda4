/*
 * Does floating-point arithmetic over resource bags, alongside the integer versions in
 * ResourceTools. Each method reads fields with Reflect, writes a new DynamicObject and returns it
 * without changing its inputs. mul and sum apply one scalar to every field, mulMap and div combine
 * two bags field by field, and roundToInt turns a result back into integer amounts.
 */
using haxe.lang;
using System;

namespace evtedor
{
    public class ResourceToolsFloat : HxObject
    {
        public ResourceToolsFloat(EmptyObject empty)
        {
        }
        
        public ResourceToolsFloat()
        {
            evtedor.ResourceToolsFloat.__hx_ctor_evtedor_ResourceToolsFloat(this);
        }
        
        public static void __hx_ctor_evtedor_ResourceToolsFloat(evtedor.ResourceToolsFloat __hx_this)
        {
        }
        
        
        /// <summary>
        /// Scales every amount without rounding, so {gold:3} times 0.5 gives {gold:1.5}.
        /// </summary>
        public static object mul(object resources, double multiplier)
        {
            object c = new DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
            int i = 0;
            haxe.root.Array fields = haxe.root.Reflect.fields(resources);
            while (i < fields.length)
            {
                string fieldName = global::haxe.lang.Runtime.toString(fields.__get(i++));
                haxe.root.Reflect.setField(c, fieldName, ((double) (haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(resources, fieldName))) * multiplier));
            }
            
            
            return c;
        }
        
        
        /// <summary>
        /// Adds the same value to every field present. A resource missing from the bag stays
        /// missing instead of starting at zero.
        /// </summary>
        public static object sum(object resources, double value)
        {
            object c = new DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
            int i = 0;
            haxe.root.Array fields = haxe.root.Reflect.fields(resources);
            while (i < fields.length)
            {
                string fieldName = global::haxe.lang.Runtime.toString(fields.__get(i++));
                haxe.root.Reflect.setField(c, fieldName, ((double) (haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(resources, fieldName))) + ((double) (value) )));
            }
            
            
            return c;
        }
        
        
        /// <summary>
        /// Multiplies the amounts both bags share and sets every other field to 0. For example,
        /// a={gold:2, wood:3} and b={gold:1.5, stone:4} give {gold:3.0, wood:0, stone:0}.
        /// </summary>
        public static object mulMap(object a, object b)
        {
            object c = new DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
            int i = 0;
            haxe.root.Array fields = haxe.root.Reflect.fields(a);
            while (i < fields.length)
            {
                string fieldName = global::haxe.lang.Runtime.toString(fields.__get(i++));
                // The first pass copies a's value only where b also has the field, and writes 0
                // otherwise.
                if (haxe.root.Reflect.hasField(b, fieldName))
                {
                    haxe.root.Reflect.setField(c, fieldName, ((double) (haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(a, fieldName))) ));
                }
                else
                {
                    // Zero is stored as an int while real results are doubles, so a result bag
                    // mixes value types.
                    haxe.root.Reflect.setField(c, fieldName, ((int) (0) ));
                }
            }
            
            
            int i1 = 0;
            haxe.root.Array fields1 = haxe.root.Reflect.fields(b);
            while (i1 < fields1.length)
            {
                string fieldName1 = global::haxe.lang.Runtime.toString(fields1.__get(i1++));
                // The second pass multiplies the shared fields and adds b's extra fields as 0.
                // Fields of a that were zeroed above are not in b, so this loop never visits them.
                if (haxe.root.Reflect.hasField(c, fieldName1))
                {
                    haxe.root.Reflect.setField(c, fieldName1, ((double) (haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(c, fieldName1)) * haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(b, fieldName1))) ));
                }
                else
                {
                    haxe.root.Reflect.setField(c, fieldName1, ((int) (0) ));
                }
            }
            
            
            return c;
        }
        
        
        /// <summary>
        /// Has the same two-pass shape as mulMap, but divides a by b. For example, a={gold:6} and
        /// b={gold:4, wood:2} give {gold:1.5, wood:0}.
        /// </summary>
        public static object div(object a, object b)
        {
            object c = new DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
            int i = 0;
            haxe.root.Array fields = haxe.root.Reflect.fields(a);
            while (i < fields.length)
            {
                string fieldName = global::haxe.lang.Runtime.toString(fields.__get(i++));
                if (haxe.root.Reflect.hasField(b, fieldName))
                {
                    haxe.root.Reflect.setField(c, fieldName, ((double) (haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(a, fieldName))) ));
                }
                else
                {
                    haxe.root.Reflect.setField(c, fieldName, ((int) (0) ));
                }
            }
            
            
            int i1 = 0;
            haxe.root.Array fields1 = haxe.root.Reflect.fields(b);
            while (i1 < fields1.length)
            {
                string fieldName1 = global::haxe.lang.Runtime.toString(fields1.__get(i1++));
                if (haxe.root.Reflect.hasField(c, fieldName1))
                {
                    // Uses plain double division, so a zero in b gives Infinity, or NaN when a's
                    // amount is also zero, instead of throwing.
                    haxe.root.Reflect.setField(c, fieldName1, ((double) (haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(c, fieldName1)) / haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(b, fieldName1))) ));
                }
                else
                {
                    haxe.root.Reflect.setField(c, fieldName1, ((int) (0) ));
                }
            }
            
            
            return c;
        }
        
        
        /// <summary>
        /// Rounds each amount to the nearest integer with Math.round and stores ints, so 2.4
        /// becomes 2 and 2.6 becomes 3.
        /// </summary>
        public static object roundToInt(object resources)
        {
            object c = new DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
            int i = 0;
            haxe.root.Array fields = haxe.root.Reflect.fields(resources);
            while (i < fields.length)
            {
                string fieldName = global::haxe.lang.Runtime.toString(fields.__get(i++));
                haxe.root.Reflect.setField(c, fieldName, ((int) (global::haxe.root.Math.round(haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(resources, fieldName)))) ));
            }
            
            
            return c;
        }
    }
}
