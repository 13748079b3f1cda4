/*
 * Base handler for one service type: it keeps the shared evtedor.Context and supplies the
 * storeResult and useResult entry points, plus the Haxe runtime's reflective field access.
 * Services.storeServiceData finds a handler by type, casts it to IEvtedorServiceHandler, the
 * interface implemented here, and calls storeResult on it.
 */
using haxe.lang;
using elravan.core;
using System;

namespace evtedor
{
    public class EvtedorServiceHandler : HxObject, IServiceHandler, IEvtedorServiceHandler
    {
        /// <summary>
        /// Builds an instance without running the initializer, so context stays null until
        /// something assigns it, for example through __hx_setField.
        /// </summary>
        public EvtedorServiceHandler(EmptyObject empty)
        {
        }
        
        public EvtedorServiceHandler(evtedor.Context context)
        {
            evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(this, context);
        }
        
        /// <summary>
        /// Shared initializer used by the public constructor; it only stores the given context and
        /// does not check it for null.
        /// </summary>
        public static void __hx_ctor_evtedor_EvtedorServiceHandler(evtedor.EvtedorServiceHandler __hx_this, evtedor.Context context)
        {
            __hx_this.context = context;
        }
        
        
        public evtedor.Context context;
        
        /// <summary>
        /// Calling this base version throws a wrapped HaxeException, so a handler reached through
        /// Services.storeServiceData needs its own override to store anything.
        /// </summary>
        public virtual void storeResult(object result)
        {
            throw haxe.lang.HaxeException.wrap("not implemented");
        }
        
        
        /// <summary>
        /// The base version also throws; inside this class it is reached only through
        /// __hx_invokeField.
        /// </summary>
        public virtual void useResult(string id, double time)
        {
            throw haxe.lang.HaxeException.wrap("not implemented");
        }
        
        
        /// <summary>
        /// Reflective write: the hash for context casts value to Context and assigns it, and every
        /// other hash is passed to HxObject.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 427267567:
                {
                    this.context = ((evtedor.Context) (value) );
                    return value;
                }
                
                
                default:
                {
                    return base.__hx_setField(field, hash, value, handleProperties);
                }
                
            }
            
        }
        
        
        /// <summary>
        /// Reflective read: the two method names return a Closure bound to this instance, context
        /// returns the field itself, and unknown hashes fall back to the base.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 1057945732:
                {
                    return new Closure(this, "useResult", 1057945732);
                }
                
                
                case 433885086:
                {
                    return new Closure(this, "storeResult", 433885086);
                }
                
                
                case 427267567:
                {
                    return this.context;
                }
                
                
                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
                
            }
            
        }
        
        
        /// <summary>
        /// Reflective call: useResult converts argument 0 to a string and argument 1 to a double.
        /// Both methods return nothing, so null is returned after the switch.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, haxe.root.Array dynargs)
        {
            switch (hash)
            {
                case 1057945732:
                {
                    this.useResult(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)));
                    break;
                }
                
                
                case 433885086:
                {
                    this.storeResult(dynargs.__get(0));
                    break;
                }
                
                
                default:
                {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
                
            }
            
            return null;
        }
        
        
        /// <summary>
        /// Adds only the data field context, not the methods, ahead of the base class's names.
        /// </summary>
        public override void __hx_getFields(haxe.root.Array baseArr)
        {
            baseArr.push("context");
            {
                base.__hx_getFields(baseArr);
            }
            
        }
    }
}
