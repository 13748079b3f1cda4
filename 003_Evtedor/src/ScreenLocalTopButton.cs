/*
 * Shows a ranking position with one of three indicators, down, up or unchanged, each with its own
 * text. SetPosition hides all three, remembers the position and shows the indicator that matches
 * the sign of change, with the place shown one-based. ClearPositionChange redraws the remembered
 * position as unchanged, and does nothing before the first SetPosition.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenLocalTopButton : MonoBehaviour
{
    [SerializeField]
    GameObject _positionSameObject;
    [SerializeField]
    Text _positionSameText;
    [SerializeField]
    GameObject _positionUpObject;
    [SerializeField]
    Text _positionUpText;
    [SerializeField]
    GameObject _positionDownObject;
    [SerializeField]
    Text _positionDownText;
    /// <summary>
    /// -1 means no position has been set yet; Position returns it as is.
    /// </summary>
    private int _position = -1;

    public int Position { get { return _position; } }

    /// <summary>
    /// Hides the indicators but keeps _position, so ClearPositionChange can still restore it.
    /// </summary>
    public void SetNoPosition()
    {
        _positionSameObject.SetActive(false);
        _positionUpObject.SetActive(false);
        _positionDownObject.SetActive(false);
    }

    public void ClearPositionChange()
    {
        if(_position == -1)
        {
            return;
        }
        SetPosition(_position, 0);
    }

    public void SetPosition(int pos, int change)
    {
        SetNoPosition();
        _position = pos;
        // A zero-based pos of 0 is shown as "1".
        string posText = (pos + 1).ToString();
        if (change < 0)
        {
            _positionDownObject.SetActive(true);
            _positionDownText.text = posText;
        }
        else if (change > 0)
        {
            _positionUpObject.SetActive(true);
            _positionUpText.text = posText;
        }
        else
        {
            _positionSameObject.SetActive(true);
            _positionSameText.text = posText;
        }
    }
}
