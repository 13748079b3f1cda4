/*
 * Does integer arithmetic over resource bags, which are dynamic objects whose field names are
 * resource kinds and whose values are amounts. Each method lists fields through Reflect, writes
 * into a fresh DynamicObject and returns it, leaving its inputs unchanged. Every value is read
 * through Runtime.toInt, so results hold ints, except in toFloat, which stores the converted
 * values as doubles.
 */
using haxe.lang;
using System;

namespace evtedor
{
    public class ResourceTools : HxObject
    {
        public ResourceTools(EmptyObject empty)
        {
        }
        
        public ResourceTools()
        {
            evtedor.ResourceTools.__hx_ctor_evtedor_ResourceTools(this);
        }
        
        public static void __hx_ctor_evtedor_ResourceTools(evtedor.ResourceTools __hx_this)
        {
        }
        
        
        /// <summary>
        /// Returns the union of both bags with amounts summed. For example, a={gold:5, wood:2} and
        /// b={gold:3, stone:1} give {gold:8, wood:2, stone:1}.
        /// </summary>
        public static object add(object a, object b)
        {
            object c = new DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
            int i = 0;
            haxe.root.Array fields = haxe.root.Reflect.fields(a);
            while (i < fields.length)
            {
                string fieldName = global::haxe.lang.Runtime.toString(fields.__get(i++));
                haxe.root.Reflect.setField(c, fieldName, ((int) (haxe.lang.Runtime.toInt(haxe.root.Reflect.field(a, fieldName)) ) ));
            }
            
            
            int i1 = 0;
            haxe.root.Array fields1 = haxe.root.Reflect.fields(b);
            while (i1 < fields1.length)
            {
                string fieldName1 = global::haxe.lang.Runtime.toString(fields1.__get(i1++));
                // A field already copied from a gets b's amount added. A field seen only in b is
                // copied as it is.
                if (haxe.root.Reflect.hasField(c, fieldName1))
                {
                    haxe.root.Reflect.setField(c, fieldName1, ((int) (haxe.lang.Runtime.toInt(haxe.root.Reflect.field(c, fieldName1)) + haxe.lang.Runtime.toInt(haxe.root.Reflect.field(b, fieldName1))) ));
                }
                else
                {
                    haxe.root.Reflect.setField(c, fieldName1, ((int) (haxe.lang.Runtime.toInt(haxe.root.Reflect.field(b, fieldName1))) ));
                }
            }
            
            
            return c;
        }
        
        
        /// <summary>
        /// Subtracts b from a field by field and keeps only positive results. For example,
        /// a={gold:5, wood:2} and b={gold:7, wood:1} give {wood:1}, because gold would be -2.
        /// </summary>
        public static object sub(object a, object b)
        {
            double res;
            object c = new DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
            int i = 0;
            haxe.root.Array fields = haxe.root.Reflect.fields(a);
            while (i < fields.length)
            {
                string fieldName = global::haxe.lang.Runtime.toString(fields.__get(i++));
                res = ((int) (haxe.lang.Runtime.toInt(haxe.root.Reflect.field(a, fieldName))) );
                // A field that appears only in b never reaches the result. A field of a that b
                // lacks keeps a's full amount.
                if (haxe.root.Reflect.hasField(b, fieldName))
                {
                    res -= ((int) (haxe.lang.Runtime.toInt(haxe.root.Reflect.field(b, fieldName))) );
                }
                
                
                // Zero and negative differences are left out rather than stored as 0, so a
                // resource that is used up exactly disappears from the result.
                if (res > 0)
                {
                    haxe.root.Reflect.setField(c, fieldName, ((int) (res) ));
                }
                
            }
            
            
            return c;
        }
        
        
        /// <summary>
        /// Scales each amount and truncates toward zero through the int cast. With a multiplier of
        /// 1.5, {gold:7} gives 10 and {gold:-7} gives -10.
        /// </summary>
        public static object mul(object resources, double multiplier)
        {
            object c = new DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
            int i = 0;
            haxe.root.Array fields = haxe.root.Reflect.fields(resources);
            while (i < fields.length)
            {
                string fieldName = global::haxe.lang.Runtime.toString(fields.__get(i++));
                haxe.root.Reflect.setField(c, fieldName, ((int) (((int) (((int) (haxe.lang.Runtime.toInt(haxe.root.Reflect.field(resources, fieldName))) ) * haxe.lang.Runtime.toDouble(((double) (multiplier) ))) )) ));
            }
            
            
            return c;
        }
        
        
        /// <summary>
        /// Keeps the same fields, passes each value through toInt and stores it as a double, so
        /// {gold:3} becomes {gold:3.0}.
        /// </summary>
        public static object toFloat(object resources)
        {
            object c = new DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
            int i = 0;
            haxe.root.Array fields = haxe.root.Reflect.fields(resources);
            while (i < fields.length)
            {
                string fieldName = global::haxe.lang.Runtime.toString(fields.__get(i++));
                haxe.root.Reflect.setField(c, fieldName, ((double) (((int) (haxe.lang.Runtime.toInt(haxe.root.Reflect.field(resources, fieldName))) )) ));
            }
            
            
            return c;
        }
    }
}
