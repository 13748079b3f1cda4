using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Server;
using Evtedor.Clans.Data;
using Evtedor.Server;
using Evtedor.SharedLogic;
using Evtedor.Social;

namespace Evtedor
{
    /// <summary>
    /// The public info of other players, asked of the server by user id (PlayerInfoRequest) and
    /// kept once loaded, and the top lists: the global, regional and tournament tops are asked of
    /// the server (its players' top), best rating first. Friends come from a social network; no
    /// network is logged in here, so the friends top stays unloaded (null).
    /// </summary>
    public class PlayerInfoManager
    {
        /// <summary>
        /// A load of player info a screen waits for; stopping its queue drops the answer.
        /// </summary>
        public interface IRatingTask : ITask<IRatingTask>
        {
        }

        private readonly ISharedLogic _logic;
        private readonly Dictionary<string, PlayerInfoResult> _infos = new Dictionary<string, PlayerInfoResult>();
        private List<PlayerGameData> _friendsTop;
        private List<ClanDonateMemberData> _donateTop;
        private List<ClanSpeedupMemberData> _speedupTop;

        public event Action FriendsLoaded;
        public event Action<List<PlayerGameData>> GlobalTopLoaded;
        public event Action<List<PlayerGameData>> RegionalTopLoaded;

        public PlayerInfoManager(ISharedLogic logic)
        {
            _logic = logic;
        }

        /// <summary>
        /// Null until the friends of a logged in social network are loaded.
        /// </summary>
        public List<PlayerGameData> GetFriendsTop()
        {
            return _friendsTop;
        }

        public void GetGlobalTop()
        {
            LoadTop(new List<IHttpField>(), top =>
            {
                if (GlobalTopLoaded != null)
                {
                    GlobalTopLoaded(top);
                }
            });
        }

        public void GetRegionalTop()
        {
            LoadTop(new List<IHttpField> { new HttpVariable("region", _logic.Data.self.player.region) }, top =>
            {
                if (RegionalTopLoaded != null)
                {
                    RegionalTopLoaded(top);
                }
            });
        }

        /// <summary>
        /// The players of the tournament, best rating first.
        /// </summary>
        public TaskQueue<IRatingTask> GetTournamentTop(string tournamentId, Action<List<PlayerGameData>> loaded)
        {
            return LoadTop(new List<IHttpField> { new HttpVariable("tournamentId", tournamentId) }, loaded);
        }

        /// <summary>
        /// Builds one row for each member of the clan from its info, loaded from the server for
        /// the members not known yet (for all when forced). A member the server doesn't know is
        /// left out.
        /// </summary>
        public TaskQueue<IRatingTask> GetClanMemberTop<TData, TMember>(string clanId, IDictionary<string, TMember> members, bool forceUpdate,
            Func<PlayerGameData, TMember, TData> create, Action<List<TData>> loaded)
        {
            var userIds = members.Keys.ToList();
            return Load(userIds, forceUpdate, () =>
            {
                var list = new List<TData>();
                foreach (var pair in members)
                {
                    PlayerInfoResult info;
                    if (_infos.TryGetValue(pair.Key, out info))
                    {
                        list.Add(create(new PlayerGameData(pair.Key, info), pair.Value));
                    }
                }
                loaded(list);
            });
        }

        /// <summary>
        /// The own clan's members with what they donated this week, the most first; kept until the
        /// donations change (needUpdate).
        /// </summary>
        public TaskQueue<IRatingTask> GetClanDonateTop(bool needUpdate, Action<List<ClanDonateMemberData>> loaded)
        {
            if (!needUpdate && _donateTop != null)
            {
                return Load(new List<string>(), false, () => loaded(_donateTop));
            }
            var userIds = ClanMemberIds();
            return Load(userIds, needUpdate, () =>
            {
                _donateTop = new List<ClanDonateMemberData>();
                foreach (var userId in userIds.Where(_infos.ContainsKey))
                {
                    var info = _infos[userId];
                    _donateTop.Add(new ClanDonateMemberData(userId, info) { WeekDonateExp = info.ClanDonateExp });
                }
                _donateTop.Sort((a, b) => -a.CompareTo(b));
                loaded(_donateTop);
            });
        }

