/*
 * Builds a floating help bubble filled either with localized text or with an instantiated prefab,
 * shows the tail that points back at its anchor, fades it in and out, and closes it when a click
 * lands outside it. One of the InitWith methods has to run before the first render, because Init
 * picks the tail and stores the container that CorrectPosition reads. On the first OnRenderObject
 * the bubble is pushed back inside the container's canvas rect, and then it is moved away from the
 * anchor by the tail's length. When the body is pushed along the edge that carries the tail, the
 * tail moves the opposite way so it still points at the same spot. At quality level 0 there is no
 * fading, and Close destroys the object at once.
 */
using Elravan.Locale;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers.Elements.Tooltips;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using AnimationState = Evtedor.Gui.Controllers.Elements.Tooltips.AnimationState;

namespace Evtedor.Gui.Controllers
{
    public class HelpTooltip : MonoBehaviour
    {
        /// <summary>
        /// Alpha units per second, scaled by Time.deltaTime, so at 10 a full fade from 0 to 1 takes
        /// about 0.1 s.
        /// </summary>
        [SerializeField]
        private float _fadeSpeed = 10;

        [SerializeField]
        private GameObject _tailTop;
        [SerializeField]
        private GameObject _tailBottom;
        [SerializeField]
        private GameObject _tailLeft;
        [SerializeField]
        private GameObject _tailRight;
        [SerializeField]
        private Text _text;
        [SerializeField]
        private VerticalLayoutGroup _verticalLayoutGroup;
        [SerializeField]
        private CanvasGroup _canvasGroup;

        private TouchOutsideHandler _touchOutsideHandler;
        /// <summary>
        /// Set after the first OnRenderObject so that CorrectPosition shifts the tooltip only once.
        /// </summary>
        private bool _positionCorrected;
        private ButtonHelpTooltip.Place _place;
        /// <summary>
        /// The single visible tail. It sits on the side opposite the placement, so a Top tooltip
        /// uses the bottom tail to point down at its anchor.
        /// </summary>
        private GameObject _tailCurrent;
        private Evtedor.Gui.Canvases.TopCanvas _container;
        /// <summary>
        /// Set only by InitWithPrefab, and read by GetTooltipBehaviour.
        /// </summary>
        private GameObject _prefabObject;
        /// <summary>
        /// None leaves alpha alone in Update. FadeOut ends by destroying the tooltip.
        /// </summary>
        private AnimationState _fading;

        private void Init(ButtonHelpTooltip.Place place, Evtedor.Gui.Canvases.TopCanvas container)
        {
            _place = place;
            _container = container;
            // Each Center variant shares the tail of the matching side.
            switch (_place)
            {
                case ButtonHelpTooltip.Place.Top: case ButtonHelpTooltip.Place.CenterAbove:
                    _tailCurrent = _tailBottom;
                    break;
                case ButtonHelpTooltip.Place.Right: case ButtonHelpTooltip.Place.CenterRight:
                    _tailCurrent = _tailLeft;
                    break;
                case ButtonHelpTooltip.Place.Left: case ButtonHelpTooltip.Place.CenterLeft:
                    _tailCurrent = _tailRight;
                    break;
                case ButtonHelpTooltip.Place.Bottom: case ButtonHelpTooltip.Place.CenterBelow:
                    _tailCurrent = _tailTop;
                    break;
            }
            _tailCurrent.SetActive(true);
        }

        public void InitWithText(string text, float textWidth, TextAnchor textAnchor, Evtedor.Gui.Controllers.ButtonHelpTooltip.Place place, Evtedor.Gui.Canvases.TopCanvas container)
        {
            _text.alignment = textAnchor;
            // The text is passed as a locale key through Locale.TryGet.
            _text.text = Locale.TryGet(text);
            Init(place, container);

            RectTransform rt = (RectTransform)gameObject.transform;
            // Only the width is fixed here, and the height part of sizeDelta is set to 0.
            rt.sizeDelta = new Vector2(textWidth, 0);
        }

