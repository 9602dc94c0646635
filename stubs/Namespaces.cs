// Stand-in for namespaces that the scripts import with `using` but take nothing from: the push SDK's
// JSON helper, the story-telling tool kit and the engine's social platforms. Each holds one empty
// placeholder type so that the namespace exists and the `using` compiles.

namespace OneSignalPush.MiniJSON
{
	/// <summary>Namespace placeholder: nothing in it is used.</summary>
	public static class MiniJsonPlaceholder
	{
	}
}

namespace Fungus
{
	/// <summary>Namespace placeholder: nothing in it is used.</summary>
	public static class FungusPlaceholder
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Namespace placeholder: nothing in it is used.</summary>
	public static class SocialPlatformsPlaceholder
	{
	}
}
