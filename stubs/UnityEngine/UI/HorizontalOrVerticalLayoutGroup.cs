// Stand-in for Unity's UnityEngine.UI.HorizontalOrVerticalLayoutGroup: children in a row or a column
// with spacing, placed one after another at the end of each frame by their preferred sizes; its
// preferred size sums theirs.
namespace UnityEngine.UI
{
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }

        public bool childForceExpandWidth { get; set; } = true;

        public bool childForceExpandHeight { get; set; } = true;

        protected abstract int Axis { get; }

        private float PreferredAlong(int axis)
        {
            var children = LaidOutChildren;
            var size = 0f;
            foreach (var child in children)
                size = axis == Axis ? size + Preferred(child, axis) : Mathf.Max(size, Preferred(child, axis));
            if (axis == Axis && children.Length > 1)
                size += spacing * (children.Length - 1);
            return size + (axis == 0 ? padding.horizontal : padding.vertical);
        }

        private void LateUpdate()
        {
            var sign = Axis == 0 ? 1f : -1f;
            float along = Axis == 0 ? padding.left : padding.top;
            foreach (var child in LaidOutChildren)
            {
                var size = Preferred(child, Axis);
                var position = child.localPosition;
                position[Axis] = sign * (along + size / 2f);
                child.localPosition = position;
                along += size + spacing;
            }
        }

        public float preferredWidth
        {
            get { return PreferredAlong(0); }
        }

        public float preferredHeight
        {
            get { return PreferredAlong(1); }
        }
    }
}
