/*
 * Owns the tutorial's NPC viewer and dialog UI: it builds both in the constructor, shows short or
 * lock-down messages, and switches between the NPCs loaded by name to play speech bubbles with
 * animations. Switching to a different NPC is asynchronous through the viewer's behaviour timers,
 * while OnShow fires right away. Dispose destroys both objects, and after that no other method may
 * be called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Gui.Controllers;
using UnityEngine;
using Object = UnityEngine.Object;
using Timer = Elravan.Common.Timer;

namespace Evtedor.Tutorial
{
public class TutorialDialogManager: IDisposable
{
    private TutorialDialog _tutorialDialog;
    private NpcViewer _npcViewer;
    private Dictionary<string, GameObject> _npcPrefabs;
    private string _currentNpc;
    private IEnumerator _timer;
    private string _unitIcon;
    private Action _onUnitView;

    public TutorialDialogManager(List<string> npcNameList)
    {
        var viewPref = Resources.Load<GameObject>("Gui/Tutorial/NpcViewer");
        // The viewer is placed at z -200 and the dialog is moved a further -400 inside the
        // viewer's canvas.
        var viewerObject = Object.Instantiate(viewPref, new Vector3(0, 0, -200), Quaternion.identity) as GameObject;
        _npcViewer = viewerObject.GetComponent<NpcViewer>();

        var dialog = Resources.Load<GameObject>("Gui/Tutorial/TutorialDialog");
        _tutorialDialog = dialog.InstantiateInParent<TutorialDialog>(_npcViewer.GetCanvas().transform, true);
        ((RectTransform)_tutorialDialog.transform).anchoredPosition3D += new Vector3(0, 0, -400);

        LoadNpcs(npcNameList);
    }

    /// <summary>
    /// Raised on every ShowDialog and ShowSpeech call, even before a delayed speech becomes
    /// visible.
    /// </summary>
    public event Action OnShow;

    /// <summary>
    /// Only NPC names passed to the constructor can later be shown; any other name makes the
    /// dictionary lookup in ShowSpeech throw.
    /// </summary>
    private void LoadNpcs(List<string> list)
    {
        _npcPrefabs = new Dictionary<string, GameObject>();
        foreach (var name in list)
        {
            var npcGo = Resources.Load<GameObject>(string.Format("Prefabs/Tutorial/Npc/{0}", name));
            _npcPrefabs[name] = npcGo;
        }
    }

    private void UnloadUpcs()
    {
        _npcPrefabs.Clear();
    }

    public void Dispose()
    {
        Object.Destroy(_tutorialDialog.gameObject);
        Object.Destroy(_npcViewer.gameObject);

        _npcViewer = null;
        _tutorialDialog = null;

        UnloadUpcs();
        OnShow = null;
    }

    /// <summary>
    /// Both message kinds are hidden first, so at most one is visible; an unlisted type just hides
    /// them.
    /// </summary>
    public void ShowDialog(DialogType type, string text)
    {
        HideDialog();
        switch (type)
        {
            case DialogType.Short:
                _tutorialDialog.ShowShortMessage(text);
                break;
            case DialogType.LockDown:
                _tutorialDialog.ShowLockDownMessage(text);
                break;
        }

        if (OnShow != null)
            OnShow();
    }

    public void HideDialog()
    {
        _tutorialDialog.HideShortMessage();
        _tutorialDialog.HideLockDownMessage();
    }

    /// <summary>
    /// One-shot setting, used by the next left-side speech and then cleared there or by HideSpeech;
    /// right-side speech leaves it in place.
    /// </summary>
    public void SetUnitMode(string icon, Action onUnitView)
    {
        _unitIcon = icon;
        _onUnitView = onUnitView;
    }

    /// <summary>
    /// For a new NPC it unloads the current one, waits for the hide animation, loads the prefab,
    /// waits for the show animation, and only then shows the text. Calling again cancels the
    /// pending timer chain.
    /// </summary>
    public void ShowSpeech(string npc, string animation, float duration, float fadeLength, string text)
    {
        if (_currentNpc != npc)
        {
            _npcViewer.UnloadNpc(true);
            _npcViewer.StopBehaviourTimer(ref _timer);
            _timer = _npcViewer.StartBehaviourTimer(_npcViewer.GetHideAnimationTime(), false, true, () =>
                {
                    _npcViewer.LoadNpcFromPrefab(_npcPrefabs[npc]);
                    _currentNpc = npc;
                    _timer = _npcViewer.StartBehaviourTimer(_npcViewer.GetShowAnimationTime(), false, true, () => ShowSpeechDirectly(animation, duration, fadeLength, text));
                });
        }
        else
        {
            ShowSpeechDirectly(animation, duration, fadeLength, text);
        }

        if (OnShow != null)
            OnShow();
    }

    /// <summary>
    /// The bubble side follows the loaded NPC's location; an unknown location shows no bubble but
    /// still plays the animation.
    /// </summary>
    private void ShowSpeechDirectly(string animation, float duration, float fadeLength, string text)
    {
        switch (_npcViewer.GetNpcLocation())
        {
            case TutorialNpc.NpcLocation.Left:
                if (_unitIcon != null && _onUnitView != null)
                {
                    _tutorialDialog.ShowSpeechBubbleUnitLeft(text,_unitIcon,_onUnitView);
                    SetUnitMode(null,null);
                }
                else
                {
                    _tutorialDialog.ShowSpeechBubbleLeft(text);
                }
                break;
            case TutorialNpc.NpcLocation.Right:
                _tutorialDialog.ShowSpeechBubbleRight(text);
                break;
        }

        _npcViewer.PlayAnimation(animation, duration, fadeLength);
    }

    /// <summary>
    /// Resets _currentNpc, so the next ShowSpeech always goes through the full load sequence.
    /// </summary>
    public void HideSpeech()
    {
        _npcViewer.StopBehaviourTimer(ref _timer);
        _npcViewer.UnloadNpc(true);
        _tutorialDialog.HideSpeachBubbleLeft();
        _tutorialDialog.HideSpeachBubbleUnitLeft();
        _tutorialDialog.HideSpeachBubbleRight();
        _currentNpc = null;
        SetUnitMode(null, null);
    }

    public void StartFadeInBack(float time)
    {
        _tutorialDialog.StartFadeInBack(time);
    }

    public void StopFadeInBack()
    {
        _tutorialDialog.StopFadeInBack();
    }

    public enum DialogType
    {
        Short,
        LockDown
    }
}
}
