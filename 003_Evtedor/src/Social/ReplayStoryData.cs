namespace Evtedor.Social
{
    /// <summary>
    /// What the replay story of a battle posts: the Open Graph action and object, the text and the
    /// icon.
    /// </summary>
    public class ReplayStoryData
    {
        public ReplayStoryData(string actionName, string objectName, string title, string description, string icon)
        {
            ActionName = actionName;
            ObjectName = objectName;
            Title = title;
            Description = description;
            Icon = icon;
        }

        public string ActionName { get; private set; }
        public string ObjectName { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public string Icon { get; private set; }
    }
}
