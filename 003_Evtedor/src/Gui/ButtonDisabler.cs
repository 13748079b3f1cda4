/*
 * Disables a button by dropping its click listeners and fading its image from the original tint to
 * white over a set time. It works on a private copy of the material, so other images are
 * untouched.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    public class ButtonDisabler : MonoBehaviour
    {
        [SerializeField] private float _fadeInSecs;

        private Color _color;
        private Button _button;
        private bool _isFading = false;
        private float _time;

        private Button Button
        {
            get
            {
                if (_button == null)
                {
                    _button = GetComponent<Button>();
                }

                return _button;
            }
        }

        public void Disable()
        {
            // Copied so that the _Color changes below affect only this button's image.
            var newMaterial = Instantiate(Button.image.material) as Material;
            newMaterial.name = Button.image.material.name + "-COPY";
            Button.image.material = newMaterial;

            _color = Button.image.color;
            Button.image.color = Color.white;
            Button.image.material.SetColor("_Color", _color);
            // A fresh event replaces the old one, which removes every click listener.
            Button.onClick = new Button.ButtonClickedEvent();
            _time = Time.time;
            _isFading = true;
        }

        private void LateUpdate()
        {
            if (!_isFading)
            {
                return;
            }

            float deltaT = Time.time - _time;
            if (deltaT <= _fadeInSecs)
            {
                // Example: with _fadeInSecs at 0.5, after 0.25 seconds the color is halfway from
                // the original tint to white.
                Color color = Color.Lerp(_color, Color.white, deltaT/_fadeInSecs);
                Button.image.material.SetColor("_Color", color);
            }
            else
            {
                Button.image.material.SetColor("_Color", Color.white);
                _isFading = false;
            }
        }
    }
}
