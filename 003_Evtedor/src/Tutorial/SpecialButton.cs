using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Tutorial
{
    /// <summary>
    /// A button the tutorial can find by its TutorialName: from its Awake to its destruction it is
    /// registered with ButtonsController, which can point arrows at it, switch it off (disable it),
    /// or run listeners before its click.
    /// </summary>
    [AddComponentMenu("UI/SpecialButton")]
    public class SpecialButton : Button
    {
        public string TutorialName;

        private readonly List<Action> _beforeClick = new List<Action>();

        protected override void Awake()
        {
            base.Awake();
            ButtonsController.Instance.RegisterButton(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ButtonsController.Instance.UnregisterButton(this);
        }

        /// <summary>Renames the button for the tutorial, registering it again under the new name.</summary>
        public void SetButtonName(string buttonName)
        {
            ButtonsController.Instance.UnregisterButton(this);
            TutorialName = buttonName;
            ButtonsController.Instance.RegisterButton(this);
        }

        public void AddBeforeClickListner(Action beforeClick)
        {
            _beforeClick.Add(beforeClick);
        }

        public void RemoveBeforeClickListner(Action beforeClick)
        {
            _beforeClick.Remove(beforeClick);
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable())
            {
                foreach (Action beforeClick in _beforeClick.ToArray())
                {
                    beforeClick();
                }
            }
            base.OnPointerClick(eventData);
        }
    }
}
