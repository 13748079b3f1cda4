using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Collections;
using Elravan.Audio;

namespace Evtedor.Tutorial
{
    [AddComponentMenu("UI/SpecialToggle")]
    [ExecuteInEditMode]
    public class SpecialToggle : Toggle
    {
        public bool EnableAnimation = true;
        public Vector2 AnimationPivot = new Vector2(0.5f, 0.5f);

        protected Vector3 _minAnimationScale;

        protected Vector3 _normalAnimationScale;

        protected Vector3 _maxAnimationScale;

        protected bool _pointerPressed;

        protected Vector3 _settingMinAnimationScale     = new Vector3(0.95f, 0.95f, 0.95f);
        protected Vector3 _settingNormalAnimationScale  = new Vector3(1f, 1f, 1f);
        protected Vector3 _settingMaxAnimationScale     = new Vector3(1.05f, 1.05f, 1.05f);

        private IEnumerator _scaleAnimation;

        protected override void Start()
        {
            base.Start();

            if (QualitySettings.GetQualityLevel() == 0)	// low
            {
                EnableAnimation = false;
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            
            ResetPressed();
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            base.OnPointerClick(eventData);
            if (EvtedorAudioBundleLoader.Instance.HasLoadedBundles())
            {
                AudioSystem.Instance.PlaySound("sound_click");
            }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);

            if (!EnableAnimation || !interactable)
            {
                return;
            }

            _pointerPressed = true;

            if (_normalAnimationScale == Vector3.zero)
            {
                _normalAnimationScale = _settingNormalAnimationScale;
                _normalAnimationScale.Scale(transform.localScale);

                _minAnimationScale = _settingMinAnimationScale;
                _minAnimationScale.Scale(_normalAnimationScale);

                _maxAnimationScale = _settingMaxAnimationScale;
                _maxAnimationScale.Scale(_normalAnimationScale);
            }

            StartScaleAnimation(_normalAnimationScale, _minAnimationScale, 0.05f);
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);

            if (!EnableAnimation || !interactable)
            {
                return;
            }

            StartScaleAnimation(_minAnimationScale, _maxAnimationScale, 0.05f, () =>
            {
                StartScaleAnimation(_maxAnimationScale, _normalAnimationScale, 0.05f, () =>
                {
                    _pointerPressed = false;
                });
            });
        }

        private void StartScaleAnimation(Vector3 from, Vector3 to, float time, System.Action onFinish = null)
        {
            StopScaleAnimation();
            _scaleAnimation = ScaleAnimation(from, to, time, onFinish);
            StartCoroutine(_scaleAnimation);
        }

        private void StopScaleAnimation()
        {
            if (_scaleAnimation != null)
            {
                StopCoroutine(_scaleAnimation);
                _scaleAnimation = null;
            }
        }

        private IEnumerator ScaleAnimation(Vector3 scaleFrom, Vector3 scaleTo, float time, System.Action onFinish = null)
        {
            var rectTransform = (RectTransform)transform;

            float timePass = 0;
            float progress = 0;

            Vector2 positionFrom = GetCorrectPositionByScale(rectTransform.localScale, scaleFrom);
            Vector2 positionTo = GetCorrectPositionByScale(rectTransform.localScale, scaleTo);

            while (progress <= 1)
            {
                progress = timePass / time;
                rectTransform.localScale = Vector3.Lerp(scaleFrom, scaleTo, progress);
                rectTransform.anchoredPosition = Vector2.Lerp(positionFrom, positionTo, progress);

                yield return null;
                timePass += Time.deltaTime;
            }

            _scaleAnimation = null;

            if (onFinish != null)
            {
                onFinish();
            }
        }

        private Vector2 GetCorrectPositionByScale(Vector3 currentScale, Vector3 scale)
        {
            var rectTransform = (RectTransform)transform;
            Vector2 correctPosition = currentScale - scale;
            Vector2 size = rectTransform.sizeDelta;
            correctPosition.Scale(size);

            correctPosition.Scale(AnimationPivot - rectTransform.pivot);

            return rectTransform.anchoredPosition + correctPosition;
        }

        private void ResetPressed()
        {
            if (_pointerPressed)
            {
                var rectTransform = (RectTransform)transform;
                rectTransform.anchoredPosition = GetCorrectPositionByScale(rectTransform.localScale, _normalAnimationScale);
                rectTransform.localScale = _normalAnimationScale;
            }
        }
    }
}
