/*
 * Licensing states with explicit integer values: TRIAL 0, PRO 1, EXPIRED 2.
 */
namespace Management
{
	public enum GaltatecVersion
	{
		TRIAL = 0,
		PRO = 1,
		EXPIRED = 2
	}
}
