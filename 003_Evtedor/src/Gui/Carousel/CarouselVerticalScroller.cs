namespace Evtedor.Gui.Carousel
{
    /// <summary>
    /// A carousel scroller that stacks its items from the top down.
    /// </summary>
    public class CarouselVerticalScroller : CarouselScroller
    {
        protected override void Awake()
        {
            base.Awake();
            horizontal = false;
            vertical = true;
        }
    }
}
