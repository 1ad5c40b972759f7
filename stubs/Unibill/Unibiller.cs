// Stands in for the Unibill billing plug-in: billing is not rebuilt here. No store is reached, so
// every purchase is answered unpaid, unless a test's own call says otherwise.
using UnityEngine;

namespace Unibill
{
    /// <summary>
    /// Starts purchases; the scene's UnibillerManager answers them on a later frame.
    /// </summary>
    public static class Unibiller
    {
        /// <summary>
        /// Only the tests set this, to have purchases answered paid.
        /// </summary>
        internal static bool answerPaid;

        /// <summary>
        /// Starts buying the item; the answer comes through UnibillerManager.OnReceivePurchaseState.
        /// </summary>
        public static void initiatePurchase(string id, string payload)
        {
            Debug.Log("Unibill: purchase of " + id + " started; no store here, so it stays unpaid");
            Object.FindObjectOfType<UnibillerManager>().pending.Add(id);
        }
    }
}
