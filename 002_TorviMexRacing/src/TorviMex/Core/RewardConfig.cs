/*
 * Defines a configuration that holds a single RewardType.
 */
using UnityEngine;

namespace TorviMex.Core
{
    public class RewardConfig : Config
    {
		[SerializeField]
		private RewardType rewardType;

		public RewardType RewardType
		{
			get
			{
				return rewardType;
			}
			set
			{
				rewardType = value;
			}
		}
    }
}
