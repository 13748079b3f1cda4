/*
 * Holds the payload of a service message as fifteen optional slots, each holding a differently
 * typed notice object. The constructor fills only the slots whose key is present and leaves the
 * rest null. Dispatch pops the first path segment. If that segment is the last one, the slot is
 * replaced, or cleared on a null value, and the slot's event is raised. Otherwise the rest of the
 * path is forwarded to that slot's own Dispatch, which may forward again. Names that match no slot
 * are pushed back, so the caller gets the stack unchanged with a false result.
 */
using elravan;
using elravan.clientapi;
using evtedor.lanvetor.stateTypes;
using System;
using System.Collections.Generic;


namespace evtedor.lanvetor.stateTypes {

    public class ServiceData_data : IDispatcher {

        /// <summary>
        /// Each event is raised only when its slot itself is replaced or cleared. Changes forwarded
        /// into a slot raise that slot's own events instead, and none of these.
        /// </summary>
        public event Action<evtedor.lanvetor.stateTypes.UnlockMapServiceData> unlockMapChanged;
        public event Action<evtedor.lanvetor.stateTypes.TournamentStartServiceData> tournamentStartChanged;
        public event Action<evtedor.lanvetor.stateTypes.TournamentEndServiceData> tournamentEndChanged;
        public event Action<evtedor.lanvetor.stateTypes.SelfBattleResultServiceData> selfBattleResultChanged;
        public event Action<evtedor.lanvetor.stateTypes.PaymentServiceData> paymentChanged;
        public event Action<evtedor.lanvetor.stateTypes.MineLostServiceData> mineLostChanged;
        public event Action<evtedor.lanvetor.stateTypes.MineExpireServiceData> mineExpireChanged;
        public event Action<evtedor.lanvetor.stateTypes.MatchmakingServiceData> matchmakingChanged;
        public event Action<evtedor.lanvetor.stateTypes.LockMapServiceData> lockMapChanged;
        public event Action<evtedor.lanvetor.stateTypes.InvitersServiceData> invitersChanged;
        public event Action<evtedor.lanvetor.stateTypes.InviteRegisterRewardServiceData> inviteRegisterRewardChanged;
        public event Action<evtedor.lanvetor.stateTypes.InviteLevelRewardServiceData> inviteLevelRewardChanged;
        public event Action<evtedor.lanvetor.stateTypes.InboxMessage> inboxChanged;
        public event Action<evtedor.lanvetor.stateTypes.ClearHeroServiceData> clearHeroChanged;
        public event Action<evtedor.lanvetor.stateTypes.BattleResultServiceData> battleResultChanged;

        /// <summary>
        /// The properties read the current fields through the getters. After a replace they return
        /// the new object, and a slot that was never sent returns null.
        /// </summary>
        public evtedor.lanvetor.stateTypes.UnlockMapServiceData unlockMap => _get_unlockMap();
        public evtedor.lanvetor.stateTypes.TournamentStartServiceData tournamentStart => _get_tournamentStart();
        public evtedor.lanvetor.stateTypes.TournamentEndServiceData tournamentEnd => _get_tournamentEnd();
        public evtedor.lanvetor.stateTypes.SelfBattleResultServiceData selfBattleResult => _get_selfBattleResult();
        public evtedor.lanvetor.stateTypes.PaymentServiceData payment => _get_payment();
        public evtedor.lanvetor.stateTypes.MineLostServiceData mineLost => _get_mineLost();
        public evtedor.lanvetor.stateTypes.MineExpireServiceData mineExpire => _get_mineExpire();
        public evtedor.lanvetor.stateTypes.MatchmakingServiceData matchmaking => _get_matchmaking();
        public evtedor.lanvetor.stateTypes.LockMapServiceData lockMap => _get_lockMap();
        public evtedor.lanvetor.stateTypes.InvitersServiceData inviters => _get_inviters();
        public evtedor.lanvetor.stateTypes.InviteRegisterRewardServiceData inviteRegisterReward => _get_inviteRegisterReward();
        public evtedor.lanvetor.stateTypes.InviteLevelRewardServiceData inviteLevelReward => _get_inviteLevelReward();
        public evtedor.lanvetor.stateTypes.InboxMessage inbox => _get_inbox();
        public evtedor.lanvetor.stateTypes.ClearHeroServiceData clearHero => _get_clearHero();
        public evtedor.lanvetor.stateTypes.BattleResultServiceData battleResult => _get_battleResult();

