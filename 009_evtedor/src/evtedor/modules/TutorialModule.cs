using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// The tutorial's stages (defs tutorial.stageId: action, args). The running stage is
	/// self.tutorialStage, the finished ones self.tutorialStagesDone; stages wait for the next
	/// session in self.tutorialSessionListeners. The listeners in _TutorialModule start stages on
	/// map, player level and battle changes.
	/// </summary>
	public class TutorialModule : global::haxe.lang.HxObject {
		public TutorialModule(global::evtedor.Context context) {
			this.context = context;
			this.battleListener = new global::evtedor.modules._TutorialModule.TutorialBattleListener(context);
			context.mapStorage.addChangeListener(new global::evtedor.modules._TutorialModule.TutorialListener(context));
			context.modules.player.changeHandler.addListener(new global::evtedor.modules._TutorialModule.PlayerLevelTutorialListener(context));
		}
		
		
		public global::evtedor.Context context;
		
		public global::evtedor.modules._TutorialModule.TutorialBattleListener battleListener;
		
		public virtual bool isTutorDone(string name) {
			global::haxe.root.Array done = (global::haxe.root.Array) this.context.storage._get(path("self", "tutorialStagesDone"));
			return done != null && done.indexOf(name, null) != -1;
		}
		
		
		public virtual void setTutorStage(string name) {
			if (!this.isTutorDone(name)) {
				this.context.storage._set(path("self", "tutorialStage"), name);
			}
		}
		
		
		/// <summary>
		/// Starts the stage only when it is not done and no other stage runs.
		/// </summary>
		public virtual void tryStartTutorStage(string name) {
			if (this.context.storage._get(path("self", "tutorialStage")) == null) {
				this.setTutorStage(name);
			}
		}
		
		
		public virtual void completeStage(string name) {
			global::haxe.root.Array done = (global::haxe.root.Array) this.context.storage._get(path("self", "tutorialStagesDone"));
			done = done == null ? new global::haxe.root.Array<object>(new object[]{}) : (global::haxe.root.Array) global::elravan.core.CopyObject.copyObjectDynamic(done);
			if (done.indexOf(name, null) == -1) {
				done.push(name);
				this.context.storage._set(path("self", "tutorialStagesDone"), done);
			}
			
			if (global::haxe.lang.Runtime.toString(this.context.storage._get(path("self", "tutorialStage"))) == name) {
				this.context.storage._delete(path("self", "tutorialStage"));
			}
		}
		
		
		public virtual void AddSessionListener(string name) {
			global::haxe.root.Array waiting = (global::haxe.root.Array) this.context.storage._get(path("self", "tutorialSessionListeners"));
			waiting = waiting == null ? new global::haxe.root.Array<object>(new object[]{}) : (global::haxe.root.Array) global::elravan.core.CopyObject.copyObjectDynamic(waiting);
			if (waiting.indexOf(name, null) == -1) {
				waiting.push(name);
				this.context.storage._set(path("self", "tutorialSessionListeners"), waiting);
			}
		}
		
		
		/// <summary>
		/// A new session starts the stages that waited for it, then those defs
		/// tutorialSessionListeners name.
		/// </summary>
		public virtual void SessionStart() {
			global::haxe.root.Array waiting = (global::haxe.root.Array) this.context.storage._get(path("self", "tutorialSessionListeners"));
			if (waiting != null) {
				this.context.storage._delete(path("self", "tutorialSessionListeners"));
				for (int i = 0; i < waiting.length; i++) {
					this.tryStartTutorStage(global::haxe.lang.Runtime.toString(waiting.__get(i)));
				}
			}
			
			global::haxe.root.Array fromDefs = (global::haxe.root.Array) this.context.defs._get(path("tutorialSessionListeners"));
			for (int i = 0; fromDefs != null && i < fromDefs.length; i++) {
				this.tryStartTutorStage(global::haxe.lang.Runtime.toString(fromDefs.__get(i)));
			}
		}
		
		
		/// <summary>
		/// A command is the running stage's action when the stage's def names it.
		/// </summary>
		public virtual bool IsTutorialAction(string name, global::haxe.root.Array args) {
			object stage = this.context.storage._get(path("self", "tutorialStage"));
			return stage != null && global::haxe.lang.Runtime.toString(this.context.defs._get(path("tutorial", global::haxe.lang.Runtime.toString(stage), "action"))) == name;
		}
		
		
		/// <summary>
		/// Runs the stage's action as the command it is, then the stage is done.
		/// </summary>
		public virtual object ExecuteAction(double time, string name, global::haxe.root.Array args) {
			string stage = global::haxe.lang.Runtime.toString(this.context.storage._get(path("self", "tutorialStage")));
			object result = ((global::evtedor.Commands) this.context.commands)._execute(name, args);
			this.completeStage(stage);
			return result;
		}
		
		
		public virtual void setStrengthenTutorComplete() {
			if (global::haxe.lang.Runtime.toString(this.context.storage._get(path("self", "tutorialStage"))) == "strengthenSquad0") {
				this.completeStage("strengthenSquad0");
			}
		}
		
		
		/// <summary>
		/// Tells the battle listener how the battle that just ended went.
		/// </summary>
		public virtual void battleEndListener(global::haxe.root.Array actions, int duration) {
			global::evtedor.modules.BattleModule battle = this.context.modules.battle;
			this.battleListener.battleEnd(battle.lastCellId, battle.lastWin);
			if (battle.lastWin && battle.lastCellId != null) {
				this.battleListener.cellCaptured(battle.lastCellId);
			}
		}
		
		
		public virtual void battleRetreat() {
			this.battleListener.tryStartStrengthenSquadTutor();
		}
		
		
		public virtual void cellOpened() {
			this.battleListener.tryStartOpenGlobalMapTutor();
		}
		
		
		public virtual void shieldOff() {
			this.tryStartTutorStage("shieldOff0");
		}
		
		
		public virtual void AddTutorialBattleCoins() {
			this.addCoinsOnce("tutorialBattleCoins");
		}
		
		
		public virtual void AddTutorialOpenCellCoins() {
			this.addCoinsOnce("tutorialOpenCellCoins");
		}
		
		
		/// <summary>
		/// The tutorial's coins (defs commonVariables.name, resources), given once each.
		/// </summary>
		public virtual void addCoinsOnce(string name) {
			object coins = this.context.defs._get(path("commonVariables", name));
			if (coins == null || this.isTutorDone(name)) {
				return;
			}
			
			this.context.modules.player.addResources(coins, global::evtedor.ResourceChangeReason.Tutorial);
			this.completeStage(name);
		}
		
		
		public virtual void skipTutorial(double time) {
			object stage = this.context.storage._get(path("self", "tutorialStage"));
			if (stage != null) {
				this.completeStage(global::haxe.lang.Runtime.toString(stage));
			}
		}
		
		
		public virtual void skipAllTutorials(double time) {
			object stages = this.context.defs._get(path("tutorial"));
			global::haxe.root.Array names = stages == null ? new global::haxe.root.Array<object>(new object[]{}) : global::haxe.root.Reflect.fields(stages);
			for (int i = 0; i < names.length; i++) {
				this.completeStage(global::haxe.lang.Runtime.toString(names.__get(i)));
			}
			
			this.skipTutorial(time);
			this.context.storage._set(path("self", "tutorDoneSessionNumber"), toInt(this.context.storage._get(path("self", "sessionNumber"))));
		}
	}
}
