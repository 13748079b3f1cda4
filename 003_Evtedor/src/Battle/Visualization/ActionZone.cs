using System;
using System.Collections;
using System.Collections.Generic;
using evtedor.battle;
using UnityEngine;

namespace Evtedor.Battle.Visualization
{
    /// <summary>
    /// The deploy zones of a battle map drawn on the ground: a filled area and a border line for
    /// each contour. Positions are in cells, as the simulation gives them.
    /// </summary>
    public class ActionZone : MonoBehaviour
    {
        private readonly List<Renderer> _areas = new List<Renderer>();
        private readonly List<Renderer> _borders = new List<Renderer>();
        private readonly List<Vector3> _centers = new List<Vector3>();
        private Color _areaColor = Color.white;
        private Color _borderColor = Color.white;
        private IEnumerator _animation;

        /// <summary>
        /// Raised once, on the first frame, when the zone meshes are in place.
        /// </summary>
        public event Action Initialized;

        public Vector3 LeftEdge { get; private set; }
        public Vector3 RightEdge { get; private set; }

        public static ActionZone Create(ContourDef[] contours, Material areaMaterial, Material borderMaterial)
        {
            var go = new GameObject("ActionZone");
            var zone = go.AddComponent<ActionZone>();
            zone.Build(contours ?? new ContourDef[0], areaMaterial, borderMaterial);
            return zone;
        }

        private void Build(ContourDef[] contours, Material areaMaterial, Material borderMaterial)
        {
            bool first = true;
            foreach (ContourDef contour in contours)
            {
                var points = new List<Vector3>();
                for (int i = 0; contour.verts != null && i < contour.verts.length; i++)
                {
                    var vert = (Vec2)contour.verts[i];
                    var point = new Vector3(vert.x, 0f, vert.y);
                    points.Add(point);
                    // The leftmost and rightmost corners of all zones give the deploy line's ends.
                    if (first || point.x < LeftEdge.x)
                        LeftEdge = point;
                    if (first || point.x > RightEdge.x)
                        RightEdge = point;
                    first = false;
                }

                var area = new GameObject("Area");
                area.transform.SetParent(transform);
                var areaRenderer = area.AddComponent<MeshRenderer>();
                areaRenderer.material = areaMaterial;
                _areas.Add(areaRenderer);

                var border = new GameObject("Border");
                border.transform.SetParent(transform);
                var line = border.AddComponent<LineRenderer>();
                line.material = borderMaterial;
                // The first corner closes the loop.
                line.SetVertexCount(points.Count + (points.Count > 0 ? 1 : 0));
                for (int i = 0; i < points.Count; i++)
                    line.SetPosition(i, points[i]);
                if (points.Count > 0)
                    line.SetPosition(points.Count, points[0]);
                _borders.Add(line);

                var center = Vector3.zero;
                foreach (var point in points)
                    center += point;
                _centers.Add(points.Count > 0 ? center / points.Count : center);
            }
        }

        private void Start()
        {
            if (Initialized != null)
                Initialized();
        }

        public Vector3 GetCenterOfFirstDeployZone()
        {
            return _centers.Count > 0 ? _centers[0] : Vector3.zero;
        }

        /// <summary>
        /// Swings the area and border colours between the two, once every period seconds.
        /// </summary>
        public void Pulse(Color from, Color to, float period)
        {
            Play(PulseRoutine(from, to, period));
        }

        /// <summary>
        /// Stops any pulse or fade and shows the zones in their own colours.
        /// </summary>
        public void SetDefault()
        {
            Play(null);
            SetColors(_areaColor, _borderColor);
        }

        /// <summary>
        /// Fades the zones out over duration seconds, then calls onDone.
        /// </summary>
        public void Fade(float duration, Action onDone)
        {
            Play(FadeRoutine(duration, onDone));
        }

        private void Play(IEnumerator animation)
        {
            if (_animation != null)
                StopCoroutine(_animation);
            _animation = animation;
            if (_animation != null && gameObject.activeInHierarchy)
                StartCoroutine(_animation);
        }

        private IEnumerator PulseRoutine(Color from, Color to, float period)
        {
            float start = Time.time;
            while (true)
            {
                // Up from 0 to 1 in the first half of the period, back down in the second.
                float phase = ((Time.time - start) * 2f / period) % 2f;
                float t = phase <= 1f ? phase : 2f - phase;
                Color color = Color.Lerp(from, to, t);
                SetColors(_areaColor * color, _borderColor * color);
                yield return null;
            }
        }

        private IEnumerator FadeRoutine(float duration, Action onDone)
        {
            float start = Time.time;
            while (Time.time < start + duration)
            {
                float alpha = 1f - (Time.time - start) / duration;
                SetColors(_areaColor * alpha, _borderColor * alpha);
                yield return null;
            }
            SetColors(Color.clear, Color.clear);
            _animation = null;
            if (onDone != null)
                onDone();
        }

        private void SetColors(Color area, Color border)
        {
            foreach (var renderer in _areas)
                renderer.material.color = area;
            foreach (var renderer in _borders)
                renderer.material.color = border;
        }
    }
}