        /// <summary>
        /// All fields start null. The constructor and Dispatch are the only shown code that assigns
        /// them.
        /// </summary>
        protected BattleResultServiceData _battleResult;
        protected ClearHeroServiceData _clearHero;
        protected InboxMessage _inbox;
        protected InviteLevelRewardServiceData _inviteLevelReward;
        protected InviteRegisterRewardServiceData _inviteRegisterReward;
        protected InvitersServiceData _inviters;
        protected LockMapServiceData _lockMap;
        protected MatchmakingServiceData _matchmaking;
        protected MineExpireServiceData _mineExpire;
        protected MineLostServiceData _mineLost;
        protected PaymentServiceData _payment;
        protected SelfBattleResultServiceData _selfBattleResult;
        protected TournamentEndServiceData _tournamentEnd;
        protected TournamentStartServiceData _tournamentStart;
        protected UnlockMapServiceData _unlockMap;

        /// <summary>
        /// For example, an input with only inbox and payment keys yields an object whose inbox and
        /// payment are set and whose other thirteen properties return null.
        /// </summary>
        public ServiceData_data( object value ) : base() {

            // Each slot is guarded by hasField, so a missing key never reaches a child
            // constructor.
            if( haxe.root.Reflect.hasField(value, "battleResult") ) {
                this._battleResult = new BattleResultServiceData(haxe.lang.Runtime.getField(value, "battleResult", 2097765429, true));
            }

            if( haxe.root.Reflect.hasField(value, "clearHero") ) {
                this._clearHero = new ClearHeroServiceData(haxe.lang.Runtime.getField(value, "clearHero", 952901671, true));
            }

            if( haxe.root.Reflect.hasField(value, "inbox") ) {
                // inbox is the only slot whose type is InboxMessage rather than a ServiceData
                // type. It is still built and dispatched the same way as the others.
                this._inbox = new InboxMessage(haxe.lang.Runtime.getField(value, "inbox", 1041440582, true));
            }

            if( haxe.root.Reflect.hasField(value, "inviteLevelReward") ) {
                this._inviteLevelReward = new InviteLevelRewardServiceData(haxe.lang.Runtime.getField(value, "inviteLevelReward", 332921034, true));
            }

            if( haxe.root.Reflect.hasField(value, "inviteRegisterReward") ) {
                this._inviteRegisterReward = new InviteRegisterRewardServiceData(haxe.lang.Runtime.getField(value, "inviteRegisterReward", 1606505947, true));
            }

            if( haxe.root.Reflect.hasField(value, "inviters") ) {
                this._inviters = new InvitersServiceData(haxe.lang.Runtime.getField(value, "inviters", 1142102474, true));
            }

            if( haxe.root.Reflect.hasField(value, "lockMap") ) {
                this._lockMap = new LockMapServiceData(haxe.lang.Runtime.getField(value, "lockMap", 877341553, true));
            }

            if( haxe.root.Reflect.hasField(value, "matchmaking") ) {
                this._matchmaking = new MatchmakingServiceData(haxe.lang.Runtime.getField(value, "matchmaking", 156730800, true));
            }

            if( haxe.root.Reflect.hasField(value, "mineExpire") ) {
                this._mineExpire = new MineExpireServiceData(haxe.lang.Runtime.getField(value, "mineExpire", 1500214994, true));
            }

            if( haxe.root.Reflect.hasField(value, "mineLost") ) {
                this._mineLost = new MineLostServiceData(haxe.lang.Runtime.getField(value, "mineLost", 1041459735, true));
            }

            if( haxe.root.Reflect.hasField(value, "payment") ) {
                this._payment = new PaymentServiceData(haxe.lang.Runtime.getField(value, "payment", 1842834182, true));
            }

            if( haxe.root.Reflect.hasField(value, "selfBattleResult") ) {
                // The SelfBattleResultServiceData constructor reads selfBattleReport from this
                // nested value without a presence check. That key is expected whenever
                // selfBattleResult is present.
                this._selfBattleResult = new SelfBattleResultServiceData(haxe.lang.Runtime.getField(value, "selfBattleResult", 1926583777, true));
            }

            if( haxe.root.Reflect.hasField(value, "tournamentEnd") ) {
                this._tournamentEnd = new TournamentEndServiceData(haxe.lang.Runtime.getField(value, "tournamentEnd", 763786610, true));
            }

            if( haxe.root.Reflect.hasField(value, "tournamentStart") ) {
                this._tournamentStart = new TournamentStartServiceData(haxe.lang.Runtime.getField(value, "tournamentStart", 129350073, true));
            }

            if( haxe.root.Reflect.hasField(value, "unlockMap") ) {
                this._unlockMap = new UnlockMapServiceData(haxe.lang.Runtime.getField(value, "unlockMap", 810365496, true));
            }

        }

