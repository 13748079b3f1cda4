using UnityEngine;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;

/// <summary>
/// Ground plane under a map item that can show an upgradable marker.
/// </summary>
public class MapItemGroundPlane : MonoBehaviour
{
    [SerializeField] GameObject _upgradableMarker;

    public void SetUpgradableMarkerVisible(bool visible)
    {
        _upgradableMarker.SetActive(visible);
    }
}
