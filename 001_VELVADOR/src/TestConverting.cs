/*
 * Stores the current top speed as a fraction of the maximum when the component starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestConverting : MonoBehaviour
{
    public float ConvertedValue;

    public float MaxTopSpeed = 400f;
    public float CurrentTopSpeed = 180f;

	// Use this for initialization
	void Start ()
    {
        // Defaults give 180 / 400 = 0.45; a zero maximum yields infinity rather than an error.
        ConvertedValue = CurrentTopSpeed / MaxTopSpeed;
	}
}
