/*
 * The weather of a level, set on this object in the scene. When it is enabled its state becomes
 * the current one and EnvoirnmentStateChangeEvent tells listeners such as LightSwitcher.
 */
using UnityEngine;

public class Environment : MonoBehaviour {

	public enum EnvironmentStates { day, night, nightFoggy }

	public static EnvironmentStates CurrentEnvironment;
	public static event System.Action<EnvironmentStates> EnvoirnmentStateChangeEvent;

	public EnvironmentStates state;

	void OnEnable () {
		CurrentEnvironment = state;
		if (EnvoirnmentStateChangeEvent != null)
			EnvoirnmentStateChangeEvent(state);
	}
}
