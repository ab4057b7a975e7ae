// Test-only hook of the Unity IAP stand-in (UnityEngine.Purchasing). It exists only for the tests: nothing in the
// stand-ins, the host or the game calls ApproveNextPurchase, and no setting or flag turns it on. Not Unity's code.
using StandIns;

namespace UnityEngine.Purchasing
{
	public static class StoreTestHooks
	{
		static int approvedWorld;

		// The next InitiatePurchase (in this run, until EngineHost.Reset) is paid and goes to ProcessPurchase.
		public static void ApproveNextPurchase()
		{
			approvedWorld = ServiceLoop.World;
		}

		internal static bool TakeApproval()
		{
			bool approved = approvedWorld != 0 && approvedWorld == ServiceLoop.World;
			approvedWorld = 0;
			return approved;
		}
	}
}
