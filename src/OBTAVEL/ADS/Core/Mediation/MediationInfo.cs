namespace OBTAVEL.ADS.Core.Mediation
{
	/// <summary>
	/// Information about the ad network in use, handed to IAdProvider.Init.
	/// </summary>
	public class MediationInfo
	{
	}
}
