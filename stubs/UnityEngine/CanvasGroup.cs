// Stand-in for Unity's UnityEngine.CanvasGroup: alpha (clamped), interactability and raycast blocking of a UI subtree.
namespace UnityEngine
{
    public sealed class CanvasGroup : Component
    {
        private float _alpha = 1f;

        public float alpha
        {
            get { return _alpha; }
            set { _alpha = Mathf.Clamp01(value); }
        }

        public bool interactable { get; set; } = true;

        public bool blocksRaycasts { get; set; } = true;
    }
}
