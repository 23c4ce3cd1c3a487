// Stand-ins for outside plug-ins that are not here: the Flurry ad and analytics service (its calls
// do nothing) and the namespaces that the scripts name only in using lines (one empty type each).
namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform { }
}

namespace VoxelBusters.Utility
{
    public class ShowInInspector { }
}

public enum FlurryAdPlacement { TOP }

public static class FlurryAndroid
{
    public static void onStartSession(string apiKey, bool enableTestAds, bool enableLogging) { }
    public static void displayAd(string adSpace, FlurryAdPlacement placement, long timeout) { }
}
