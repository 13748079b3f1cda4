/*
 * Copies the serialized scale onto the price layout uniformly on all three axes, and only on
 * frames where that value differs from the one last applied.
 */
using UnityEngine;

public class GlobalItemPopupPriceAnimator : MonoBehaviour
{
    [SerializeField]
    protected GameObject _priceLayout;
    [SerializeField]
    protected float _priceLayoutScale = 1.0f;
    /// <summary>
    /// Starts at zero, so a non-zero scale is applied on the first Update that finds a layout.
    /// </summary>
    protected float _priceLayoutScaleLast = 0.0f;

    protected virtual void Update()
    {
        if(_priceLayout != null && _priceLayoutScaleLast != _priceLayoutScale)
        {
            _priceLayout.transform.localScale = new Vector3(_priceLayoutScale, _priceLayoutScale, _priceLayoutScale);
            _priceLayoutScaleLast = _priceLayoutScale;
        }
    }
}
