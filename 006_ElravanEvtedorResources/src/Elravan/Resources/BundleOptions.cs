namespace Elravan.Resources
{
    /// <summary>
    /// A bundle's options (options.json beside its files, or its manifest entry): KeepLoaded
    /// keeps the bundle after its resources are taken; SpriteAtlas loads all its sprites at once.
    /// </summary>
    public class BundleOptions
    {
        public bool KeepLoaded { get; set; }
        public bool SpriteAtlas { get; set; }
    }
}
