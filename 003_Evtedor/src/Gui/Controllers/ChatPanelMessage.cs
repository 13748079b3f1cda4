/*
 * Renders one chat message into a text label by choosing one of three serialized format strings.
 * In each format, {0} is filled with the sender name and {1} with the message text.
 */
using Evtedor.Chat;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	public class ChatPanelMessage : MonoBehaviour
	{
		[SerializeField]
		private Text _text;
		[SerializeField]
		private string _format;
		[SerializeField]
		private string _formatForPlayer;
		[SerializeField]
		private string _formatSpecial;
		
		private ChatMessage _chatMessage;

		public void Init(ChatMessage chatMessage, string userId)
		{
			this._chatMessage = chatMessage;
			
			string message = this._format;
			string name = this._chatMessage.Name;
			string text = this._chatMessage.Text;

			// A message with arguments is formatted as special. Its name and text are locale keys,
			// string arguments are localized, and other arguments are passed through as they are.
			if (chatMessage.args != null) {
				name = Locale.TryGet(name);

				object[] localArgs = new object[chatMessage.args.Length];
				for (int i = 0; i < chatMessage.args.Length; i++) {
					object arg = chatMessage.args[i];
					localArgs[i] = (arg is string) ? Locale.TryGet(arg as string) : arg;
				}

				text = Locale.TryGet(text, localArgs);
				message = this._formatSpecial;
			}
			else if (userId == chatMessage.UserId) {
				message = this._formatForPlayer;
			}

			this._text.text = string.Format(message, name, text);
		}
	}
}
