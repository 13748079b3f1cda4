/*
 * Runs as a loading task that checks for a Facebook deep link at startup. When the link names a
 * battle, it downloads that replay and plays it before completing; otherwise it completes at once.
 * A static handler forwards every deep-link result to whichever callback is current. The first
 * result goes to LoadReplayOrFinishTask, which then switches routing to ReloadAppOnReplay, so
 * links that arrive later can reload the app. Download failures and replay errors raise Error
 * rather than Complete.
 */
using JsonFx.Json;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Server;
using Evtedor.Battle.Initialization;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Utils;
using System;
using System.Text;
using System.Collections.Generic;
using Facebook;
using Elravan;
using Evtedor.Social;
using UnityEngine;

namespace Evtedor.Initialization.Tasks
{
    public class FacebookStoryReplayTask : ITask<ILoadingTask>, ILoadingTask
    {
        private readonly GuiManager _guiManager;
        private readonly InitDataCenterTask _dataCenterTask;
        private readonly LoadingQueue _queue;

        private ReplayManager _replayManager;
        private LoadReplayRequest _loadReplayRequest;
        private string _battleId;
        private string _attackerName;
        /// <summary>
        /// Set once the task has completed. ReloadAppOnReplay uses it to decide whether a later
        /// link must reload the app.
        /// </summary>
        private bool _done;

        public FacebookStoryReplayTask( InitDataCenterTask dataCenterTask, GuiManager guiManager, LoadingQueue queue )
        {
            _queue = queue;
            _dataCenterTask = dataCenterTask;
            _guiManager = guiManager;
        }

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }
        public int Priority { get; protected set; }
        public int Weight
        {
            get { return 2; }
        }
        public float Progress
        {
            get { return -1f; }
        }
        public string LoadingText
        {
            get { return null; }
        }
        public string ErrorMsg { get; private set; }

        public string ErrorCode
        {
            get { return "FBSR"; }
        }

        public void Start()
        {
            // The callback is set before GetDeepLink so the first result reaches
            // LoadReplayOrFinishTask.
            FacebookDeepLinkHandler.SetCallback( LoadReplayOrFinishTask );

            // If Facebook is not initialized, the task completes without reading any link.
            if (FB.IsInitialized)
                FB.GetDeepLink( FacebookDeepLinkHandler.Handler );
            else
                OnTaskComplete();
        }

        private void OnTaskComplete()
        {
            // Clearing the id means any link arriving after completion triggers a reload only
            // through _done.
            _battleId = null;
            _done = true;
            if (Complete != null)
                Complete( this );
        }

        private void OnTaskError()
        {
            if (Error != null)
                Error( this );
        }

        private void ReloadAppOnReplay( FBResult fbResult )
        {
            if (!string.IsNullOrEmpty( fbResult.Error ))
                return;

            if (string.IsNullOrEmpty( fbResult.Text ))
                return;

            Debug.Log( "Facebook deep link (ReloadAppOnReplay): " + fbResult.Text );

            var prevId = _battleId;
            // The out argument overwrites _battleId even when parsing fails, in which case it
            // becomes null.
            if (TryParseReplayData( fbResult.Text, out _battleId, out _attackerName ))
            {
                // After completion, any link naming a battle reloads. Before completion, a reload
                // happens only if the new id differs from the one being loaded. For example, while
                // loading "42", a link with "42" does nothing but one with "43" reloads.
                if (_done || prevId != null && prevId != _battleId)
                    GameStateManager.ReloadApp( "facebook og replay" );
            }
        }

        private void LoadReplayOrFinishTask( FBResult fbResult )
        {
            // The switch happens first, so every later deep link, including one during the replay,
            // goes to ReloadAppOnReplay.
            FacebookDeepLinkHandler.SetCallback( ReloadAppOnReplay );

            if (!string.IsNullOrEmpty( fbResult.Error ))
            {
                OnTaskError();
                return;
            }
            else if (string.IsNullOrEmpty( fbResult.Text ))
            {
                OnTaskComplete();
                return;
            }

            Debug.Log( "Facebook deep link (LoadReplayOrFinishTask): " + fbResult.Text );

            // A link without a battleId parameter completes the task without a replay.
            if (TryParseReplayData( fbResult.Text, out _battleId, out _attackerName ))
                LoadReplayData( _battleId );
            else
                OnTaskComplete();
        }

        private void LoadReplayData( string battleId )
        {
            _loadReplayRequest = new LoadReplayRequest( battleId );
            _loadReplayRequest.Complete += OnLoadingReplayComplete;
            _loadReplayRequest.Error += OnLoadingReplayError;

            _loadReplayRequest.Start();
        }