        /// <summary>
        /// The getters are plain field reads. Each public property routes through exactly one
        /// protected getter per slot.
        /// </summary>
        protected BattleResultServiceData _get_battleResult() {

            return (this)._battleResult;
        }


        protected ClearHeroServiceData _get_clearHero() {

            return (this)._clearHero;
        }


        protected InboxMessage _get_inbox() {

            return (this)._inbox;
        }


        protected InviteLevelRewardServiceData _get_inviteLevelReward() {

            return (this)._inviteLevelReward;
        }


        protected InviteRegisterRewardServiceData _get_inviteRegisterReward() {

            return (this)._inviteRegisterReward;
        }


        protected InvitersServiceData _get_inviters() {

            return (this)._inviters;
        }


        protected LockMapServiceData _get_lockMap() {

            return (this)._lockMap;
        }


        protected MatchmakingServiceData _get_matchmaking() {

            return (this)._matchmaking;
        }


        protected MineExpireServiceData _get_mineExpire() {

            return (this)._mineExpire;
        }


        protected MineLostServiceData _get_mineLost() {

            return (this)._mineLost;
        }


        protected PaymentServiceData _get_payment() {

            return (this)._payment;
        }


        protected SelfBattleResultServiceData _get_selfBattleResult() {

            return (this)._selfBattleResult;
        }


        protected TournamentEndServiceData _get_tournamentEnd() {

            return (this)._tournamentEnd;
        }


        protected TournamentStartServiceData _get_tournamentStart() {

            return (this)._tournamentStart;
        }


        protected UnlockMapServiceData _get_unlockMap() {

            return (this)._unlockMap;
        }


