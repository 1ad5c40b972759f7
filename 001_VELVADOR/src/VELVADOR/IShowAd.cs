using UnityEngine;

namespace VELVADOR
{
    public interface IShowAd
    {
        /// <summary>
        /// These are System.Action, not the Action delegate in TorviMex.UI.Test.
        /// </summary>
        event System.Action OnFailCallBack;
        event System.Action OnCloseCallBack;

        void Show();
    }
}
