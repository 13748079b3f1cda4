/*
 * Looks up sprites by id through the SpritesMap assigned in the editor, adding no logic of its
 * own.
 */
using Evtedor.Gui.Controllers;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    public class SpritesContainer : MonoBehaviour
	{
		#region Editor fields

		[SerializeField]
	    private SpritesMap _spritesMap;

		#endregion

		#region Public methods

		public Sprite GetSprite(string id)
		{
			return _spritesMap.GetSprite(id);
		}

		#endregion
	}
}