         /// <summary>
         /// Returns true when the first segment names a slot, and false otherwise with the stack
         /// unchanged. Trace: a stack that pops selfBattleResult, then selfBattleReport, then
         /// battleId forwards twice. It ends with SelfBattleReport setting battleId and raising
         /// battleIdChanged, and no event on this object fires.
         /// </summary>
         public virtual bool Dispatch( Stack<string> path , object value ) {

            string hd = path.Pop();

            // This is checked after the pop. True means segments remain, so the update belongs
            // inside the slot rather than to the slot itself.
            bool terminal = path.Count > 0;

            switch( hd ) {
                case "battleResult" :
                    if ( !terminal ) {
                        // A null value clears the slot instead of building an empty child, and
                        // listeners receive null. Any other value is wrapped in a new child built
                        // from it.
                        this._battleResult = value == null ? default(evtedor.lanvetor.stateTypes.BattleResultServiceData) : new BattleResultServiceData(value);
                        if ( this.battleResultChanged != null) {
                            this.battleResultChanged( this._battleResult );
                        }

                    } else {
                        // Forwarding calls Dispatch on the current slot, so the slot must be
                        // non-null. After a clear, or when the key never arrived, a nested path
                        // hits a null reference and throws NullReferenceException until a whole
                        // new value is sent.
                        this.battleResult.Dispatch(path, value);
                    }
                    break;
                case "clearHero" :
                    if ( !terminal ) {
                        this._clearHero = value == null ? default(evtedor.lanvetor.stateTypes.ClearHeroServiceData) : new ClearHeroServiceData(value);
                        if ( this.clearHeroChanged != null) {
                            this.clearHeroChanged( this._clearHero );
                        }

                    } else {
                        // The remaining stack already lacks clearHero, so the child pops its own
                        // field name next.
                        this.clearHero.Dispatch(path, value);
                    }
                    break;
                case "inbox" :
                    if ( !terminal ) {
                        // Replacing inbox swaps in a fresh InboxMessage. Handlers attached to the
                        // previous object's events stay on that detached object and hear nothing
                        // further.
                        this._inbox = value == null ? default(evtedor.lanvetor.stateTypes.InboxMessage) : new InboxMessage(value);
                        if ( this.inboxChanged != null) {
                            this.inboxChanged( this._inbox );
                        }

                    } else {
                        this.inbox.Dispatch(path, value);
                    }
                    break;
                case "inviteLevelReward" :
                    if ( !terminal ) {
                        // The invite level reward slot follows the shared rule: replace or clear
                        // on a final segment, forward otherwise.
                        this._inviteLevelReward = value == null ? default(evtedor.lanvetor.stateTypes.InviteLevelRewardServiceData) : new InviteLevelRewardServiceData(value);
                        if ( this.inviteLevelRewardChanged != null) {
                            this.inviteLevelRewardChanged( this._inviteLevelReward );
                        }

                    } else {
                        this.inviteLevelReward.Dispatch(path, value);
                    }
                    break;
                case "inviteRegisterReward" :
                    if ( !terminal ) {
                        // The invite register reward slot is a separate field with its own event,
                        // and is not tied to the level reward slot above. Setting one leaves the
                        // other untouched.
                        this._inviteRegisterReward = value == null ? default(evtedor.lanvetor.stateTypes.InviteRegisterRewardServiceData) : new InviteRegisterRewardServiceData(value);
                        if ( this.inviteRegisterRewardChanged != null) {
                            this.inviteRegisterRewardChanged( this._inviteRegisterReward );
                        }

                    } else {
                        this.inviteRegisterReward.Dispatch(path, value);
                    }
                    break;
                case "inviters" :
                    if ( !terminal ) {
                        // inviters is replaced as one object; individual changes inside it arrive
                        // through the forwarding branch below.
                        this._inviters = value == null ? default(evtedor.lanvetor.stateTypes.InvitersServiceData) : new InvitersServiceData(value);
                        if ( this.invitersChanged != null) {
                            this.invitersChanged( this._inviters );
                        }

                    } else {
                        this.inviters.Dispatch(path, value);
                    }
                    break;
                case "lockMap" :
                    if ( !terminal ) {
                        // lockMap and unlockMap are independent slots. Sending one does not clear
                        // or change the other.
                        this._lockMap = value == null ? default(evtedor.lanvetor.stateTypes.LockMapServiceData) : new LockMapServiceData(value);
                        if ( this.lockMapChanged != null) {
                            this.lockMapChanged( this._lockMap );
                        }

                    } else {
                        this.lockMap.Dispatch(path, value);
                    }
                    break;
                case "matchmaking" :
                    if ( !terminal ) {
                        // A matchmaking value is wrapped in a new MatchmakingServiceData each
                        // time. Repeated identical values still raise matchmakingChanged, because
                        // no equality check is made.
                        this._matchmaking = value == null ? default(evtedor.lanvetor.stateTypes.MatchmakingServiceData) : new MatchmakingServiceData(value);
                        if ( this.matchmakingChanged != null) {
                            this.matchmakingChanged( this._matchmaking );
                        }

                    } else {
                        this.matchmaking.Dispatch(path, value);
                    }
                    break;
                case "mineExpire" :
                    if ( !terminal ) {
                        // mineExpire and mineLost are separate slots with separate events. Each is
                        // set or cleared only by its own key.
                        this._mineExpire = value == null ? default(evtedor.lanvetor.stateTypes.MineExpireServiceData) : new MineExpireServiceData(value);
                        if ( this.mineExpireChanged != null) {
                            this.mineExpireChanged( this._mineExpire );
                        }

                    } else {
                        this.mineExpire.Dispatch(path, value);
                    }
                    break;
                case "mineLost" :
                    if ( !terminal ) {
                        this._mineLost = value == null ? default(evtedor.lanvetor.stateTypes.MineLostServiceData) : new MineLostServiceData(value);
                        if ( this.mineLostChanged != null) {
                            this.mineLostChanged( this._mineLost );
                        }

                    } else {
                        this.mineLost.Dispatch(path, value);
                    }
                    break;
                case "payment" :
                    if ( !terminal ) {
                        // payment obeys the same null rule as the other slots: a null value leaves
                        // the property null and listeners receive null.
                        this._payment = value == null ? default(evtedor.lanvetor.stateTypes.PaymentServiceData) : new PaymentServiceData(value);
                        if ( this.paymentChanged != null) {
                            this.paymentChanged( this._payment );
                        }

                    } else {
                        this.payment.Dispatch(path, value);
                    }
                    break;
                case "selfBattleResult" :
                    if ( !terminal ) {
                        // A final-segment value for selfBattleResult builds a
                        // SelfBattleResultServiceData, which in turn requires a selfBattleReport
                        // field in that value.
                        this._selfBattleResult = value == null ? default(evtedor.lanvetor.stateTypes.SelfBattleResultServiceData) : new SelfBattleResultServiceData(value);
                        if ( this.selfBattleResultChanged != null) {
                            this.selfBattleResultChanged( this._selfBattleResult );
                        }

                    } else {
                        // The stack still holds selfBattleReport and possibly more.
                        // SelfBattleResultServiceData pops it and either replaces its report or
                        // forwards again.
                        this.selfBattleResult.Dispatch(path, value);
                    }
                    break;
                case "tournamentEnd" :
                    if ( !terminal ) {
                        // tournamentEnd and tournamentStart are independent slots. Dispatch does
                        // not keep them consistent with each other.
                        this._tournamentEnd = value == null ? default(evtedor.lanvetor.stateTypes.TournamentEndServiceData) : new TournamentEndServiceData(value);
                        if ( this.tournamentEndChanged != null) {
                            this.tournamentEndChanged( this._tournamentEnd );
                        }

                    } else {
                        this.tournamentEnd.Dispatch(path, value);
                    }
                    break;
                case "tournamentStart" :
                    if ( !terminal ) {
                        this._tournamentStart = value == null ? default(evtedor.lanvetor.stateTypes.TournamentStartServiceData) : new TournamentStartServiceData(value);
                        if ( this.tournamentStartChanged != null) {
                            this.tournamentStartChanged( this._tournamentStart );
                        }

                    } else {
                        // Like every forwarding branch, this assumes tournamentStart was already
                        // set by the constructor or an earlier replace.
                        this.tournamentStart.Dispatch(path, value);
                    }
                    break;
                case "unlockMap" :
                    if ( !terminal ) {
                        this._unlockMap = value == null ? default(evtedor.lanvetor.stateTypes.UnlockMapServiceData) : new UnlockMapServiceData(value);
                        if ( this.unlockMapChanged != null) {
                            this.unlockMapChanged( this._unlockMap );
                        }

                    } else {
                        this.unlockMap.Dispatch(path, value);
                    }
                    break;
                default:
                    // Unknown first segments are pushed back, so the caller receives the stack it
                    // sent and can offer it to another IDispatcher.
                    path.Push(hd);
                    return false;
            }

            // Every named case reaches this line, including forwarded ones, whose child result is
            // not consulted.
            return true;
        }

    }
} // evtedor.lanvetor.stateTypes
