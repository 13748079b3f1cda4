using Elravan.Common;
using Elravan.Server;
using Evtedor.Chat;
using Evtedor.Clans;
using Evtedor.GlobalMap;
using Evtedor.Gui;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Views.Common;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor
{
    /// <summary>
    /// The client's models and views of the player's world, built once over the shared logic and
    /// handed to the screens.
    /// </summary>
    public class DataCenter
    {
        private readonly ISharedLogic _logic;
        private readonly GuiManager _guiManager;

        /// <summary>
        /// Built before the player's state is set: the models follow it from DataInited on, and
        /// the map model and view are started so the base's items come with the state. What
        /// reads the state when made is made once it is set.
        /// </summary>
        public DataCenter(ISharedLogic logic, GuiManager guiManager, GameObject globalMap)
        {
            _logic = logic;
            _guiManager = guiManager;
            PlayerModel = new PlayerModel(logic);
            MapModel = new MapModel(logic, this);
            HeroesModel = new HeroesModel(logic, this);
            GlobalMapModel = new GlobalMapModel(logic, this);
            ResearchModel = new ResearchModel(logic);
            SquadsModel = new SquadsModel(logic, this);
            RestrictionManager = new RestrictionManager(PlayerModel, MapModel, GlobalMapModel);
            InboxModel = new InboxModel(logic, guiManager);
            Tournament = new TournamentModel(this, logic);
            Tutorial = new TutorialModel(logic, guiManager, this);
            Chat = new ChatRoom();
            BuffModel = new BuffModel(logic);
            DailyQuests = new DailyQuestsModel(logic);
            MapView = new MapView(this, guiManager);
            LocationView = new LocationView(MapModel, PlayerModel);
            LocationView.Init(this, guiManager);
            GlobalMapView = new GlobalMapView(this, guiManager, logic.GlobalTicks);
            GlobalMapView.Init(globalMap);
            ClanGlobalMapView = new ClanGlobalMapView(logic, this, guiManager);
            MapModel.Init(null);
            MapView.Init(false);
            logic.DataInited += OnDataInited;
        }

        private void OnDataInited(GameData data)
        {
            _logic.DataInited -= OnDataInited;
            BattleReportsManager = new BattleReportsManager(_logic);
            ClanManager = new ClanManager(_logic, this, _guiManager, _logic.GlobalTicks, BattleReportsManager);
            ServerCommandsManager = new ServerCommandsManager(_logic, this, _guiManager);
            Achievements = new AchievementsModel(_logic);
            InboxModel.Init();
            DailyQuests.Start();
        }

        public DefData Defs
        {
            get { return _logic.Defs; }
        }

        public GameData Data
        {
            get { return _logic.Data; }
        }

        public TimeProvider TimeProvider
        {
            get { return _logic.TimeProvider; }
        }

        public PlayerModel PlayerModel { get; private set; }
        public MapModel MapModel { get; private set; }
        public HeroesModel HeroesModel { get; private set; }
        public GlobalMapModel GlobalMapModel { get; private set; }
        public ResearchModel ResearchModel { get; private set; }
        public SquadsModel SquadsModel { get; private set; }
        public RestrictionManager RestrictionManager { get; private set; }
        public InboxModel InboxModel { get; private set; }
        public BattleReportsManager BattleReportsManager { get; private set; }
        public ClanManager ClanManager { get; private set; }
        public ServerCommandsManager ServerCommandsManager { get; private set; }
        public TournamentModel Tournament { get; private set; }
        public TutorialModel Tutorial { get; private set; }
        public ChatRoom Chat { get; private set; }
        public BuffModel BuffModel { get; private set; }
        public DailyQuestsModel DailyQuests { get; private set; }
        public AchievementsModel Achievements { get; private set; }
        public MapView MapView { get; private set; }
        public LocationView LocationView { get; private set; }
        public GlobalMapView GlobalMapView { get; private set; }
        public ClanGlobalMapView ClanGlobalMapView { get; private set; }

        /// <summary>
        /// Once the game has started: the chat signs in with the session, and the clan's model
        /// goes on from the start (its weekly logs cleaned, its last war's result applied).
        /// </summary>
        public void OnInitializerDone(string sessionId, ProcessingQueue queue)
        {
            Chat.Init(_logic, sessionId);
            ClanManager.OnInitializationComplete();
        }
    }
}
