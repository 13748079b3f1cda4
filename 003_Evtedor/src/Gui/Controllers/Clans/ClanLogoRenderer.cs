/*
 * Draws a clan logo as two layered images, a back and a front, each tinted with its own colour.
 * The public Init looks up each of the logo's four indices in the ClanDef arrays. An index past
 * its array logs an error and falls back to a null sprite name or white. It then creates a hidden
 * sprite container from a prefab to look sprites up by name. Finally it sets the back image and
 * then the front image, each with its own tinted material copy.
 */
using Evtedor.Clans;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using Debug = UnityEngine.Debug;

namespace Evtedor.Gui.Controllers.Clans
{
	public class ClanLogoRenderer : MonoBehaviour
	{
		/// <summary>
		/// Wraps the int-encoded logo in ClanLogo and takes the clan def from the shared logic.
		/// </summary>
		public void Init(int logo, ISharedLogic logic)
		{
			Init(new ClanLogo(logo), logic.Defs.clan);
		}

		public void Init(ClanLogo origLogo, ClanDef clanDef)
		{
			ClanLogo logo = origLogo;

			string backPart = null;
			if (logo.BackIndex < clanDef.backs.Length)
			{
				backPart = clanDef.backs[logo.BackIndex];
			}
			else
			{
				Debug.LogError(string.Format("Back index {0} is beyond the backs.length for clan", logo.BackIndex));
			}

			Color backColor = Color.white;
			if (logo.BackColorIndex < clanDef.backColors.Length)
			{
				backColor = Converter.HexToColor(clanDef.backColors[logo.BackColorIndex]);
			}
			else
			{
				Debug.LogError(string.Format("BackColor index {0} is beyond the backColors.length for clan", logo.BackColorIndex));
			}

			string frontPart = null;
			if (logo.FrontIndex < clanDef.fronts.Length)
			{
				frontPart = clanDef.fronts[logo.FrontIndex];
			}
			else
			{
				Debug.LogError(string.Format("Front index {0} is beyond the fronts.length for clan", logo.FrontIndex));
			}

			Color frontColor = Color.white;
			if (logo.FrontColorIndex < clanDef.frontColors.Length)
			{
				frontColor = Converter.HexToColor(clanDef.frontColors[logo.FrontColorIndex]);
			}
			else
			{
				Debug.LogError(string.Format("FrontColor index {0} is beyond the frontColors.length for clan", logo.FrontColorIndex));
			}

			// A new hidden container is instantiated under this object on every Init call. It
			// serves only as a sprite lookup table.
			_spritesMap = _spritesMapPrefab.gameObject.InstantiateInParent<SpritesContainer>(transform, false);
			_spritesMap.gameObject.SetActive(false);
			Init(frontPart, backPart, frontColor, backColor);
		}

		private void Init(string frontSprite, string backSprite, Color frontColor, Color backColor)
		{
			// The back is assigned before the front.
			SetSprite(ref _back, backSprite, _backMaterial, backColor);
			SetSprite(ref _front, frontSprite, _frontMaterial, frontColor);
		}

		private void SetSprite(ref Image image, string spriteName, Material mat, Color color)
		{
			Sprite sprite = _spritesMap.GetSprite(spriteName);
			// If no sprite is found, for example because the name is null after an out-of-range
			// index, the image keeps its previous sprite and material.
			if (sprite != null)
			{
				image.sprite = sprite;
				image.SetNativeSize();

				// Copying material to adjust color. 
				var material = Instantiate(mat) as Material;
				// Each call makes a fresh copy, so tinting one image does not change other users
				// of the shared material asset. The suffix marks the copy by name.
				material.name += "-COPY";
				image.material = material;

				// Tinting needs a _Color property in the shader; without one the colour is not
				// applied and only an error is logged.
				if (material.HasProperty("_Color"))
				{
					material.SetColor("_Color", color);
				}
				else
				{
					Debug.LogError("No property _Color in material of " + image + ". Change material or shader.");
				}
			}
		}

		[SerializeField]
		private SpritesContainer _spritesMapPrefab;
		[SerializeField]
		private Image _back;
		[SerializeField]
		private Image _front;
		[SerializeField]
		private Material _backMaterial;
		[SerializeField]
		private Material _frontMaterial;

		private SpritesContainer _spritesMap;
	}
}
