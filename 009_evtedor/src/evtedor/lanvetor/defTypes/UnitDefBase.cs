/*
 * Holds one unit definition read from a loosely typed source object through the haxe runtime's
 * reflection helpers. Within this class only the constructor writes the backing fields; each
 * public property then returns its field through a protected getter, so the values stay as read
 * unless a derived class writes the protected fields. Eleven entries are read unconditionally,
 * five as numbers truncated to int and six as strings. Fifteen optional entries are read only when
 * the source has them and stay null otherwise.
 */
namespace lanvetor.evtedor.defData {
    /// <summary>
    /// There is no parameterless constructor, so every instance starts from a source object; the
    /// int? and string members let null mean the entry was absent, which stays distinct from a
    /// stored value such as 0.
    /// </summary>
    public class UnitDefBase {
        /// <summary>
        /// Fields are read in alphabetical order of their names, and no read depends on another
        /// because each touches only value and one backing field, so entries can be added or
        /// reordered freely. Required entries are read with no presence check, unlike the optional
        /// ones guarded by hasField.
        /// </summary>
        public UnitDefBase(object value) {
            // Optional pattern: hasField decides whether the entry is read at all, so an absent
            // aggroRange leaves _aggroRange at its default null rather than 0; a present value
            // goes through toInt and is stored as int?.
            if (haxe.root.Reflect.hasField(value, "aggroRange")) {
                _aggroRange = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "aggroRange", 471702047, true));
            }
            // Required numeric pattern: getField_f yields a double and the C# (int) cast truncates
            // toward zero, so a source value of 2.9 becomes 2 and -2.9 becomes -2.
            _attackRange = (int) haxe.lang.Runtime.getField_f(value, "attackRange", 198141141, true);
            if (haxe.root.Reflect.hasField(value, "attackRangeMax")) {
                _attackRangeMax = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "attackRangeMax", 636244175, true));
            }
            _attackTime = (int) haxe.lang.Runtime.getField_f(value, "attackTime", 119764981, true);
            // Required string pattern: the raw field is fetched with getField and converted with
            // toString rather than cast; desc, icon, name, prefabId and smallIcon take the same
            // route.
            _battleType = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "battleType", 1517674514, true));
            if (haxe.root.Reflect.hasField(value, "burst")) {
                _burst = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "burst", 988919200, true));
            }
            if (haxe.root.Reflect.hasField(value, "burstRange")) {
                _burstRange = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "burstRange", 69532669, true));
            }
            if (haxe.root.Reflect.hasField(value, "burstReload")) {
                _burstReload = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "burstReload", 1753576729, true));
            }
            _cellSize = (int) haxe.lang.Runtime.getField_f(value, "cellSize", 460875651, true);
            if (haxe.root.Reflect.hasField(value, "damageRange")) {
                _damageRange = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "damageRange", 1148949198, true));
            }
            if (haxe.root.Reflect.hasField(value, "deployCost")) {
                _deployCost = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "deployCost", 556560404, true));
            }
            _desc = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
            if (haxe.root.Reflect.hasField(value, "healRange")) {
                _healRange = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "healRange", 712227701, true));
            }
            if (haxe.root.Reflect.hasField(value, "hitHeal")) {
                _hitHeal = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "hitHeal", 1519436059, true));
            }
            _icon = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
            // moveSpeed, and shotDelay further down, take the same truncating route as
            // attackRange, so any fractional part in the source is dropped.
            _moveSpeed = (int) haxe.lang.Runtime.getField_f(value, "moveSpeed", 1060136630, true);
            _name = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
            if (haxe.root.Reflect.hasField(value, "openGraph")) {
                // openGraph is the only optional string: without it in the source _openGraph stays
                // null, unlike the six other string fields, which the constructor assigns
                // unconditionally.
                _openGraph = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "openGraph", 219119396, true));
            }
            _prefabId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "prefabId", 1744026495, true));
            if (haxe.root.Reflect.hasField(value, "projectileSpeed")) {
                _projectileSpeed = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "projectileSpeed", 407925982, true));
            }
            _shotDelay = (int) haxe.lang.Runtime.getField_f(value, "shotDelay", 1383671849, true);
            _smallIcon = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "smallIcon", 1827435488, true));
            if (haxe.root.Reflect.hasField(value, "spread")) {
                _spread = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "spread", 1133691507, true));
            }
            if (haxe.root.Reflect.hasField(value, "targetSearchPeriod")) {
                _targetSearchPeriod = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "targetSearchPeriod", 1768449914, true));
            }
            if (haxe.root.Reflect.hasField(value, "targetUpdatePeriod")) {
                _targetUpdatePeriod = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "targetUpdatePeriod", 82214107, true));
            }
            if (haxe.root.Reflect.hasField(value, "unitDamageRange")) {
                _unitDamageRange = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "unitDamageRange", 1289299626, true));
            }
        }
        
        /// <summary>
        /// Each public property is read-only and forwards to its protected _get_ method; with no
        /// setters, code outside this class and its subclasses cannot change a definition after
        /// construction.
        /// </summary>
        public int? unitDamageRange {
            get { return this._get_unitDamageRange(); }
        }
        
        public int? targetUpdatePeriod {
            get { return this._get_targetUpdatePeriod(); }
        }
        
        public int? targetSearchPeriod {
            get { return this._get_targetSearchPeriod(); }
        }
        
        public int? spread {
            get { return this._get_spread(); }
        }
        
        public string smallIcon {
            get { return this._get_smallIcon(); }
        }
        
        public int shotDelay {
            get { return this._get_shotDelay(); }
        }
        
        public int? projectileSpeed {
            get { return this._get_projectileSpeed(); }
        }
        
        public string prefabId {
            get { return this._get_prefabId(); }
        }
        
        public string openGraph {
            get { return this._get_openGraph(); }
        }
        
        public string name {
            get { return this._get_name(); }
        }
        
        public int moveSpeed {
            get { return this._get_moveSpeed(); }
        }
        
        public string icon {
            get { return this._get_icon(); }
        }
        
        public int? hitHeal {
            get { return this._get_hitHeal(); }
        }
        
        public int? healRange {
            get { return this._get_healRange(); }
        }
        
        public string desc {
            get { return this._get_desc(); }
        }
        
        public int? deployCost {
            get { return this._get_deployCost(); }
        }
        
        public int? damageRange {
            get { return this._get_damageRange(); }
        }
        
        public int cellSize {
            get { return this._get_cellSize(); }
        }
        
        public int? burstReload {
            get { return this._get_burstReload(); }
        }
        
        public int? burstRange {
            get { return this._get_burstRange(); }
        }
        
        public int? burst {
            get { return this._get_burst(); }
        }
        
        public string battleType {
            get { return this._get_battleType(); }
        }
        
        public int attackTime {
            get { return this._get_attackTime(); }
        }
        
        public int? attackRangeMax {
            get { return this._get_attackRangeMax(); }
        }
        
        public int attackRange {
            get { return this._get_attackRange(); }
        }
        
        public int? aggroRange {
            get { return this._get_aggroRange(); }
        }
        
        /// <summary>
        /// Backing fields, written only by the constructor within this class; because they are
        /// protected, a derived class can overwrite them, and the public properties will then
        /// return the new values.
        /// </summary>
        protected int? _aggroRange;
        
        /// <summary>
        /// Non-nullable, unlike _aggroRange and _attackRangeMax on either side of it, so it has no
        /// way to mark an absent entry.
        /// </summary>
        protected int _attackRange;
        
        protected int? _attackRangeMax;
        
        protected int _attackTime;
        
        protected string _battleType;
        
        protected int? _burst;
        
        protected int? _burstRange;
        
        protected int? _burstReload;
        
        protected int _cellSize;
        
        protected int? _damageRange;
        
        protected int? _deployCost;
        
        protected string _desc;
        
        protected int? _healRange;
        
        protected int? _hitHeal;
        
        protected string _icon;
        
        protected int _moveSpeed;
        
        protected string _name;
        
        /// <summary>
        /// The one string field that is left null by design when its entry is missing from the
        /// source.
        /// </summary>
        protected string _openGraph;
        
        protected string _prefabId;
        
        protected int? _projectileSpeed;
        
        protected int _shotDelay;
        
        protected string _smallIcon;
        
        protected int? _spread;
        
        protected int? _targetSearchPeriod;
        
        protected int? _targetUpdatePeriod;
        
        protected int? _unitDamageRange;
        
        /// <summary>
        /// Protected, non-virtual getters that return the backing field unchanged; the public
        /// properties read through them, so a derived class can change what a property returns only
        /// by writing the field, not by overriding a getter.
        /// </summary>
        protected int? _get_aggroRange() {
            return this._aggroRange;
        }
        
        protected int _get_attackRange() {
            return this._attackRange;
        }
        
        protected int? _get_attackRangeMax() {
            return this._attackRangeMax;
        }
        
        protected int _get_attackTime() {
            return this._attackTime;
        }
        
        protected string _get_battleType() {
            return this._battleType;
        }
        
        protected int? _get_burst() {
            return this._burst;
        }
        
        protected int? _get_burstRange() {
            return this._burstRange;
        }
        
        protected int? _get_burstReload() {
            return this._burstReload;
        }
        
        protected int _get_cellSize() {
            return this._cellSize;
        }
        
        protected int? _get_damageRange() {
            return this._damageRange;
        }
        
        protected int? _get_deployCost() {
            return this._deployCost;
        }
        
        protected string _get_desc() {
            return this._desc;
        }
        
        protected int? _get_healRange() {
            return this._healRange;
        }
        
        protected int? _get_hitHeal() {
            return this._hitHeal;
        }
        
        protected string _get_icon() {
            return this._icon;
        }
        
        protected int _get_moveSpeed() {
            return this._moveSpeed;
        }
        
        protected string _get_name() {
            return this._name;
        }
        
        protected string _get_openGraph() {
            return this._openGraph;
        }
        
        protected string _get_prefabId() {
            return this._prefabId;
        }
        
        protected int? _get_projectileSpeed() {
            return this._projectileSpeed;
        }
        
        protected int _get_shotDelay() {
            return this._shotDelay;
        }
        
        protected string _get_smallIcon() {
            return this._smallIcon;
        }
        
        protected int? _get_spread() {
            return this._spread;
        }
        
        protected int? _get_targetSearchPeriod() {
            return this._targetSearchPeriod;
        }
        
        protected int? _get_targetUpdatePeriod() {
            return this._targetUpdatePeriod;
        }
        
        protected int? _get_unitDamageRange() {
            return this._unitDamageRange;
        }
    }
}
