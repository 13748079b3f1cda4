/*
 * Draws the clan-map overlay UI for one ship: its bubble, info bubbles and a percentage progress
 * bar. It keeps a persistent container that follows the item's top anchor on the canvas. It keeps
 * a temporary container that is laid out only while the menu is shown. Containers are created
 * lazily when first requested and destroyed once they have no children. UpdateEnabled keeps the
 * component running while either container exists. Showing or hiding the menu moves the progress
 * bar between a vertical layout in the temporary container and the persistent container.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Canvases;
using Evtedor.Views.Behaviours;
using Evtedor.Common;


namespace Evtedor.GlobalMap
{
	public class ClanGlobalMapItemMenuManager : GlobalMapItemMenuManager
	{
		/// <summary>
		/// Extra factor applied on top of the camera-derived scale for both containers; a scale of
		/// 2 gives a local scale of 0.2.
		/// </summary>
		private const float _baseContainersScale = 0.1f;

		/// <summary>
		/// Per-item containers, parented under the shared dynamic-canvas roots and named after the
		/// parent item.
		/// </summary>
		private RectTransform _persistentContainer;
		private RectTransform _temporaryContainer;

		private RectTransform _timeProgressBar;
		/// <summary>
		/// Vertical layout inside the temporary container that holds the progress bar while the
		/// menu is shown.
		/// </summary>
		private RectTransform _temporaryLayout;

		/// <summary>
		/// Hides the layout for the frame in which the menu is shown; OnMenuInitialized sets it
		/// back to visible.
		/// </summary>
		private CanvasGroup _temporaryLayoutCanvasGroup;

		protected ClanGlobalMapItemSettings ClanSettings { get { return _settings as ClanGlobalMapItemSettings; } }
		protected override CameraType CameraType { get { return CameraType.ClanGlobalMap; } }

		public GlobalItemBubble CreateBubble()
		{
			// The bubble is created once and reused. It is parented straight under the shared
			// persistent root, not under this item's container, so the container release logic
			// never counts it.
			if (_bubble == null)
			{
				_bubble = Settings.BubblePrefab.InstantiateInParent<GlobalItemBubble>(PersistentContainerRoot, false);
				_bubble.transform.SetAsLastSibling();
				_bubbleTransform = _bubble.transform as RectTransform;
			}

			// Every call re-enables the component and clears _inited, even when an existing bubble
			// is returned.
			enabled = true;
			_inited = false;

			return _bubble;
		}

		public void CreateInfoBubble(string title, int number, int attackCount, bool isEnemy)
		{
			// Info bubbles go into the item's own persistent container and are never removed here.
			// While any exist, that container survives ReleasePersistentContainer.
			var bubble = ClanSettings.InfoBubblePrefab.InstantiateInParent<ClanMemberInfoBubble>(GetPersistentContainer(), false);
			bubble.Init(title, number, attackCount, isEnemy);
		}

		protected override RectTransform TemporaryContainerRoot { get { return _dynamicCanvas.ClanGlobalTemporaryContainer; } }
		protected override RectTransform PersistentContainerRoot { get { return _dynamicCanvas.ClanGlobalPersistentContainer; } }

		/// <summary>
		/// Progress bar create.
		/// </summary>
		/// <param name="percent">Percent.</param>
		public void AddProgressBar(float percent)
		{
			// A second call only updates the value and does not create another bar.
			if (_timeProgressBar != null)
			{
				UpdateProgressBar(percent);
				return;
			}

			GameObject bar = Object.Instantiate(ClanSettings.ProgressBarPrefab);
			_timeProgressBar = bar.transform as RectTransform;
			_timeProgressBar.gameObject.SetActive(true);

			var progressBar = _timeProgressBar.GetComponent<ResourceProgresBar>();
			// Capacity 100 matches SetProgressValue, which turns the 0..1 fraction into whole
			// percent.
			progressBar.SetCapacity(100);

			// A new bar always starts in the persistent container, whether or not the menu is
			// open.
			MoveTimeProgressBarToPersistentContainer();

			SetProgressValue(percent);
		}

		/// <summary>
		/// Progress bar update.
		/// </summary>
		/// <param name="percent">Percent.</param>
		public void UpdateProgressBar(float percent)
		{
			SetProgressValue(percent);
		}

		private void SetProgressValue(float value)
		{
			var progressBar = _timeProgressBar.GetComponent<ResourceProgresBar>();
			float val = value * 100;
			// The fraction is scaled to percent and floored, but any positive value below one
			// percent is raised to 1 so that a small remainder still shows. For example, 0.005
			// gives 0.5 and then 1, 0.427 gives 42, and a negative value gives 0.
			val = val <= 0f ? 0f : (val <= 1f ? 1f : Mathf.FloorToInt(val));
			progressBar.SetValue((long)val, false);
		}

		public void RemoveProgressBar()
		{
			if (_timeProgressBar != null)
			{
				// Detaching first makes the container's childCount drop at once. Destroy only
				// takes effect later in the frame, so without this ReleasePersistentContainer
				// would still see the bar as a child.
				_timeProgressBar.transform.SetParent(null);
				Object.Destroy(_timeProgressBar.gameObject);
				_timeProgressBar = null;

				ReleasePersistentContainer();
			}
		}

		private void MoveTimeProgressBarToTemporaryContainer()
		{
			if (_timeProgressBar != null)
			{
				// After the bar leaves, the persistent container is released only if nothing else,
				// such as an info bubble, is still in it.
				_timeProgressBar.InitializeParent(GetTemporaryLayout());

				ReleasePersistentContainer();
			}
		}

		private void MoveTimeProgressBarToPersistentContainer()
		{
			if (_timeProgressBar != null)
			{
				// The temporary layout, and in turn its container, are removed once the bar was
				// their only child.
				_timeProgressBar.InitializeParent(GetPersistentContainer());

				ReleaseTemporaryLayout();
			}
		}


		private RectTransform GetPersistentContainer()
		{
			if (_persistentContainer == null)
			{
				_persistentContainer = CreateContainerObject("MapItemUI_" + _parentName, PersistentContainerRoot);
				// A new container changes what the base class has cached about the camera, so that
				// cache is cleared.
				ClearCameraCache();
			}

			enabled = true;

			return _persistentContainer;
		}

		private void ReleasePersistentContainer()
		{
			// Does nothing when there is no container or when it still has children.
			if (_persistentContainer == null || _persistentContainer.childCount > 0)
			{
				return;
			}

			Object.Destroy(_persistentContainer.gameObject);
			_persistentContainer = null;

			UpdateEnabled();
		}

		private RectTransform CreateContainerObject(string containerName, Transform parent)
		{
			GameObject container = new GameObject(containerName, typeof(RectTransform));
			container.transform.InitializeParent(parent);

			RectTransform transform = container.transform as RectTransform;
			// Both anchors sit at the parent's bottom-left corner, so anchoredPosition is measured
			// from there. UpdatePersistentContainer and UpdateTemporaryContainer rely on this when
			// they set canvas positions.
			transform.anchorMin = transform.anchorMax = Vector2.zero;

			return transform;
		}

		private RectTransform GetTemporaryLayout()
		{
			if (_temporaryLayout == null)
			{
				_temporaryLayout = CreateContainerObject("Layout", GetTemporaryContainer());
				// The layout is anchored at the top centre of the container with a bottom-centre
				// pivot. Its anchoredPosition therefore marks its bottom edge, and it grows
				// upward.
				_temporaryLayout.anchorMin = _temporaryLayout.anchorMax = new Vector2(0.5f, 1f);
				_temporaryLayout.pivot = new Vector2(0.5f, 0f);

				var layoutComponent = _temporaryLayout.gameObject.AddComponent<VerticalLayoutGroup>();
				layoutComponent.childAlignment = TextAnchor.UpperCenter;
				layoutComponent.childForceExpandWidth = layoutComponent.childForceExpandHeight = false;


				// Added together with the layout and cleared together with it, so a null group
				// means there is no layout.
				_temporaryLayoutCanvasGroup = _temporaryLayout.gameObject.AddComponent<CanvasGroup>();
			}

			return _temporaryLayout;
		}

		private RectTransform GetTemporaryContainer()
		{
			if (_temporaryContainer == null)
			{
				_temporaryContainer = CreateContainerObject("MapItemUI_" + _parentName, TemporaryContainerRoot);
				ClearCameraCache();
			}

			enabled = true;

			return _temporaryContainer;
		}

		private void ReleaseTemporaryLayout()
		{
			if (_temporaryLayout == null || _temporaryLayout.childCount > 0)
			{
				return;
			}

			// Detached before Destroy so that ReleaseTemporaryContainer, called right after, sees
			// an empty container and can remove it in the same call.
			_temporaryLayout.SetParent(null);
			Object.Destroy(_temporaryLayout.gameObject);
			ReleaseTemporaryContainer();
			_temporaryLayout = null;
			_temporaryLayoutCanvasGroup = null;
		}

		private void ReleaseTemporaryContainer()
		{
			if (_temporaryContainer == null || _temporaryContainer.childCount > 0)
			{
				return;
			}

			Object.Destroy(_temporaryContainer.gameObject);
			_temporaryContainer = null;

			UpdateEnabled();
		}

		protected override void UpdateEnabled()
		{
			base.UpdateEnabled();

			// The base class decides first; this only forces the component on while either
			// container exists, and never forces it off.
			enabled |= _temporaryContainer != null || _persistentContainer != null;
		}

		protected override void UpdatePersistentContainer(float scale)
		{
			base.UpdatePersistentContainer(scale);

			if (_persistentContainer == null)
				return;

			// The container is placed at the screen position of the follow point raised by the top
			// anchor, using the active camera.
			_persistentContainer.anchoredPosition = CameraManager.Instance.GetCanvasPosition(CameraManager.Instance.ActiveCamera, FollowPoint + _topGuiAnchor);
			_persistentContainer.localScale = (Vector3.one * scale) * _baseContainersScale;
		}

		protected override void UpdateTemporaryContainer(float scale)
		{
			base.UpdateTemporaryContainer(scale);

			// The scale is stored even when the early return below skips the layout.
			_oldScale = scale;

			// The temporary layout is only positioned while the menu is shown.
			if (_temporaryContainer == null || !_menuShown)
				return;

			_temporaryContainer.anchoredPosition = _cameraManager.GetCanvasPosition(_camera, FollowPoint);
			var objScale = Vector3.one * scale;

			var topPos = _cameraManager.GetCanvasPosition(_camera, FollowPoint + _topGuiAnchor);
			var bottomPos = _cameraManager.GetCanvasPosition(_camera, FollowPoint + _bottomGuiAnchor);

			const float BASE = 1f;
			// Enlarges the bar as the scale approaches 1 from above: a scale of 2 gives 2, and a
			// scale of 3 gives 1.5.
			float progressBarScale = BASE + BASE / (scale - BASE);

			// On-screen distance between the top and bottom anchors. It becomes the bar's height,
			// or extra layout height when there is no bar.
			float additionalHeight = topPos.y - bottomPos.y;
			if (_timeProgressBar != null)
			{
				_timeProgressBar.GetComponent<LayoutElement>().preferredHeight = additionalHeight;
				_timeProgressBar.localScale = Vector3.one * progressBarScale;

				// The bar's height already covers the anchor span, so it is not added to the
				// layout height a second time.
				additionalHeight = 0f;
			}

			if (_temporaryLayout != null)
			{
				var layoutComponent = _temporaryLayout.GetComponent<VerticalLayoutGroup>();
				_temporaryLayout.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, layoutComponent.preferredHeight + additionalHeight);
				// Places the layout's bottom edge at the bottom anchor, relative to the container,
				// which sits at the follow point.
				_temporaryLayout.anchoredPosition = bottomPos - _temporaryContainer.anchoredPosition;
				_temporaryLayout.localScale = objScale * progressBarScale * _baseContainersScale;
			}
		}

		public override void Dispose()
		{
			base.Dispose();

			// Destroying each container also removes whatever is inside it, so the layout and bar
			// references are only cleared afterwards.
			if (_temporaryContainer != null)
			{
				Object.Destroy(_temporaryContainer.gameObject);
				_temporaryContainer = null;
			}

			if (_persistentContainer != null)
			{
				Object.Destroy(_persistentContainer.gameObject);
				_persistentContainer = null;
			}

			_temporaryLayoutCanvasGroup = null;
			_temporaryLayout = null;
			_timeProgressBar = null;
		}

		private void OnDestroy()
		{
			// The ship's bubbles go with the ship.
			Dispose();
		}

		protected override void UpdateShowMenu()
		{
			base.UpdateShowMenu();
			// Runs the per-frame LateUpdate pass immediately, before the bar is moved.
			LateUpdate();

			if (_menuShown)
			{
				MoveTimeProgressBarToTemporaryContainer();

				if (_temporaryLayoutCanvasGroup != null)
				{
					// The layout stays hidden until the end of this frame; the coroutine below
					// reveals it.
					_temporaryLayoutCanvasGroup.alpha = 0f;
				}

				StartCoroutine(OnMenuInitialized());
			}
			else
			{
				MoveTimeProgressBarToPersistentContainer();
			}
		}

		private IEnumerator OnMenuInitialized()
		{
			// Waits for the end of the frame, then reveals the layout and clears the camera cache
			// so that the next update recalculates positions.
			yield return new WaitForEndOfFrame();

			if (_temporaryLayoutCanvasGroup != null)
			{
				_temporaryLayoutCanvasGroup.alpha = 1f;
			}

			ClearCameraCache();
		}
	}
}
