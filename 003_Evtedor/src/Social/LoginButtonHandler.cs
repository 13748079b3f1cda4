/*
 * Handles the login button as a toggle. A logged-out platform starts a login. Game Center logs out
 * directly. Other platforms ask for confirmation in a yes/no dialog that names the platform, and
 * log out only on Yes.
 */
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Social;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using UnityEngine;

namespace Evtedor.Social
{
    public class LoginButtonHandler
    {

        public static void Process( SocialPlatform platform, GuiManager guiManager )
        {
            if (!SocialManager.Instance.IsLoggedIn( platform ))
            {
                SocialManager.Instance.Login( platform, true );
                return;
            }

            if (platform == SocialPlatform.GameCenter)
            {
                //other social networks provide smarter logout services
                SocialManager.Instance.Logout( platform );
                return;
            }

            var yesnoDialog = guiManager.Show<SimpleDialog>( DisplayMode.Modal, true );

            // Game Center already returned above, so here Facebook gets its own label and any
            // other platform gets the "social_google" label.
            var platformString = platform == SocialPlatform.Facebook
                                     ? Locale.TryGet( "social_facebook" )
                                     : platform == SocialPlatform.GameCenter
                                           ? Locale.TryGet( "social_game_center" )
                                           :  Locale.TryGet( "social_google" );

            yesnoDialog.InitYesNoDialogWithArgs("logout_title", "logout_message", "yes_button", "no_button", platformString);
            
            // The lambda captures platform, so Yes logs out of the platform the button was pressed
            // for.
            yesnoDialog.OnYesCallback += () => SocialManager.Instance.Logout( platform );
        }
    }
}
