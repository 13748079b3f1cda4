/*
 * A selectable battle action button that shows an energy cost and an icon. All of its child Images
 * share one material, chosen by its selected and enabled state. Init caches those Images, makes
 * configured copies of the two pulsing materials and applies the materials. The Selected and
 * Enable setters reapply them whenever the state changes. The Select event fires only when
 * selection changes from off to on, including through OnClicked.
 */
using Evtedor.Gui;
using Evtedor.Tutorial;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class BattleActionButton : MonoBehaviour, ISelectable
    {
        [SerializeField]
        private Text _energy;

        [SerializeField]
        private Image _icon;

        [SerializeField]
        private Image _selectionImage;

        [SerializeField]
        private Material _pulsingMaterial;

        [SerializeField]
        private Material _pulsingDesaturateMaterial;

        [SerializeField]
        private Material _desaturateMaterial;

        [SerializeField]
        private Color _normalColor;

        [SerializeField]
        private Color _selectedColor;

        [SerializeField]
        private Color _desaturateColor;

        [SerializeField]
        private Color _selectedDesaturateColor;

        [SerializeField]
        private float _pulsingSpeed = 100f;

        /// <summary>
        /// Collected in Init, so only child Images that exist at that moment get material updates.
        /// </summary>
        private Image[] _allImages;
        private SpecialButton _button;
        private bool _selected;
        private bool _enable;
        private Color _prevColor;

        public event Action<ISelectable> Select;

        public SpecialButton Button
        {
            get
            {
                // Looked up on first access and cached after that.
                _button = _button ?? GetComponent<SpecialButton>();
                return _button;
            }
        }

        public void Init(int energyCost, Sprite sprite)
        {
            _energy.text = energyCost.ToString();
            _icon.sprite = sprite;
            _allImages = GetComponentsInChildren<Image>();
            // Each call replaces the serialized field with a configured copy, so colour and speed
            // settings don't change the shared material asset.
            InitializePulsingMaterial(ref _pulsingMaterial, _normalColor, _selectedColor, _pulsingSpeed);
            InitializePulsingMaterial(ref _pulsingDesaturateMaterial, _desaturateColor, _selectedDesaturateColor, _pulsingSpeed);
            UpdateImageMaterials();

        }

        /// <summary>
        /// Copies the material with a "-COPY" name suffix and sets the pulse speed and the two
        /// colours as shader properties on the copy.
        /// </summary>
        private void InitializePulsingMaterial(ref Material material, Color color1, Color color2, float speed)
        {
            string name = material.name + "-COPY";
            material = Instantiate(material) as Material;
            material.name = name;
            material.SetFloat("_PulseSpeed", speed);
            material.SetColor("_Color1", color1);
            material.SetColor("_Color2", color2);
        }

        public void SetCost(int cost)
        {
            _energy.text = cost.ToString();
        }

        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                bool prev = _selected;
                _selected = value;
                _selectionImage.gameObject.SetActive(_selected);
                UpdateImageMaterials();

                // Fires only on the change from unselected to selected, so reselecting a selected
                // button or deselecting it raises nothing.
                if(!prev && _selected && Select!=null)
                {
                    Select(this);
                }
            }
        }

        /// <summary>
        /// Selected and enabled uses the pulsing material, and selected and disabled uses the
        /// pulsing desaturated one. Unselected and enabled uses null, the default material, and
        /// unselected and disabled uses the desaturated material.
        /// </summary>
        private void UpdateImageMaterials()
        {
            Material material = _selected ? PulsingMaterial : NormalMaterial;
            foreach (var image in _allImages)
            {
                image.material = material;
            }
        }

        private Material PulsingMaterial => _enable ? _pulsingMaterial : _pulsingDesaturateMaterial;
        private Material NormalMaterial => _enable ? null : _desaturateMaterial;

        public bool Enable
        {
            get
            {
                return _enable;
            }
            set
            {
                // Materials are reapplied only when the value actually changes.
                if (_enable != value)
                {
                    _enable = value;
                    UpdateImageMaterials();
                }
            }
        }

        public void OnClicked()
        {
            Selected = true;
        }

        private void OnDestroy()
        {
            // Drops all subscribers when the button is destroyed.
            Select = null;
        }
    }
}
