using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// The tutorial's stages (defs tutorial.stageId: nextStage, mainTutor, actions). The running stage is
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
		
		
		/// <summary>
		/// A stage set while another runs waits in self.tutorialStagesWaiting until that one ends.
		/// </summary>
		public virtual void setTutorStage(string name) {
			if (this.isTutorDone(name)) {
				return;
			}
			
			object running = this.context.storage._get(path("self", "tutorialStage"));
			if (running != null && global::haxe.lang.Runtime.toString(running) != name) {
				this.addToList("tutorialStagesWaiting", name);
			}
			else {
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
			this.addToList("tutorialSessionListeners", name);
		}
		
		
		public virtual void addToList(string list, string name) {
			global::haxe.root.Array waiting = (global::haxe.root.Array) this.context.storage._get(path("self", list));
			waiting = waiting == null ? new global::haxe.root.Array<object>(new object[]{}) : (global::haxe.root.Array) global::elravan.core.CopyObject.copyObjectDynamic(waiting);
			if (waiting.indexOf(name, null) == -1) {
				waiting.push(name);
				this.context.storage._set(path("self", list), waiting);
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
		/// Tutorial commands: skipTutorStage, which moves the tutorial on, and the commands the
		/// running stage's actions (defs tutorial.stage.actions: name, execute, args) take over.
		/// </summary>
		public virtual bool IsTutorialAction(string name, global::haxe.root.Array args) {
			return name == "skipTutorStage" || this.stageAction(name) != null;
		}
		
		
		/// <summary>
		/// skipTutorStage ends the running stage and starts its nextStage; a stage's action runs
		/// the command it names in execute (else the same command) with the arguments it fixes.
		/// </summary>
		public virtual object ExecuteAction(double time, string name, global::haxe.root.Array args) {
			if (name == "skipTutorStage") {
				this.advanceStage();
				return null;
			}
			
			object action = this.stageAction(name);
			global::haxe.root.Array actionArgs = args.slice(0, null);
			object fixedArgs = field(action, "args");
			global::haxe.root.Array indexes = fixedArgs == null ? new global::haxe.root.Array<object>(new object[]{}) : global::haxe.root.Reflect.fields(fixedArgs);
			for (int i = 0; i < indexes.length; i++) {
				string index = global::haxe.lang.Runtime.toString(indexes.__get(i));
				object value = field(fixedArgs, index);
				object number = global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(value));
				actionArgs.__set(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(index)), number ?? value);
			}
			
			string execute = global::haxe.lang.Runtime.toString(field(action, "execute"));
			return ((global::evtedor.Commands) this.context.commands)._execute(string.IsNullOrEmpty(execute) ? name : execute, actionArgs);
		}
		
		
		public virtual object stageAction(string name) {
			object stage = this.context.storage._get(path("self", "tutorialStage"));
			global::haxe.root.Array actions = stage == null ? null : (global::haxe.root.Array) this.context.defs._get(path("tutorial", global::haxe.lang.Runtime.toString(stage), "actions"));
			for (int i = 0; actions != null && i < actions.length; i++) {
				if (global::haxe.lang.Runtime.toString(field(actions.__get(i), "name")) == name) {
					return actions.__get(i);
				}
			}
			
			return null;
		}
		
		
		/// <summary>
		/// The running stage is done and its nextStage runs, else the first stage that waited;
		/// after the last stage of the main tutorial the session that finished it is kept.
		/// </summary>
		public virtual void advanceStage() {
			object stage = this.context.storage._get(path("self", "tutorialStage"));
			if (stage == null) {
				return;
			}
			
			object def = this.context.defs._get(path("tutorial", global::haxe.lang.Runtime.toString(stage)));
			this.completeStage(global::haxe.lang.Runtime.toString(stage));
			if (field(def, "nextStage") != null) {
				this.setTutorStage(global::haxe.lang.Runtime.toString(field(def, "nextStage")));
			}
			else if (global::haxe.lang.Runtime.toBool(field(def, "mainTutor") ?? false)) {
				this.context.storage._set(path("self", "tutorDoneSessionNumber"), toInt(this.context.storage._get(path("self", "sessionNumber"))));
			}
			
			global::haxe.root.Array waiting = (global::haxe.root.Array) this.context.storage._get(path("self", "tutorialStagesWaiting"));
			if (waiting != null && this.context.storage._get(path("self", "tutorialStage")) == null) {
				this.context.storage._delete(path("self", "tutorialStagesWaiting"));
				for (int i = 0; i < waiting.length; i++) {
					this.setTutorStage(global::haxe.lang.Runtime.toString(waiting.__get(i)));
				}
			}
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
			this.advanceStage();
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
