/*
 * Keeps one instance alive across scene loads: the first Awake claims the static slot and survives
 * loading, and any later copy destroys its whole GameObject.
 */
using UnityEngine;

/// <summary>
/// Basic singleton for MonoBehavior. Ensures that there is only one instance
/// of itself and keeps its gameobject alive when a level is loaded.
/// </summary>
public class MyUnitySingleton : MonoBehaviour {
    private static MyUnitySingleton instance = null;
	public static MyUnitySingleton Instance {
		get {
			return instance;
		}
	}

    void Awake() {
        if(instance != null && instance != this) {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

}
