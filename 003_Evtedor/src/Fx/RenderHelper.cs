using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Fx
{
    /// <summary>
    /// The look of a model's renderer: its own material, a replacement material (an enemy's
    /// colours), extra materials laid over it (freeze, burn, highlight) and a colour animation.
    /// Without a renderer given, it takes the first one on its object or below.
    /// </summary>
    public class RenderHelper : MonoBehaviour
    {
        private Renderer _renderer;
        private Material _defaultMaterial;
        private readonly List<Material> _extraMaterials = new List<Material>();
        private Color _fromColor;
        private Color _toColor;
        private float _speed;
        private bool _loop;
        private float _animationTime = -1f;

        public void Init(Renderer targetRenderer, Material defaultMaterial)
        {
            _renderer = targetRenderer;
            _defaultMaterial = defaultMaterial;
        }

        public Renderer GetRenderer()
        {
            if (_renderer == null)
            {
                _renderer = GetComponentInChildren<Renderer>();
                if (_renderer != null)
                {
                    _defaultMaterial = _renderer.sharedMaterial;
                }
            }
            return _renderer;
        }

        /// <summary>Puts another material in place of the model's own.</summary>
        public void SetRenderMaterial(Material material)
        {
            if (GetRenderer() != null)
            {
                _renderer.material = material;
            }
        }

        /// <summary>Back to the model's own material, no colour animation, no extra material.</summary>
        public void SetDefaultMaterial()
        {
            _animationTime = -1f;
            _extraMaterials.Clear();
            if (GetRenderer() != null)
            {
                _renderer.material = _defaultMaterial;
            }
        }

        /// <summary>Lays an extra material over the model, or takes it away.</summary>
        public void UseExtraMaterial(Material material, bool use)
        {
            _extraMaterials.Remove(material);
            if (use)
            {
                _extraMaterials.Add(material);
            }
            if (GetRenderer() != null)
            {
                _renderer.material = _extraMaterials.Count > 0 ? _extraMaterials[_extraMaterials.Count - 1] : _defaultMaterial;
            }
        }

        public void SetActiveRendererObject(bool active)
        {
            if (GetRenderer() != null)
            {
                _renderer.gameObject.SetActive(active);
            }
        }

        /// <summary>
        /// Tints the model from one colour to the other at speed (cycles a second), back and forth
        /// when looping; the shader, if given, is put on the material first.
        /// </summary>
        public void AnimateColors(Color from, Color to, float speed, bool loop = true, Shader shader = null)
        {
            if (GetRenderer() == null)
            {
                return;
            }
            if (shader != null)
            {
                _renderer.material = new Material(shader);
            }
            _fromColor = from;
            _toColor = to;
            _speed = speed;
            _loop = loop;
            _animationTime = 0f;
            _renderer.material.color = from;
        }

        private void Update()
        {
            if (_animationTime < 0f || _renderer == null)
            {
                return;
            }
            _animationTime += Time.deltaTime * _speed;
            float t = _loop ? 1f - Mathf.Abs(_animationTime % 2f - 1f) : Mathf.Clamp01(_animationTime);
            _renderer.material.color = Color.Lerp(_fromColor, _toColor, t);
            if (!_loop && _animationTime >= 1f)
            {
                _animationTime = -1f;
            }
        }
    }
}