        private void OnLoadingReplayComplete( HttpRequest request )
        {
            _loadReplayRequest.Complete -= OnLoadingReplayComplete;
            _loadReplayRequest.Error -= OnLoadingReplayError;

            IReplayDataProvider dataProvider;
            // With no dialog returned, the replay starts from dataProvider. With a dialog, the
            // task completes only when that dialog is closed.
            var dialog = GuiManagerTools.DeserializeReplayOrShowDialog( _guiManager, request.ResponseBody, out dataProvider );
            if (dialog == null)
            {
                //ReplayManager manages GUI itself
                StartReplay(dataProvider);
            }
            else
            {
                dialog.OnCloseCallback += OnTaskComplete;
            }
        }

        private void OnLoadingReplayError( HttpRequest request )
        {
            _loadReplayRequest.Complete -= OnLoadingReplayComplete;
            _loadReplayRequest.Error -= OnLoadingReplayError;

            OnTaskError();
        }

        /// <summary>
        /// Characters before the first '?' are skipped. After it, '=' starts a value, '&amp;'
        /// stores the pair and starts a new key, and anything else is appended to the key or value.
        /// A repeated key keeps its last value. A second '=' restarts the value. A key followed by
        /// '&amp;' with no '=' leaves value null, so ToString throws and the method returns false.
        /// </summary>
        private bool TryParseReplayData( string uri, out string battleId, out string attacker )
        {
            var queryParams = new Dictionary<string, string>();
            var querySetStarted = false;
            StringBuilder key = null, value = null;

            try
            {
                foreach (var c in uri)
                {
                    if (querySetStarted)
                    {
                        switch (c)
                        {
                            case '&':
                                queryParams[key.ToString()] = value.ToString();
                                key = new StringBuilder();
                                value = null;
                                continue;
                            case '=':
                                value = new StringBuilder();
                                continue;
                            default:
                                if (value == null)
                                    key.Append( c );
                                else
                                    value.Append( c );
                                continue;
                        }
                    }

                    if (c == '?')
                    {
                        querySetStarted = true;
                        key = new StringBuilder();
                    }
                }

                // Stores the final pair, which has no trailing '&', but only if it had an '='.
                if (key != null && value != null)
                    queryParams[key.ToString()] = value.ToString();

                battleId = queryParams.ContainsKey( "battleId" ) ? queryParams["battleId"] : null;

                // "%3D" is turned back into '=' before base64 and UTF-8 decoding. An invalid
                // attacker value throws, which makes the whole parse return false even when
                // battleId is present.
                attacker = queryParams.ContainsKey( "attacker" )
                    ? Encoding.UTF8.GetString( Convert.FromBase64String( queryParams["attacker"].Replace("%3D", "=") ) )
                    : null;

                return battleId != null;
            }
            catch (Exception)
            {
                battleId = null;
                attacker = null;
                return false;
            }
        }

        private void StartReplay( IReplayDataProvider dataProvider )
        {
            // End and both Error handlers are attached before Init, so events raised during Init
            // are still handled.
            _replayManager = new ReplayManager( _guiManager, _dataCenterTask.DataCenter );
            _replayManager.End += OnReplayComplete;
            // A replay error tears down the replay manager and then raises Error.
            _replayManager.Error += UninitReplayManager;
            _replayManager.Error += OnTaskError;
            _replayManager.Init( dataProvider, Locale.TryGet( "exit_dialog_title" ), _attackerName );
        }

        /// <summary>
        /// Tears down a running replay and stops any pending replay download.
        /// </summary>
        public void Stop()
        {
            UninitReplayManager();
        }

        private void UninitReplayManager()
        {
            if (_replayManager != null)
            {
                // Only the Error handlers are detached here. Nulling the field makes a second call
                // skip the manager.
                _replayManager.Error -= UninitReplayManager;
                _replayManager.Error -= OnTaskError;
                _replayManager.Uninit();
                _replayManager = null;
            }

            // The request reference stays set after a finished download, so Stop is called on it
            // here too.
            if (_loadReplayRequest != null)
                _loadReplayRequest.Stop();
            _loadReplayRequest = null;
        }

        private void OnReplayComplete()
        {
            UninitReplayManager();
            //here we try to show loading screen without changing game state...
            var loadingScreen = _guiManager.Show<ScreenLoading>( 0, true );
            // The loading screen is tied to the queue's progress before Complete lets the queue
            // move on.
            loadingScreen.SetProgressProvider( _queue , false);
            OnTaskComplete();
        }

        /// <summary>
        /// Lets the task change its target without handing Facebook a new delegate. The field is
        /// static, so the last SetCallback from any instance wins.
        /// </summary>
        private static class FacebookDeepLinkHandler
        {
            private static FacebookDelegate _callback;

            public static void SetCallback( FacebookDelegate callback )
            {
                _callback = callback;
            }

            public static void Handler( FBResult result )
            {
                if (_callback != null)
                    _callback( result );
            }
        }
    }
}