        public void InitWithPrefab(UnityEngine.GameObject prefab, Evtedor.Gui.Controllers.ButtonHelpTooltip.Place place, Evtedor.Gui.Canvases.TopCanvas container)
        {
            // Hides the built-in label so only the prefab content takes part in the layout.
            _text.gameObject.SetActive(false);
            Init(place, container);

            _prefabObject = prefab.InstantiateInParent(transform, false);
            
            RectTransform prefabRt = (RectTransform)prefab.transform;
            // The LayoutElement's minimum size makes the layout group give the instance at least
            // the prefab asset's authored size.
            LayoutElement le = _prefabObject.AddComponent<LayoutElement>();
            le.minWidth = prefabRt.sizeDelta.x;
            le.minHeight = prefabRt.sizeDelta.y;

            RectTransform rt = (RectTransform)gameObject.transform;
            // The tooltip width is the prefab width plus horizontal padding, so a 300-wide prefab
            // with 10 left and 10 right padding gives 320.
            rt.sizeDelta = new Vector2(prefabRt.sizeDelta.x + _verticalLayoutGroup.padding.left + _verticalLayoutGroup.padding.right, 0);
        }


        private void Start()
        {
            // At quality level 0 the tooltip appears at the canvas group's current alpha with no
            // fade-in.
            if (QualitySettings.GetQualityLevel() == 0)
            {
                _fading = AnimationState.None;
            }
            else
            {
                // Starts fully transparent, and Update raises the alpha each frame until it
                // reaches 1.
                _canvasGroup.alpha = 0;
                _fading = AnimationState.FadeIn;
            }
            
            // Any outside click reported by the handler goes through OnPointerOutside to Close.
            _touchOutsideHandler = gameObject.AddComponent<TouchOutsideHandler>();
            _touchOutsideHandler.OnPointerOutsideClick += OnPointerOutside;
            _touchOutsideHandler.AddHost(gameObject);
        }

        private void OnDestroy()
        {
            // Unsubscribes on destruction so the handler no longer calls into this object.
            _touchOutsideHandler.RemoveHost(gameObject);
            _touchOutsideHandler.OnPointerOutsideClick -= OnPointerOutside;
            _container = null;
        }

        private void Update()
        {
            // FadeIn stops changing alpha once it reaches 1, but the state stays FadeIn.
            if(_fading == AnimationState.FadeIn)
            {
                if(_canvasGroup != null && _canvasGroup.alpha < 1)
                {
                    _canvasGroup.alpha += _fadeSpeed * Time.deltaTime;
                }
            }
            else if(_fading == AnimationState.FadeOut)
            {
                // FadeOut lowers alpha until it reaches 0 or the canvas group is gone, then
                // destroys the tooltip on the next frame that finds that.
                if(_canvasGroup != null && _canvasGroup.alpha > 0)
                {
                    _canvasGroup.alpha -= _fadeSpeed * Time.deltaTime; 
                }
                else
                {
                    GameObject.Destroy(gameObject);
                }
            }
         }
         
        public void Close()
        {
            // Uses the same quality check as Start, so at level 0 the tooltip disappears without a
            // fade-out.
            if (QualitySettings.GetQualityLevel() == 0)
            {
                _fading = AnimationState.None;
                GameObject.Destroy(gameObject);
            }
            else
            {
                _fading = AnimationState.FadeOut;
            }
        }
        
        private void OnPointerOutside(GameObject a)
        {
            Close();
        }

        private void OnRenderObject()
        {
            // The flag limits CorrectPosition to the first OnRenderObject call, and later renders
            // leave the position alone.
            if (!_positionCorrected)
            {
                CorrectPosition();
                _positionCorrected = true;
            }
        }

