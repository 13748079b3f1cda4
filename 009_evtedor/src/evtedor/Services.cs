/*
 * Registers the service handlers and routes stored service data to them by type. initHandlers
 * builds a map from type name to handler, and every handler gets the same context.
 * storeServiceData reads the data's type, finds the matching handler and lets it store the result.
 * clearServiceData and getServiceType work on the entry at self/services/id in context.storage.
 */
using haxe.ds;
using haxe.lang;
using elravan.core;
using System;

namespace evtedor
{
    /// <summary>
    /// Subclass of the core Services that supplies the handler map and the storage paths for
    /// service entries.
    /// </summary>
    public class Services : elravan.core.Services
    {
        /// <summary>
        /// Skips all initialization, including the base class's, so context stays null.
        /// </summary>
        public Services(EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY)
        {
        }
        
        public Services(evtedor.Context context) : base(global::haxe.lang.EmptyObject.EMPTY)
        {
            evtedor.Services.__hx_ctor_evtedor_Services(this, context);
        }
        
        /// <summary>
        /// Assigns context before calling the base initializer with context.storage; initHandlers
        /// reads this.context, so it must already be set. A null context fails here with a
        /// NullReferenceException while reading storage.
        /// </summary>
        public static void __hx_ctor_evtedor_Services(evtedor.Services __hx_this, evtedor.Context context)
        {
            __hx_this.context = context;
            elravan.core.Services.__hx_ctor_elravan_core_Services(__hx_this, context.storage);
        }
        
        
        public evtedor.Context context;
        
        /// <summary>
        /// Each key is a service type as it appears in the data's type field. All 26 keys are
        /// distinct, so no set overwrites another.
        /// </summary>
        public override StringMap initHandlers()
        {
            haxe.ds.StringMap services = new haxe.ds.StringMap();
            services.set("payment", new evtedor.services.PaymentServiceHandler(this.context));
            services.set("inviters", new evtedor.services.InvitersServiceHandler(this.context));
            services.set("inviteRegisterReward", new evtedor.services.InviteRegisterRewardServiceHandler(this.context));
            services.set("inviteLevelReward", new evtedor.services.InviteLevelRewardServiceHandler(this.context));
            services.set("matchmaking", new evtedor.services.MatchmakingServiceHandler(this.context));
            services.set("battleResult", new evtedor.services.BattleResultServiceHandler(this.context));
            services.set("selfBattleResult", new evtedor.services.SelfBattleResultServiceHandler(this.context));
            services.set("clearHero", new evtedor.services.ClearHeroServiceHandler(this.context));
            services.set("mineLost", new evtedor.services.MineLostServiceHandler(this.context));
            services.set("lockMap", new evtedor.services.LockMapServiceHandler(this.context));
            services.set("unlockMap", new evtedor.services.UnlockMapServiceHandler(this.context));
            services.set("inbox", new evtedor.services.InboxHandler(this.context));
            services.set("mineExpire", new evtedor.services.MineExpireServideHandler(this.context));
            services.set("tournamentStart", new evtedor.services.TournamentStartServiceHandler(this.context));
            services.set("tournamentEnd", new evtedor.services.TournamentEndServiceHandler(this.context));
            services.set("getClan", new evtedor.services.GetClanServiceHandler(this.context));
            services.set("createClan", new evtedor.services.CreateClanServiceHandler(this.context));
            services.set("joinClanSuccess", new evtedor.services.JoinClanSuccessServiceHandler(this.context));
            services.set("clanRequestReject", new evtedor.services.ClanRequestRejectServiceHandler(this.context));
            services.set("leaveClan", new evtedor.services.LeaveClanServiceHandler(this.context));
            services.set("clanLocked", new evtedor.services.ClanLockedServiceHandler(this.context));
            services.set("clanRoleChanged", new evtedor.services.ClanRoleChangedServiceHandler(this.context));
            services.set("addClanPerk", new evtedor.services.AddClanPerkServiceHandler(this.context));
            services.set("removeHeroFromCarrier", new evtedor.services.RemoveHeroFromCarrierServiceHandler(this.context));
            services.set("addBattleReport", new evtedor.services.AddBattleReportServiceHandler(this.context));
            services.set("clanWarComplete", new evtedor.services.ClanWarCompleteServiceHandler(this.context));
            return services;
        }
        
        
        /// <summary>
        /// Dispatches on data.type; for example, data with type "payment" is passed whole to the
        /// PaymentServiceHandler registered above.
        /// </summary>
        public override void storeServiceData(object data)
        {
            // handlers is not declared in this class, so it comes from the base class. It is read
            // as a StringMap, and the entry it finds is cast to IEvtedorServiceHandler.
            evtedor.IEvtedorServiceHandler handler = ((evtedor.IEvtedorServiceHandler) (((haxe.ds.StringMap) (this.handlers) ).get(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "type", 1292432058, true)))) );
            // An unregistered type throws, with the type name in the message, before any handler
            // runs.
            if (handler == null)
            {
                throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Для сервиса ", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "type", 1292432058, true))), " не зарегистрирован обработчик"));
            }
            
            handler.storeResult(data);
        }
        
        
        /// <summary>
        /// Deletes the stored entry at self/services/id and does not touch the handler map.
        /// </summary>
        public override void clearServiceData(string id)
        {
            this.context.storage._delete(new haxe.root.Array(new object[]{"self", "services", id}));
        }
        
        
        /// <summary>
        /// Reads the entry at the same path and returns its type field as a string. A missing entry
        /// throws instead of returning null.
        /// </summary>
        public override object getServiceType(string id)
        {
            object service = this.context.storage._get(new haxe.root.Array(new object[]{"self", "services", id}));
            if (service == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Services.hx:70: characters 19-64)");
            }
            
            return haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(service, "type", 1292432058, true));
        }
        
        
        /// <summary>
        /// Reflective write: only the context hash is handled here, and all others go to the base
        /// Services.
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
        /// Reflective read: the four overridden methods return bound Closures and context returns
        /// the field itself; anything else is resolved by the base class.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 413682841:
                {
                    return new Closure(this, "getServiceType", 413682841);
                }
                
                
                case 1341031538:
                {
                    return new Closure(this, "clearServiceData", 1341031538);
                }
                
                
                case 1352866462:
                {
                    return new Closure(this, "storeServiceData", 1352866462);
                }
                
                
                case 2044373145:
                {
                    return new Closure(this, "initHandlers", 2044373145);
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
        /// Lists context ahead of the base class's field names.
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
