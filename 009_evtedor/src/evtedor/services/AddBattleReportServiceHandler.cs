/*
 * Records a battle-report service result and applies it later. `storeResult` saves the incoming
 * result under `self.services.<id>` with its data wrapped under a `battleReport` key. `useResult`
 * reads that record back, checks the key, and passes the inner data to `applyResult`, which adds
 * it to the battle reports module. `storeResult` must have run for an id before `useResult` is
 * called with it, or `useResult` throws.
 */
namespace evtedor.services {
    using System;

    public class AddBattleReportServiceHandler : global::evtedor.EvtedorServiceHandler {
        public AddBattleReportServiceHandler(haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
        }

        public AddBattleReportServiceHandler(global::evtedor.Context context) : base(global::haxe.lang.EmptyObject.EMPTY) {
            global::evtedor.services.AddBattleReportServiceHandler.__hx_ctor_evtedor_services_AddBattleReportServiceHandler(this, context);
        }

        public static void __hx_ctor_evtedor_services_AddBattleReportServiceHandler(global::evtedor.services.AddBattleReportServiceHandler __hx_this, global::evtedor.Context context) {
            global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(__hx_this, context);
        }

        /// <summary>
        /// The `time` argument is accepted but not used. The module receives the result of
        /// `copyObjectDynamic` rather than the stored object itself.
        /// </summary>
        public virtual void applyResult(double time, object data) {
            this.context.modules.battleReports.addReport(global::elravan.core.CopyObject.copyObjectDynamic(data));
        }

        public override void storeResult(object result) {
            string id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true));
            string type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "type", 1292432058, true));
            // Wraps the payload under the same key that `useResult` later reads, tagging the
            // record with the payload kind.
            object data = new global::haxe.lang.DynamicObject(new int[]{2064199692}, new object[]{global::haxe.lang.Runtime.getField(result, "data", 1113806378, true)}, new int[]{}, new double[]{});
            // Writes the whole record at this path, replacing any earlier record stored for the
            // same id.
            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "services", id}), new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, type}, new int[]{}, new double[]{}));
        }

        public override void useResult(string id, double time) {
            object storageRecord = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "services", id}));
            // Throws when no result was stored for this id.
            if (storageRecord == null) {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
            }

            object data = null;
            // Only the first field name of the stored data is checked. Data whose first key is not
            // `battleReport` is rejected.
            if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(storageRecord, "data", 1113806378, true)).__get(0)), "battleReport")) {
                data = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(storageRecord, "data", 1113806378, true), "battleReport", 2064199692, true);
            } else {
                // The error names the service id and the expected key.
                throw global::haxe.lang.HaxeException.wrap("Невалидные данные для сервиса с id = " + id + ". Ожидается battleReport");
            }

            this.applyResult(time, data);
        }

        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
                case 1057945732:
                {
                    return new global::haxe.lang.Closure(this, "useResult", 1057945732);
                }

                case 433885086:
                {
                    return new global::haxe.lang.Closure(this, "storeResult", 433885086);
                }

                case 1149184235:
                {
                    return new global::haxe.lang.Closure(this, "applyResult", 1149184235);
                }

                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
            }
        }

        /// <summary>
        /// `storeResult` and `useResult` go through the runtime's generic field call. `applyResult`
        /// is invoked directly and returns null.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs) {
            switch (hash) {
                case 433885086:
                case 1057945732:
                {
                    return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
                }

                case 1149184235:
                {
                    this.applyResult(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), dynargs.__get(1));
                    break;
                }

                default:
                {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
            }
            return null;
        }
    }
}
