// Stands in for the Unibill billing plug-in's scene manager: billing is not rebuilt here. No store
// is reached, so every purchase is answered unpaid, unless a test's own call says otherwise.
using System.Collections.Generic;
using UnityEngine;

namespace Unibill
{
    /// <summary>
    /// Reports the answers to purchases, on a frame after the purchase was started.
    /// </summary>
    public class UnibillerManager : MonoBehaviour
    {
        public delegate void PurchaseState(bool success, string id);

        /// <summary>
        /// Raised with whether the purchase was paid and its ID.
        /// </summary>
        public event PurchaseState OnReceivePurchaseState;

        internal readonly List<string> pending = new List<string>();

        void Update()
        {
            string[] answered = pending.ToArray();
            pending.Clear();
            foreach (string id in answered)
            {
                if (OnReceivePurchaseState != null)
                {
                    OnReceivePurchaseState(Unibiller.answerPaid, id);
                }
            }
        }
    }
}
