/*
 * GUI contracts: a selectable whose Select event carries an ISelectable, and a carousel item bound
 * to data of type TData that a matching factory creates and that can be cleared or destroyed.
 */
using lanvetor;
using Evtedor.Views;
using UnityEngine;
using Evtedor.Mellano;
using Evtedor.SharedLogic;
using Evtedor.Social;

namespace Evtedor.Gui
{
    public interface ISelectable
    {
        event System.Action<ISelectable> Select;
        bool Selected { get; set; }
    }

    public interface ICarouselItem<TData>
    {
        TData Data { get; }
        void Init(TData data);
        void Clear();
        RectTransform Rect { get; }

        void Destroy();
    }

    public interface ICarouselFactory<TData>
    {
        ICarouselItem<TData> Create();
    }
}
