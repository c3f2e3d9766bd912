// Placeholders for outside plug-ins whose namespaces the scripts name (DOTween, Unity's profiler,
// InMobi's API): one type each, so that the using lines and interfaces resolve. None is called.
namespace DG.Tweening
{
	public static class DOTween
	{
	}
}

namespace UnityEngine.Profiling
{
	public static class Profiler
	{
	}
}

namespace InMobiAds.Api
{
	public class AdLoadFailedEventArgs : System.EventArgs
	{
	}

	public class AdInteractionEventArgs : System.EventArgs
	{
	}

	public class AdRewardActionCompletedEventArgs : System.EventArgs
	{
	}
}
