/*
 * Shows one tutorial character at a time. LoadNpc requests a prefab by name. LoadNpcFromPrefab
 * receives it, replaces any current character, parents the new one into the left or right
 * container by its location, and shows the background. UnloadNpc destroys the character,
 * optionally after its hide animation, and disposes the resource handle. OnDestroy runs it as
 * well. The remaining methods forward to the current TutorialNpc.
 */
using Elravan.Common.Resources;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class NpcViewer : MonoBehaviour
    {
        [SerializeField]
        GameObject _containerForLeft;
        [SerializeField]
        GameObject _containerForRight;
        [SerializeField]
        GameObject _canvas;

        [SerializeField]
        Image _background;
        [SerializeField]
        Animator _backgroundAnimator;

        IResource<GameObject> _resourceNpc;
        TutorialNpc _npc;

        void OnDestroy()
        {
            UnloadNpc();
        }

        public void LoadNpc(string name)
        {
            _resourceNpc = ResourceStorage.Instance.Get<GameObject>(name);
            // LoadNpcFromPrefab is the asset callback and may run after LoadNpc has returned.
            _resourceNpc.GetAsset(LoadNpcFromPrefab);
        }

        public void UnloadNpc(bool animated = false)
        {
            if(_npc != null)
            {
                if(animated)
                {
                    _npc.PlayHideAnimation();
                    // When animated, the object is destroyed after a delay equal to the hide
                    // animation time. _npc is cleared at once, so accessors already see no
                    // character.
                    Destroy(_npc.gameObject, _npc.GetHideAnimationTime());
                }
                else
                {
                    Destroy(_npc.gameObject);
                }

                _npc = null;
                _background.enabled = false;
            }

            if(_resourceNpc != null)
            {
                // The handle is disposed after the instance is destroyed, and only if a handle is
                // held.
                _resourceNpc.Dispose();
                _resourceNpc = null;
            }
        }

        public void LoadNpcFromPrefab(GameObject prefab)
        {
            // _resourceNpc set by LoadNpc just before the asset arrived is kept for the new character.
            var resource = _resourceNpc;
            // Clearing the field for the duration of UnloadNpc removes the old character without
            // disposing the handle of the asset that just arrived.
            _resourceNpc = null;
            UnloadNpc();
            _resourceNpc = resource;

            var npcObject = Instantiate(prefab) as GameObject;
            _npc = npcObject.GetComponent<TutorialNpc>();

            // A location that matches neither case leaves container null, and SetParent(null)
            // places the object at the scene root.
            Transform container = null;

            switch(_npc.GetNpcLocation())
            {
                case TutorialNpc.NpcLocation.Left:
                    container = _containerForLeft.transform;
                    break;
                case TutorialNpc.NpcLocation.Right:
                    container = _containerForRight.transform;
                    break;
            }

            npcObject.transform.SetParent(container);
            // Local transform is reset after parenting so the character sits at the container
            // origin with unit scale.
            npcObject.transform.localRotation = Quaternion.identity;
            npcObject.transform.localPosition = Vector3.zero;
            npcObject.transform.localScale = Vector3.one;

            _background.enabled = true;
            _backgroundAnimator.Play("Show");
        }

        public void PlayAnimation(string name, float duration, float fadeLength)
        {
            _npc.PlayAnimation(name, duration, fadeLength);
        }

        public void PlayHideAnimation()
        {
            _npc.PlayHideAnimation();
        }

        public GameObject GetCanvas()
        {
            return _canvas;
        }

        public float GetShowAnimationTime()
        {
            // These two getters return 0 when no character is loaded. PlayAnimation,
            // PlayHideAnimation and GetNpcLocation dereference _npc directly and need a loaded
            // character.
            return _npc != null ? _npc.GetShowAnimationTime() : 0.0f;
        }

        public float GetHideAnimationTime()
        {
            return _npc != null ? _npc.GetHideAnimationTime() : 0.0f;
        }

        public TutorialNpc.NpcLocation GetNpcLocation()
        {
            return _npc.GetNpcLocation();
        }
    }
}
