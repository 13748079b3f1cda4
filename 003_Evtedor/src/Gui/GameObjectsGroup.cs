using System;
using UnityEngine;

namespace Evtedor.Gui
{
    /// <summary>
    /// A set of objects of which the caller shows some and hides the rest in one call.
    /// </summary>
    public class GameObjectsGroup
    {
        private readonly GameObject[] _objects;

        public GameObjectsGroup(params GameObject[] objects)
        {
            _objects = objects;
        }

        /// <summary>Shows the objects active answers true for, and hides the others.</summary>
        public void SetActive(Func<GameObject, bool> active)
        {
            foreach (GameObject go in _objects)
            {
                go.SetActive(active(go));
            }
        }
    }
}