        /// <summary>
        /// The own clan's members with the time of the speedups they gave this week (the clan keeps
        /// only this week's speedup log), the most first; kept until the log changes (needUpdate).
        /// </summary>
        public TaskQueue<IRatingTask> GetClanSpeedupTop(bool needUpdate, Action<List<ClanSpeedupMemberData>> loaded)
        {
            if (!needUpdate && _speedupTop != null)
            {
                return Load(new List<string>(), false, () => loaded(_speedupTop));
            }
            var userIds = ClanMemberIds();
            return Load(userIds, needUpdate, () =>
            {
                var logs = _logic.Clan != null && _logic.Clan.speedupLogs != null ? _logic.Clan.speedupLogs : new lanvetor.evtedor.clanData.SpeedupLog[0];
                _speedupTop = new List<ClanSpeedupMemberData>();
                foreach (var userId in userIds.Where(_infos.ContainsKey))
                {
                    _speedupTop.Add(new ClanSpeedupMemberData(userId, _infos[userId])
                    {
                        WeekSpeedupAmount = logs.Where(log => log.userId == userId).Sum(log => log.amount)
                    });
                }
                _speedupTop.Sort((a, b) => -a.CompareTo(b));
                loaded(_speedupTop);
            });
        }

        private List<string> ClanMemberIds()
        {
            return _logic.Clan != null && _logic.Clan.members != null ? _logic.Clan.members.Keys.ToList() : new List<string>();
        }

        /// <summary>
        /// Asks the server for the players' top the fields name; the list holds the players it
        /// answered, best rating first, and is empty when the request fails.
        /// </summary>
        private TaskQueue<IRatingTask> LoadTop(List<IHttpField> fields, Action<List<PlayerGameData>> loaded)
        {
            var top = new List<PlayerGameData>();
            var queue = new TaskQueue<IRatingTask>();
            queue.Add(new PlayerInfoTask(new PlayerInfoRequest<PlayerInfoResult>(UrlType.PlayerTop, "Players Top Request", fields), _infos,
                infos => top.AddRange(infos.Select(pair => new PlayerGameData(pair.Key, pair.Value)))));
            queue.Complete += task =>
            {
                top.Sort((a, b) => -a.CompareTo(b));
                loaded(top);
            };
            queue.Start();
            return queue;
        }

        /// <summary>
        /// Asks the server for the users not known yet (all of them when forced) and calls done
        /// once the answer is kept, or at once when nothing is to be asked. A failed request leaves
        /// what was known.
        /// </summary>
        private TaskQueue<IRatingTask> Load(List<string> userIds, bool force, Action done)
        {
            var queue = new TaskQueue<IRatingTask>();
            var missing = userIds.Where(id => force || !_infos.ContainsKey(id)).ToArray();
            if (missing.Length > 0)
            {
                queue.Add(new PlayerInfoTask(new PlayerInfoRequest<PlayerInfoResult>(missing), _infos, null));
            }
            queue.Complete += task => done();
            queue.Start();
            return queue;
        }

        private class PlayerInfoTask : IRatingTask
        {
            private readonly Dictionary<string, PlayerInfoResult> _infos;
            private readonly Action<Dictionary<string, PlayerInfoResult>> _answered;
            private PlayerInfoRequest<PlayerInfoResult> _request;

            public PlayerInfoTask(PlayerInfoRequest<PlayerInfoResult> request, Dictionary<string, PlayerInfoResult> infos,
                Action<Dictionary<string, PlayerInfoResult>> answered)
            {
                _request = request;
                _infos = infos;
                _answered = answered;
            }

            public Action<IRatingTask> Complete { get; set; }
            public Action<IRatingTask> Error { get; set; }

            public int Priority
            {
                get { return 0; }
            }

            public void Start()
            {
                _request.Complete += OnRequestComplete;
                _request.Error += OnRequestError;
                _request.Start();
            }

            public void Stop()
            {
                if (_request != null)
                {
                    _request.Stop();
                    _request = null;
                }
            }

            private void OnRequestComplete(HttpRequest request)
            {
                foreach (var pair in _request.PlayerInfos)
                {
                    _infos[pair.Key] = pair.Value;
                }
                if (_answered != null)
                {
                    _answered(_request.PlayerInfos);
                }
                _request = null;
                if (Complete != null)
                {
                    Complete(this);
                }
            }

            private void OnRequestError(HttpRequest request)
            {
                _request = null;
                if (Error != null)
                {
                    Error(this);
                }
            }
        }
    }
}
