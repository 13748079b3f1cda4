using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Clans
{
    /// <summary>
    /// The clan war map's prefab: where each side's heavy ship (the clan) and light ships (its
    /// members) stand.
    /// </summary>
    public class ClanBattleLevel : MonoBehaviour
    {
        [SerializeField]
        private GameObject _goodHeavyShip;
        [SerializeField]
        private GameObject _evilHeavyShip;
        [SerializeField]
        private List<GameObject> _goodLightShips;
        [SerializeField]
        private List<GameObject> _evilLightShips;
        [SerializeField]
        private string[] _heavyShipPrefabs;
        [SerializeField]
        private string[] _lightShipPrefabs;

        public GameObject GoodHeavyShip
        {
            get { return _goodHeavyShip; }
        }

        public GameObject EvilHeavyShip
        {
            get { return _evilHeavyShip; }
        }

        public List<GameObject> GoodLightShips
        {
            get { return _goodLightShips; }
        }

        public List<GameObject> EvilLightShips
        {
            get { return _evilLightShips; }
        }

        /// <summary>Resource ids of the clan ship prefabs; the map uses the first.</summary>
        public string[] HeavyShipPrefabs
        {
            get { return _heavyShipPrefabs; }
        }

        /// <summary>Resource ids of the member ship prefabs; the map uses the first.</summary>
        public string[] LightShipPrefabs
        {
            get { return _lightShipPrefabs; }
        }
    }
}
