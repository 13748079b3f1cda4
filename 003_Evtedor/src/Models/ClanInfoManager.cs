/*
 * Fetches and caches per-clan info: the clan data, one record per user merged from the member list
 * and the current war roster, and optionally each member's player info. GetClanInfo serves a
 * cached entry unless forced, or unless full data is wanted but the entry has no member records.
 * Otherwise it drops the entry and requests again, reading the player's own clan from shared logic
 * instead of the server. Requests in flight are listed per clan id so StopRequestClanInfo can stop
 * them. Completion clears that list and appends to the cache. Request errors open the reload
 * dialog and never call onDone.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Server;
using Evtedor.Server;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;
using Evtedor.Clans;

namespace Evtedor.Models
{
    public class ClanInfoManager
    {	
        /// <summary>
        /// memberInfos is keyed by userId. GetClanInfo treats a cached entry with any member
        /// records as satisfying a full-data request.
        /// </summary>
        public class ClanInfo
        {
            public string id;
            public ClanDataBase clanData;
            public Dictionary<string, ClanMemberInfo> memberInfos = new Dictionary<string, ClanMemberInfo>();
        }

        /// <summary>
        /// Any of member, warMember and playerInfo may stay null. War-only users have no member,
        /// and playerInfo is set only when full data was requested.
        /// </summary>
        public class ClanMemberInfo
        {
            public string userId;
            public ClanMember member;
            public ClanWarMember warMember;
            public PlayerInfoResult playerInfo;

            public ClanMemberInfo(string userId)
            {
                this.userId = userId;
            }
        }

        /// <summary>
        /// Wraps GetClanInfo as a task that always forces a fresh request. This task never invokes
        /// Error.
        /// </summary>
        public class RequestClanInfoTask : ICommonTask
        {
            private readonly DataCenter _dataCenter;
            private readonly string _clanId;
            private readonly bool _requestFullData;

            public ClanInfo ClanInfo { get; private set; }

            public RequestClanInfoTask(DataCenter dataCenter, string clanId, bool requestFullData) {
                _dataCenter = dataCenter;
                _clanId = clanId;
                _requestFullData = requestFullData;
            }

            public void Start() {
                _dataCenter.ClanManager.GetClanInfo(_clanId, _requestFullData, OnDone, true);
            }

            private void OnDone(ClanInfo clanInfo) {
                ClanInfo = clanInfo;
                // Complete must be set before Start, since it is called unguarded. For the
                // player's own clan without full data, it runs inside Start.
                Complete(this);
            }

            public void Stop() {
                _dataCenter.ClanManager.StopRequestClanInfo(_clanId);
            }

            public Action<ICommonTask> Complete { get; set; }

            public Action<ICommonTask> Error { get; set; }

            public int Priority { get { return 0; } }
        }

        private readonly ISharedLogic _sharedLogic;

        private List<ClanInfo> _cachedClanInfos = new List<ClanInfo>();

        /// <summary>
        /// Maps a clan id to the HTTP requests in flight for it. The entry lasts from the start of
        /// a request until completion or StopRequestClanInfo removes it.
        /// </summary>
        private Dictionary<string, List<HttpRequest>> _clanInfoRequests = new Dictionary<string, List<HttpRequest>>();

        public ClanInfoManager(ISharedLogic sharedLogic) {
            _sharedLogic = sharedLogic;
        }

        public void GetClanInfo(string clanId, bool requestFullData, Action<ClanInfo> onDone, bool forceRequest) {
            ClanInfo cachedInfo = _cachedClanInfos.Find(x => x.id == clanId);
            if (cachedInfo != null) {
                // A cache hit needs no force and either no full-data request or an entry with
                // member records, and a hit calls onDone synchronously. A full-data request for an
                // entry with no members refetches even without force.
                if (requestFullData == false || cachedInfo.memberInfos.Count > 0) {
                    if (!forceRequest) {
                        onDone(cachedInfo);
                        return ;
                    }
                }
                // The stale entry is dropped first, so until the new request completes the clan
                // has no cache entry.
                _cachedClanInfos.Remove(cachedInfo);
            }

            RequestClanInfo(clanId, requestFullData, onDone);
        }

        public ClanInfo GetCachedClanInfo(string clanId) {
            return _cachedClanInfos.FirstOrDefault(x => x.id == clanId);
        }

        private void RequestClanInfo(string clanId, bool requestFullData, Action<ClanInfo> onDone) {
            _clanInfoRequests[clanId] = new List<HttpRequest>();
            // The player's own clan is built from shared logic without a clan request.
            if (_sharedLogic.Clan == null || _sharedLogic.Clan.id != clanId) {
                var clanInfoRequest = new ClanInfoRequest(clanId);
                _clanInfoRequests[clanId].Add(clanInfoRequest);
                clanInfoRequest.Complete += requestIn => {
                    var req = (ClanInfoRequest)requestIn;
                    var clanData = req.Info;
                    CreateClanInfo(clanData, clanId, onDone, requestFullData);
                };
                clanInfoRequest.Error += requestIn => {
                    GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.PlayerInfoError));
                };
                clanInfoRequest.Start();
            }
            else {
                CreateClanInfo(_sharedLogic.Clan, clanId, onDone, requestFullData);
            }
        }

        private void CreateClanInfo(ClanDataBase clanData, string clanId, Action<ClanInfo> onDone, bool requestFullData = true) {
            ClanInfo clanInfo = new ClanInfo();
            clanInfo.id = clanId;
            clanInfo.clanData = clanData;
            // Fill member infos
            foreach (var member in clanInfo.clanData.members.Values) {
                clanInfo.memberInfos[member.userId] = new ClanMemberInfo(member.userId);
                clanInfo.memberInfos[member.userId].member = member;
            }
            // War members missing from the member list get records holding only warMember. Ids
            // present in both lists are merged into one record.
            if (clanInfo.clanData.war != null) {
                foreach (var member in clanData.war.members.Values) {
                    if (clanInfo.memberInfos.ContainsKey(member.userId) == false) {
                        clanInfo.memberInfos[member.userId] = new ClanMemberInfo(member.userId);
                    }
                    clanInfo.memberInfos[member.userId].warMember = member;
                }
            }
            if (requestFullData) {
                // Player info is requested for every gathered userId, war-only ones included.
                // Result ids not yet recorded get new records.
                var playerInfoRequest = RequestPlayerInfos(clanInfo.memberInfos.Keys.ToArray(), results => {
                    // Fill member infos
                    foreach (var result in results) {
                        if (clanInfo.memberInfos.ContainsKey(result.Key) == false) {
                            clanInfo.memberInfos[result.Key] = new ClanMemberInfo(result.Key);
                        }
                        clanInfo.memberInfos[result.Key].playerInfo = result.Value;
                    }

                    _clanInfoRequests.Remove(clanId);
                    _cachedClanInfos.Add(clanInfo);

                    onDone(clanInfo);
                });
                _clanInfoRequests[clanId].Add(playerInfoRequest);
            }
            else {
                // Without full data, the info is cached and onDone is called at once, with no
                // player info request.
                _clanInfoRequests.Remove(clanId);
                _cachedClanInfos.Add(clanInfo);

                onDone(clanInfo);
            }
        }

        /// <summary>
        /// Manually request to stop requests for the clanId
        /// If want to stop them or interrupt them - manually call this method
        /// </summary>
        public void StopRequestClanInfo(string clanId)
        {
            // Clan ids with no pending entry are ignored.
            if (_clanInfoRequests.ContainsKey(clanId) == false)
                return;

            var requests = _clanInfoRequests[clanId];
            foreach (var request in requests)
                request.Stop();

            _clanInfoRequests.Remove(clanId);
        }

        /// <summary>
        /// Returns the started request so the caller can record it for stopping.
        /// </summary>
        private PlayerInfoRequest<PlayerInfoResult> RequestPlayerInfos(string[] users, Action<Dictionary<string, PlayerInfoResult>> onDone) {
            var request = new PlayerInfoRequest<PlayerInfoResult>(users);
            request.Complete += requestIn => {
                var req = (PlayerInfoRequest<PlayerInfoResult>)requestIn;
                var results = req.PlayerInfos;
                onDone(results);
            };
            request.Error += requestIn => {
                GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.PlayerInfoError));
            };
            request.Start();
            return request;
        }
    }
}
