// Stand-in for the social SDK's engine plug-in (namespace Facebook.Unity): FB.Init reports that it
// was asked and calls its completion callback back at once. No network, no login.
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isGameShown);

	public static class FB
	{
		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
		{
			Engine.Report("FB.Init");
			if (onInitComplete != null)
			{
				onInitComplete();
			}
		}
	}
}
