using UnityEngine;

/// <summary>
/// A component that the scene holds once: Instance is the last one made.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T> {
	protected Transform		m_Transform;

	public static T Instance { get; private set; }

	protected virtual void Awake() {
		Instance = (T)this;
	}
}
