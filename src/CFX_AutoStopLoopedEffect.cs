using UnityEngine;

// Automatically stops looped particle effects after "effectDuration".
// Also disables CFX_Demo_Translate (if attached).
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour {
	public float effectDuration = 2.5f;
	private float timer;
	
	void OnEnable () {
		timer = effectDuration;
	}
	
	void Update () {
		if (timer > 0) {
			timer -= Time.deltaTime;
			if (timer <= 0) {
				GetComponent<ParticleSystem>().Stop(true);
				// Disable translate
				CFX_Demo_Translate translate = gameObject.GetComponent<CFX_Demo_Translate>();
				if (translate != null) translate.enabled = false;
			}
		}
	}
}
