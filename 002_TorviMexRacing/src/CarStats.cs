/*
 * Holds a car's engine torque, max speed and nitro as floats. CarConfig keeps one instance for
 * base values and one for upgraded values.
 */
using UnityEngine;
namespace TorviMex.Racing{

	[System.Serializable]
	public class CarStats{

		[SerializeField]
		private float engineTorque;

		[SerializeField]
		private float maxSpeed;

		[SerializeField]
		private float nitro;

		public float EngineToqrue
		{
			get
			{
				return engineTorque;
			}
			set
			{
				engineTorque = value;
			}
		}

		public float MaxSpeed
		{
			get
			{
				return maxSpeed;
			}
			set
			{
				maxSpeed = value;
			}
		}

		public float Nitro
		{
			get
			{
				return nitro;
			}
			set
			{
				nitro = value;
			}
		}
	}
	
}
