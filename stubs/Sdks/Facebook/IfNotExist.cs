// Stand-in for the Facebook SDK 6 choice of what FBComponentFactory does when the component is
// missing; the game only ever asks for a new one.
namespace Facebook
{
    public enum IfNotExist
    {
        AddNew
    }
}
