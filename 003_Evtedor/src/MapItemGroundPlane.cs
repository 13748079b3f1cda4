/*
 * Fades the renderers of a map item's ground in and out over a set time, and toggles a marker
 * object. HideGround and ShowGround only set a target alpha. Update then moves the current alpha
 * toward that target each frame and writes it to the material color of every child Renderer.
 * CancelTransition skips the fade and shows the ground fully at once.
 */
using UnityEngine;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;

public class MapItemGroundPlane : MonoBehaviour
{
    [SerializeField] GameObject _upgradableMarker;
    [SerializeField] float _transitionTime = 0.2f;

    private float _alpha = 1f;
    private float _targetAlpha = 1f;

    /// <summary>How long a fade out or in of the ground takes, in seconds.</summary>
    public float TransitionTime
    {
        get { return _transitionTime; }
    }

    public void HideGround()
    {
        _targetAlpha = 0f;
    }

    public void ShowGround()
    {
        _targetAlpha = 1f;
    }

    /// <summary>Stops a fade and leaves the ground fully shown.</summary>
    public void CancelTransition()
    {
        _targetAlpha = 1f;
        SetAlpha(1f);
    }

    private void Update()
    {
        // Once alpha reaches its target, Update does no more work until a new target is set.
        if (_alpha == _targetAlpha)
        {
            return;
        }
        // With a 0.2 s transition and a 0.05 s frame, the step is 0.25, so a full fade takes four
        // frames. A zero or negative time makes the step 1, so the change happens in a single
        // frame.
        float step = _transitionTime > 0f ? Time.deltaTime / _transitionTime : 1f;
        // Min and Max stop alpha exactly on the target, so the equality check above can end the
        // fade.
        SetAlpha(_targetAlpha > _alpha ? Mathf.Min(_alpha + step, _targetAlpha) : Mathf.Max(_alpha - step, _targetAlpha));
    }

    private void SetAlpha(float alpha)
    {
        _alpha = alpha;
        // Reading renderer.material gives each renderer its own material instance, so changing its
        // color does not affect other objects that share the material.
        foreach (var groundRenderer in GetComponentsInChildren<Renderer>())
        {
            var color = groundRenderer.material.color;
            color.a = alpha;
            groundRenderer.material.color = color;
        }
    }

    public void SetUpgradableMarkerVisible(bool visible)
    {
        _upgradableMarker.SetActive(visible);
    }
}
