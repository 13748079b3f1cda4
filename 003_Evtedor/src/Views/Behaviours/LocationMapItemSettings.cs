using System;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;

namespace Evtedor.Views.Behaviours
{
    /// <summary>
    /// The prefabs of an island item's menu: the button rows (one per button count), the labels,
    /// the bars, the tooltip and the owner's name, and the animation played when it is tapped.
    /// </summary>
    [Serializable]
    public class LocationMapItemSettings : CommonMapItemSettings
    {
        [SerializeField]
        private MapItemMenuButtons[] _menuPrefabs;
        [SerializeField]
        private MapItemMenuButtons _defaultMenuPrefab;
        [SerializeField]
        private MapItemMenuLabels _labelsPrefab;
        [SerializeField]
        private HealthProgressBar _healthBarPrefab;
        [SerializeField]
        private TimeProgressBar _progressBarPrefab;
        [SerializeField]
        private GameObject _tooltipPrefab;
        [SerializeField]
        private GameObject _userNamePrefab;
        [SerializeField]
        private AnimationClip _selectAnimation;

        public GameObject LabelsPrefab
        {
            get { return _labelsPrefab.gameObject; }
        }

        public GameObject HealthBarPrefab
        {
            get { return _healthBarPrefab.gameObject; }
        }

        public GameObject ProgressBarPrefab
        {
            get { return _progressBarPrefab.gameObject; }
        }

        public GameObject TooltipPrefab
        {
            get { return _tooltipPrefab; }
        }

        public GameObject UserNamePrefab
        {
            get { return _userNamePrefab; }
        }

        public AnimationClip SelectAnimation
        {
            get { return _selectAnimation; }
        }

        /// <summary>
        /// The row laid out for that many buttons: the first prefab for one button, the second
        /// for two... and the default one past the end.
        /// </summary>
        public GameObject GetMenuPrefab(int buttonsCount)
        {
            int index = buttonsCount - 1;
            if (index >= 0 && index < _menuPrefabs.Length && _menuPrefabs[index] != null)
            {
                return _menuPrefabs[index].gameObject;
            }
            return _defaultMenuPrefab.gameObject;
        }
    }
}
