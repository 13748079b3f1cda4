/*
 * Manages the screen-space UI attached to a location map item, split between two canvas
 * containers. The persistent container holds the health bar, user name, tooltip, and the time bar
 * while the menu is hidden. The temporary container holds buttons and a vertical layout with
 * labels and the time bar while the menu is shown. Containers are created on first request, which
 * also enables the component. A release step destroys a container only once it is empty and
 * disables the component when both are gone. Button settings made before InitButtons are held as
 * delayed data and merged in when it runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Views.Behaviours {
public sealed class LocationMapItemMenuManager : MapItemMenuManager {
	/// <summary>
	/// The as-cast yields null when the inherited settings are of another type.
	/// </summary>
	private LocationMapItemSettings Settings{get{return _settings as LocationMapItemSettings;}}
	
	/// <summary>
	/// Multiplied into both containers' scale: a scale of 2 gives a persistent container localScale
	/// of 0.2.
	/// </summary>
	const float _baseContainersScale = 0.1f;
	
	private RectTransform _persistentContainer;
	private RectTransform _temporaryContainer;
	private RectTransform _temporaryLayout;
	private CanvasGroup _temporaryLayoutCanvasGroup;
	private RectTransform _timeProgressBar;
	private RectTransform _healthProgressBar;
	private RectTransform _userName;
	
	private string _buttonsText;
	private MapItemMenuLabels _labels;
	private MapItemMenuButtons _buttons;
	private Evtedor.Gui.Controllers.Elements.MapItemTooltip _tooltip;
	
	/// <summary>
	/// Last scale passed to UpdateTemporaryContainer. CreateButtons reuses it to place new buttons
	/// at once.
	/// </summary>
	private float _oldScale=1f;
	
	/// <summary>
	/// Live button settings keyed by type. Entries created before InitButtons wait in the delayed
	/// dictionary.
	/// </summary>
	private readonly Dictionary<CanvasButtonType, MapItemMenuButton.ButtonInfo> _buttonData = new Dictionary<CanvasButtonType, MapItemMenuButton.ButtonInfo>();
	private readonly Dictionary<CanvasButtonType, MapItemMenuButton.ButtonInfo> _delayedButtonData = new Dictionary<CanvasButtonType, MapItemMenuButton.ButtonInfo>();

	/// <summary>
	/// One label data object is reused. SetupLabels fills it, and CreateLabels and SetStats push it
	/// to the label view.
	/// </summary>
	private readonly MapItemMenuLabels.LabelsData _labelsData = new MapItemMenuLabels.LabelsData();

	/// <summary>
	/// Only stores data; labels already shown keep their old values until recreated. The buttons
	/// text is also what AddUserName displays.
	/// </summary>
	public void SetupLabels(string captionText, string captionSprite, string levelText, string bonusText, string buttonsText, Dictionary<MapItemMenuLabels.StatKey, float> stats) {
		_labelsData.CaptionText = captionText;
		_labelsData.CaptionSprite = Settings.GetSprite(captionSprite);
		_labelsData.BonusText = bonusText;
		_labelsData.LevelText = levelText;
		_labelsData.Stats = stats;
		_buttonsText = buttonsText;
	}

	public void SetStats(Dictionary<MapItemMenuLabels.StatKey, float> stats) {
		_labelsData.Stats = stats;
		if (_labels != null) _labels.SetData(_labelsData);
	}
	
	/// <summary>
	/// Rebuilds the button set from the callbacks. Settings saved earlier for the same key are kept
	/// and only the action is replaced. Delayed entries for keys not passed here are dropped.
	/// Buttons are recreated only if a button view currently exists.
	/// </summary>
	public override void InitButtons(Dictionary<CanvasButtonType, UnityAction> buttonCallbacks) {
		_buttonData.Clear();
		foreach (var buttonCallback in buttonCallbacks) {
			MapItemMenuButton.ButtonInfo info;
			if (!_delayedButtonData.TryGetValue(buttonCallback.Key, out info)) info = new MapItemMenuButton.ButtonInfo();
			info.Action = buttonCallback.Value;
			_buttonData[buttonCallback.Key] = info;
		}
		_delayedButtonData.Clear();
		if (_buttons != null) 
			CreateButtons();
	}

	public override int ButtonsCount() {
		return _buttonData.Count;
	}

	/// <summary>
	/// Creates the container on first use and clears the inherited camera cache then. Every call
	/// re-enables the component.
	/// </summary>
	private RectTransform GetPersistentContainer() {
		if (_persistentContainer == null) {
			_persistentContainer = CreateContainerObject("MapItemUI_" + _parentName, PersistentContainerRoot);
			ClearCameraCache();
		}
		enabled = true;
		return _persistentContainer; 
	}

	/// <summary>
	/// Destroys the container only when it has no children. Callers detach their child with
	/// SetParent(null) first, because Destroy takes effect at the end of the frame and the child
	/// would otherwise still be counted.
	/// </summary>
	private void ReleasePersistentContainer() {
		if (_persistentContainer == null || _persistentContainer.childCount > 0) {
			return;
		}
		Destroy(_persistentContainer.gameObject);
		_persistentContainer = null;
		UpdateEnabled();
	}

	private RectTransform GetTemporaryContainer() {
		if (_temporaryContainer == null) {
			_temporaryContainer = CreateContainerObject("MapItemUI_" + _parentName, TemporaryContainerRoot);
			ClearCameraCache();
		}
		enabled = true;
		return _temporaryContainer;
	}

	private void ReleaseTemporaryContainer() {
		if (_temporaryContainer == null || _temporaryContainer.childCount > 0) {
			return;
		}
		Destroy(_temporaryContainer.gameObject);
		_temporaryContainer = null;
		UpdateEnabled();
	}

	private RectTransform GetTemporaryLayout() {
		if (_temporaryLayout == null) {
			_temporaryLayout = CreateContainerObject("Layout", GetTemporaryContainer());
			_temporaryLayout.anchorMin = _temporaryLayout.anchorMax = new Vector2(.5f, .5f);
			_temporaryLayout.pivot = new Vector2(0.5f, 0f);
			var vertLayout = _temporaryLayout.gameObject.AddComponent<VerticalLayoutGroup>();
			vertLayout.childAlignment = TextAnchor.MiddleCenter;
			vertLayout.childForceExpandHeight = vertLayout.childForceExpandWidth = false;
			_temporaryLayoutCanvasGroup = _temporaryLayout.gameObject.AddComponent<CanvasGroup>();
		}
		return _temporaryLayout; 
	}
	
	/// <summary>
	/// Detaching the layout before destroying it lets the temporary container's child count drop,
	/// so it is released too unless buttons still occupy it.
	/// </summary>
	private void ReleaseTemporaryLayout() {
		if (_temporaryLayout == null || _temporaryLayout.childCount > 0) {
			return;
		}
		_temporaryLayout.SetParent(null);
		Destroy(_temporaryLayout.gameObject);
		ReleaseTemporaryContainer();
		_temporaryLayout = null;
		_temporaryLayoutCanvasGroup = null;
	}
	
	/// <summary>
	/// Keeps the component's per-frame callbacks running only while at least one container exists.
	/// </summary>
	private void UpdateEnabled() {
		enabled = _temporaryContainer != null || _persistentContainer != null;
	}

	/// <summary>
	/// Anchors at the parent's bottom-left corner, so anchoredPosition is measured from that
	/// corner.
	/// </summary>
	private RectTransform CreateContainerObject(string containerName, Transform parent) {
		var container = new GameObject(containerName, typeof(RectTransform));
		container.transform.InitializeParent(parent);
		var containerTransform = (RectTransform)container.transform;
		containerTransform.anchorMin = containerTransform.anchorMax = Vector2.zero;
		return containerTransform;
	}

	protected override RectTransform TemporaryContainerRoot { get { return _dynamicCanvas.TemporaryContainer; } }

	protected override RectTransform PersistentContainerRoot { get { return _dynamicCanvas.PersistentContainer; } }

	protected override CameraType CameraType { get { return CameraType.LocalIsland; } }
	
	/// <summary>
	/// A second call does not create another bar; it restarts the existing one's tick with the new
	/// values. A new bar goes to whichever container matches the current menu state.
	/// </summary>
	public void AddTimeProgressBar(int duration, int elapsedTime, string iconKey) {
		if (_timeProgressBar != null) {
			UpdateTimeProgressBar(duration, elapsedTime, iconKey);
			return;
		}

		var progressBarObj = (GameObject)Instantiate(Settings.ProgressBarPrefab);
		_timeProgressBar = (RectTransform)progressBarObj.transform;
		_timeProgressBar.gameObject.SetActive(true);
		var progressBar = _timeProgressBar.GetComponent<TimeProgressBar>();

		if (_menuShown) {
			MoveTimeProgressBarToTemporaryContainer();
		} else {
			MoveTimeProgressBarToPersistentContainer();
		}

		progressBar.SetIcon(iconKey);
		progressBar.StartTick(duration, elapsedTime);
	}

	/// <summary>
	/// Requires the time bar to exist, so it is only called after AddTimeProgressBar.
	/// </summary>
	public void UpdateTimeProgressBar(int duration, int elapsedTime, string iconKey) {
		var progressBar = _timeProgressBar.GetComponent<TimeProgressBar>();
		progressBar.SetIcon(iconKey);
		progressBar.StartTick(duration, elapsedTime);
	}
	
	public void RemoveTimeProgressBar() {
		if (_timeProgressBar != null) {
			_timeProgressBar.transform.SetParent(null);
			Destroy(_timeProgressBar.gameObject);
			_timeProgressBar = null;
			ReleasePersistentContainer();
		}
	}

	/// <summary>
	/// After the bar moves into the layout, the persistent container is released if that left it
	/// empty.
	/// </summary>
	private void MoveTimeProgressBarToTemporaryContainer() {
		if (_timeProgressBar != null) {
			_timeProgressBar.InitializeParent(GetTemporaryLayout());
			ReleasePersistentContainer();
		}
	}

	/// <summary>
	/// The reverse move: the layout, and possibly the temporary container, are released if the bar
	/// was their last child.
	/// </summary>
	private void MoveTimeProgressBarToPersistentContainer() {
		if (_timeProgressBar != null) {
			_timeProgressBar.InitializeParent(GetPersistentContainer());
			ReleaseTemporaryLayout();
		}
	}

	/// <summary>
	/// Created once; later calls are ignored even if they pass a different model.
	/// </summary>
	public void AddHealthProgressBar(IMapItemModel model) {
		if (_healthProgressBar != null)
			return;
		var healthBar = Settings.HealthBarPrefab.InstantiateInParent<HealthProgressBar>(GetPersistentContainer(), false);
		_healthProgressBar = (RectTransform)healthBar.transform;
		healthBar.Init(model);
	}

	public void RemoveHealthProgressBar() {
		if (_healthProgressBar == null)
			return;
		_healthProgressBar.transform.SetParent(null);
		Destroy(_healthProgressBar.gameObject);
		_healthProgressBar = null;
		ReleasePersistentContainer();
	}

	public void AddUserName() {
		if (_userName != null)
			return;
		var userName = Settings.UserNamePrefab.InstantiateInParent(GetPersistentContainer(), false);
		var text = userName.GetComponentInChildren<Text>();
		_userName = (RectTransform)userName.transform;
		text.text = _buttonsText;
	}

	public void RemoveUserName() {
		if (_userName == null)
			return;
		_userName.transform.SetParent(null);
		Destroy(_userName.gameObject);
		_userName = null;
		ReleasePersistentContainer();
	}

	/// <summary>
	/// Showing builds buttons and labels, moves the time bar into the layout and hides the layout
	/// with alpha 0. The coroutine reveals it after the frame ends. Hiding animates the buttons
	/// away, removes the labels and returns the time bar to the persistent container.
	/// </summary>
	protected override void UpdateShowMenu() {
		LateUpdate();
		if (_menuShown) {//show
			CreateButtons();
			CreateLabels();
			MoveTimeProgressBarToTemporaryContainer();
			if (_temporaryLayoutCanvasGroup != null)
				_temporaryLayoutCanvasGroup.alpha = 0f;
			StartCoroutine(OnMenuInitialized());
		} else {//hide
			DestroyButtons();
			DestroyLabels();
			MoveTimeProgressBarToPersistentContainer();
		}
	}

	/// <summary>
	/// A nonzero speedupValue (milliseconds) prices a partial speed-up and labels the button with
	/// valueString or, when that is empty, the formatted time. Zero prices the full speed-up with
	/// no label change. Either way the extra text shows the cost's "real" resource amount.
	/// </summary>
	public void SetupButton(ITickingStateInfo tickInfo, CanvasButtonType button, int speedupValue = 0, string valueString = null) {
		PlayerResources speedUpCost;
		if (speedupValue != 0) {
			speedUpCost = tickInfo.GetSpeedUpCostByTime(speedupValue);
			SetButtonValue(button, !string.IsNullOrEmpty(valueString) ? valueString : Converter.MsToFormatedString(speedupValue, false, false));
		} else {
			speedUpCost = tickInfo.GetSpeedUpCost();
		}
		SetExtraButtonInfo(button, speedUpCost.GetResource("real").ToString());
	}
	
	/// <summary>
	/// Any existing button view is destroyed at once. The prefab is chosen by the number of buttons
	/// and positioned right away with the last known scale.
	/// </summary>
	private void CreateButtons() {
		if (_buttons != null) {
			Destroy(_buttons.gameObject);
		}

		if (_buttonData.Count == 0)
			return;
		
		var buttonsPrefab = Settings.GetMenuPrefab(_buttonData.Count);
		_buttons = buttonsPrefab.InstantiateInParent<MapItemMenuButtons>(GetTemporaryContainer(), false);
		_buttons.Init(Settings, _buttonData, _buttonsText);
		UpdateTemporaryContainer(_oldScale);
		_buttons.AnimateShow();
	}

	/// <summary>
	/// The field is cleared before the hide animation, so a CreateButtons call during it will not
	/// destroy the view being hidden. The temporary container is released only if the menu is still
	/// hidden when the animation ends.
	/// </summary>
	private void DestroyButtons() {
		if (_buttons == null)
			return;
		var buttons = _buttons;
		_buttons = null;
		buttons.AnimateHide(() => {
			buttons.transform.SetParent(null);
			Destroy(buttons.gameObject);
			if (!_menuShown)
				ReleaseTemporaryContainer();
		});
	}

	private void CreateLabels() {
		_labels = Settings.LabelsPrefab.InstantiateInParent<MapItemMenuLabels>(GetTemporaryLayout(), false);
		_labels.SetData(_labelsData);
	}

	private void DestroyLabels() {
		if (_labels != null) {
			_labels.transform.SetParent(null);
			Destroy(_labels.gameObject);
			ReleaseTemporaryLayout();
			_labels = null;
		}
	}

	/// <summary>
	/// Waits until the end of the frame so the layout is built and positioned before it becomes
	/// visible.
	/// </summary>
	private IEnumerator OnMenuInitialized() {
		yield return new WaitForEndOfFrame();
		if (_temporaryLayoutCanvasGroup != null)
			_temporaryLayoutCanvasGroup.alpha = 1f;
		ClearCameraCache();
	}
	
	/// <summary>
	/// Looks in live data, then in delayed data. If neither has the type, a new entry is stored as
	/// delayed so the next InitButtons keeps it.
	/// </summary>
	private MapItemMenuButton.ButtonInfo GetButtonInfo(CanvasButtonType type) {
		MapItemMenuButton.ButtonInfo info;
		if (_buttonData.TryGetValue(type, out info))
			return info;
		if (_delayedButtonData.TryGetValue(type, out info))
			return info;
		Debug.LogWarning("Trying to change button settings of button " + type + " when it doesn't exist (InitButtons is not called, or called without this button). Refactor this please!");
		info = new MapItemMenuButton.ButtonInfo();
		_delayedButtonData[type] = info;
		return info;
	}

	/// <summary>
	/// GrayOutButton, EnableButton and SetExtraButtonInfo record the change in the stored info and
	/// push it to the live view if there is one, so it also applies to buttons created later.
	/// </summary>
	public void GrayOutButton(CanvasButtonType type, bool grayOut) {
		var info = GetButtonInfo(type);
		info.GrayOut = grayOut;
		if (_buttons != null)
			_buttons.SetButtonInfo(type, info);
	}

	public void EnableButton(CanvasButtonType type, bool enable) {
		var info = GetButtonInfo(type);
		info.Enable = enable;
		if (_buttons != null)
			_buttons.SetButtonInfo(type, info);
	}

	public void SetExtraButtonInfo(CanvasButtonType type, string text) {
		var info = GetButtonInfo(type);
		info.ExtraText = text;
		if (_buttons != null)
			_buttons.SetButtonInfo(type, info);
	}

	/// <summary>
	/// SetButtonValue and ShowPlusButtonIcon store nothing; they affect only the button view shown
	/// now, and a rebuilt view loses them.
	/// </summary>
	public void SetButtonValue(CanvasButtonType type, string value) {
		if (_buttons != null)
			_buttons.SetButtonValue(type, value);
	}

	public void ShowPlusButtonIcon(CanvasButtonType type) {
		if (_buttons != null)
			_buttons.ShowPlusButtonIcon(type);
	}

	/// <summary>
	/// Always records the scale but positions only while the menu is shown. Buttons and layout sit
	/// at the projected bottom anchor, relative to the container. k = 1 + 1/(scale - 1): scale 2
	/// gives k 2, and scale 3 gives 1.5. Scale 2 gives the layout a localScale of 2*2*0.1 = 0.4.
	/// </summary>
	protected override void UpdateTemporaryContainer(float scale) {
		_oldScale = scale;
		if (_temporaryContainer == null || !_menuShown)
			return;

		_temporaryContainer.anchoredPosition = _cameraManager.GetCanvasPosition(_camera, FollowPoint);
		var scaleVector = Vector3.one * scale;
		var topCanvasPosition = _cameraManager.GetCanvasPosition(_camera, FollowPoint + _topGuiAnchor);
		var bottomCanvasPosition = _cameraManager.GetCanvasPosition(_camera, FollowPoint + _bottomGuiAnchor);
		if (_buttons != null) {
			((RectTransform)_buttons.transform).anchoredPosition = bottomCanvasPosition - _temporaryContainer.anchoredPosition;
			_buttons.transform.localScale = scaleVector;
		}

		var k = 1f + 1f/(scale-1f);
		// The height between the projected top and bottom anchors, minus the labels' height
		// without their caption and floored at 0, goes to the time bar. It is then zeroed so the
		// layout does not add it a second time.
		var progressBarsHeight = topCanvasPosition.y - bottomCanvasPosition.y;
		if (_labels != null)
			progressBarsHeight = Mathf.Max(0, progressBarsHeight - _labels.HeightExceptCaption);

		if (_timeProgressBar != null) {
			_timeProgressBar.GetComponent<LayoutElement>().preferredHeight = progressBarsHeight;
			_timeProgressBar.localScale = Vector3.one * k;
			progressBarsHeight = 0;
		}
		if (_temporaryLayout != null) {
			_temporaryLayout.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _temporaryLayout.GetComponent<VerticalLayoutGroup>().preferredHeight + progressBarsHeight);
			_temporaryLayout.anchoredPosition = bottomCanvasPosition - _temporaryContainer.anchoredPosition;
			_temporaryLayout.localScale = scaleVector * k * _baseContainersScale;
		}
	}

	/// <summary>
	/// Sits at the projected top anchor, using the singleton camera manager's LocalIsland camera.
	/// </summary>
	protected override void UpdatePersistentContainer(float scale) {
		if (_persistentContainer == null)
			return;
		_persistentContainer.anchoredPosition = CameraManager.Instance.GetCanvasPosition(CameraManager.Instance.GetCamera(CameraType.LocalIsland).camera, FollowPoint + _topGuiAnchor);
		_persistentContainer.localScale = Vector3.one * scale * _baseContainersScale;
	}

	/// <summary>
	/// Destroying the two containers takes their child UI with them, so the remaining references
	/// are only cleared.
	/// </summary>
	public override void Dispose() {
		base.Dispose();
		if (_temporaryContainer != null) {
			Destroy(_temporaryContainer.gameObject);
			_temporaryContainer = null;
		}
		if (_persistentContainer != null) {
			Destroy(_persistentContainer.gameObject);
			_persistentContainer = null;
		}
		_temporaryLayoutCanvasGroup = null;
		_temporaryLayout = null;
		_labels = null;
		_buttons = null;
		_tooltip = null;
		_timeProgressBar = null;
		_healthProgressBar = null;
	}

	/// <summary>
	/// Created in the persistent container on first use and reused afterwards, with only the text
	/// updated.
	/// </summary>
	public void ShowTooltip(string text) {
		if (_tooltip == null) {
			_tooltip = Settings.TooltipPrefab.InstantiateInParent<Evtedor.Gui.Controllers.Elements.MapItemTooltip>(GetPersistentContainer(), false);
		}
		_tooltip.SetText(text);
	}

	public void HideTooltip() {
		if (_tooltip != null) {
			_tooltip.transform.SetParent(null);
			Destroy(_tooltip.gameObject);
			ReleasePersistentContainer();
			_tooltip = null;
		}
	}
}
}