        private void CorrectPosition()
        {
            // The math treats anchoredPosition as measured from the container's bottom-left
            // corner. The rect then spans from pos minus size times pivot to pos plus size times
            // (1 minus pivot).
            RectTransform rootRect = (RectTransform)transform;
            Vector2 scene = _container.CanvasRect.size;
            Vector2 size = rootRect.sizeDelta;
            float diff;

            // vertical
            diff = rootRect.anchoredPosition.y - size.y * rootRect.pivot.y;
            // diff is how far the bottom edge sits below 0. With y 20, height 100 and pivot 0.5,
            // diff is -30, so the body moves up 30.
            if (diff < 0)
            {
                rootRect.anchoredPosition -= new Vector2(0, diff);
                // Only plain Left and Right move the tail, because their tail is on a vertical
                // edge. The Center variants shift the body without moving the tail.
                if (_place == ButtonHelpTooltip.Place.Left || _place == ButtonHelpTooltip.Place.Right)
                {
                    RectTransform tailRect = (RectTransform)_tailCurrent.transform;
                    tailRect.anchoredPosition += new Vector2(0, diff);
                }
            }

            // Top edge check. With scene height 600, y 580, height 100 and pivot 0.5, the top is
            // at 630 and diff is -30, so the body moves down 30 and a side tail moves up 30.
            diff = scene.y - (rootRect.anchoredPosition.y + size.y * (1 - rootRect.pivot.y));
            if (diff < 0)
            {
                rootRect.anchoredPosition += new Vector2(0, diff);
                if (_place == ButtonHelpTooltip.Place.Left || _place == ButtonHelpTooltip.Place.Right)
                {
                    RectTransform tailRect = (RectTransform)_tailCurrent.transform;
                    tailRect.anchoredPosition -= new Vector2(0, diff);
                }
            }


            // horizontal
            diff = rootRect.anchoredPosition.x - size.x * rootRect.pivot.x;
            // Left-edge clamp. The tail follows only for plain Top and Bottom, whose tail lies on
            // a horizontal edge.
            if (diff < 0)
            {
                rootRect.anchoredPosition -= new Vector2(diff, 0);
                if (_place == ButtonHelpTooltip.Place.Top || _place == ButtonHelpTooltip.Place.Bottom)
                {
                    RectTransform tailRect = (RectTransform)_tailCurrent.transform;
                    tailRect.anchoredPosition += new Vector2(diff, 0);
                }
            }

            // Right-edge clamp, which mirrors the top-edge case on the x axis.
            diff = scene.x - (rootRect.anchoredPosition.x + size.x * (1 - rootRect.pivot.x));
            if (diff < 0)
            {
                rootRect.anchoredPosition += new Vector2(diff, 0);
                if (_place == ButtonHelpTooltip.Place.Top || _place == ButtonHelpTooltip.Place.Bottom)
                {
                    RectTransform tailRect = (RectTransform)_tailCurrent.transform;
                    tailRect.anchoredPosition -= new Vector2(diff, 0);
                }
            }


            // After clamping, the body is moved away from the anchor by the tail's length along
            // the placement axis. Center placements get no offset.
            switch (_place)
            {
                case ButtonHelpTooltip.Place.Top:
                    rootRect.anchoredPosition += new Vector2(0, ((RectTransform)_tailCurrent.transform).sizeDelta.y);
                    break;
                case ButtonHelpTooltip.Place.Right:
                    rootRect.anchoredPosition += new Vector2(((RectTransform)_tailCurrent.transform).sizeDelta.x, 0);
                    break;
                case ButtonHelpTooltip.Place.Left:
                    rootRect.anchoredPosition -= new Vector2(((RectTransform)_tailCurrent.transform).sizeDelta.x, 0);
                    break;
                case ButtonHelpTooltip.Place.Bottom:
                    rootRect.anchoredPosition -= new Vector2(0, ((RectTransform)_tailCurrent.transform).sizeDelta.y);
                    break;

            }
        }

        public T GetTooltipBehaviour<T>() where T : MonoBehaviour
        {
            // Needs InitWithPrefab to have run, since _prefabObject is set nowhere else. The
            // lookup covers only the instance's root object.
            return _prefabObject.GetComponent<T>();
        }
    }
}
