/*
 * Stacks arrow graphics under its own GameObject. AddArrow instantiates the prefab for the
 * requested type as a child and sets the vertical layout spacing for that type.
 */
#region Using Directives

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Evtedor.Gui.Controllers
{
	public class LaboratoryPerksArrows : MonoBehaviour
	{
		#region Enums

		public enum ArrowType
		{
			Direct = 0,
			DiagonalUp,
			DiagonalDown,
		}

		#endregion

		#region Attributes

		[SerializeField]
		private GameObject _arrowDirectPrefab;

		[SerializeField]
		private GameObject _arrowDiagonalUp;

		[SerializeField]
		private GameObject _arrowDiagonalDown;

		[SerializeField]
		private VerticalLayoutGroup _verticalLayout;

		[SerializeField]
		private float _spacingForDirect;

		[SerializeField]
		private float _spacingForDiagonal;

		#endregion


		#region Public Interface

		/// <summary>
		/// Spacing is set on every call, so the last arrow decides it for the whole column. Direct
		/// followed by DiagonalUp leaves the diagonal spacing.
		/// </summary>
		public void AddArrow(ArrowType arrow)
		{
			GameObject arrowPrefab = null;
			if (arrow == ArrowType.Direct)
			{
				arrowPrefab = _arrowDirectPrefab;
				_verticalLayout.spacing = _spacingForDirect;
			}
			else
			if (arrow == ArrowType.DiagonalDown)
			{
				arrowPrefab = _arrowDiagonalDown;
				_verticalLayout.spacing = _spacingForDiagonal;
			}
			else
			if (arrow == ArrowType.DiagonalUp)
			{
				arrowPrefab = _arrowDiagonalUp;
				_verticalLayout.spacing = _spacingForDiagonal;
			}

			GameObject addedArrow = arrowPrefab.InstantiateInParent(gameObject, false);
			// The instance is given the prefab's local scale.
			addedArrow.transform.localScale = arrowPrefab.transform.localScale;
		}

		#endregion
	}
}
