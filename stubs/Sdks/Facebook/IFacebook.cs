// Stand-in for the Facebook SDK 6 platform implementation type; nothing here calls into one.
namespace Facebook
{
    public interface IFacebook
    {
    }
}
