/*
 * Runs the Facebook friend-invite flow. Init subscribes to the social manager's FriendsInvited
 * event and prepares the button. A button click opens the invite dialog, or starts a login first
 * when the player is not logged in. When invites come back, the JSON result is parsed and recently
 * invited ids are filtered out using a PlayerPrefs record. Only the remaining ids are sent as a
 * command. Dispose removes the event subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using Elravan.Gui;
using Elravan.Social;
using Elravan.SharedLogic;
using Evtedor.Gui.Controllers.Elements;
using evtedor.lanvetor;
using lanvetor.evtedor.defData;
using evtedor.lanvetor.stateTypes;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    public class InviteDialog : GuiController
    {
        [SerializeField]
        private FacebookButton _button;

        public virtual void Init()
        {
            // Removing the handler before adding it keeps a single subscription when Init runs
            // more than once.
            SocialManager.Instance.FriendsInvited -= OnFbFriendsInvited;
            SocialManager.Instance.FriendsInvited += OnFbFriendsInvited;

            _button.InitInvite( _logic );
        }

        public void FacebookBtnClicked()
        {
            if (SocialManager.Instance.IsLoggedIn( SocialPlatform.Facebook ))
            {
                SocialManager.Instance.InviteFriends( SocialPlatform.Facebook );
            }
            else
            {
                SocialManager.Instance.Login( SocialPlatform.Facebook, true );
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            _button.Dispose();
            SocialManager.Instance.FriendsInvited -= OnFbFriendsInvited;
        }

        protected virtual void OnFbFriendsInvited( SocialPlatform platform, object data )
        {
            // This throw sits outside the try, so a non-Facebook result propagates instead of
            // showing the failure dialog.
            if (platform != SocialPlatform.Facebook)
                throw new Exception( "Only FB invites supported" );

            try
            {
                var result = JsonReader.Deserialize<FbInviteResult>(data as string);
                // A cancelled invite returns before the stored record is read or rewritten.
                if (result != null && result.Cancelled)
                    return;
                
                if (result == null || string.IsNullOrEmpty( result.RequestId ))
                    throw new Exception( "Error parsing FB Invite result" );

                const long validityRange = 300000;

                var issueTime = _logic.TimeProvider.GetTime();
                var jsonString = PlayerPrefs.GetString( "invitedFriends", "{}" );

                // The stored record maps user id to the time it was invited. Only entries still
                // within validityRange of now are copied forward.
                var expired = JsonReader.Deserialize<Dictionary<string, long>>(jsonString);
                var notExpired = new Dictionary<string, long>();
                foreach(var kv in expired)
                {
                    // For example, an entry stored at 1000 is kept while issueTime is below 301000
                    // and dropped from then on.
                    if (kv.Value + validityRange > issueTime)
                        notExpired.Add( kv.Key, kv.Value );
                }

                // Ids invited inside the window get no new command. If every id is filtered, no
                // command is sent at all.
                var secuedIds = result.UserIds.Where( id => !notExpired.ContainsKey( id ) ).ToArray();
                if (secuedIds.Length > 0)
                {
                    _logic.Commands.InviteFbFriends( result.RequestId, secuedIds );

                    foreach( var id in secuedIds)
                        notExpired.Add( id, issueTime );
                }

                // The pruned map is saved even when no id was new, so expired entries are removed
                // from PlayerPrefs.
                PlayerPrefs.SetString( "invitedFriends", JsonWriter.Serialize( notExpired ) );
                PlayerPrefs.Save();
            }
            catch (Exception)
            {
                var notification = _guiManager.Show<SimpleDialog>( DisplayMode.Modal, true );
                notification.InitOkDialog("invite_friends_failed_title", "invite_friends_failed_text", "ok_button");

                // Any failure inside the try, including a thrown command, also clears the whole
                // record.
                PlayerPrefs.DeleteKey( "invitedFriends" );
            }
        }

        /// <summary>
        /// Maps the invite JSON fields "request", "to" and "cancelled".
        /// </summary>
        class FbInviteResult
        {
            [JsonName("request")]
            public string RequestId { get;set;}
            [JsonName("to")]
            public string[] UserIds { get;set;}
            [JsonName("cancelled")]
            public bool Cancelled { get;set;}
        }

    }

}
