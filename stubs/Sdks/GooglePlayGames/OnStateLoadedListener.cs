// Stand-in for Google Play Games' cloud save listener type; the only client of it here never calls
// it back, so it has no members.
namespace GooglePlayGames.BasicApi
{
    public interface OnStateLoadedListener
    {
    }
}
