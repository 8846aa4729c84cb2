/*
 * The persistent root that holds the managers, kept across scene loads. IsLoadOver is true once
 * every m_Singleton under it has loaded.
 */
using UnityEngine;
public class SingletonObject : MonoBehaviour {
	void Awake(){
		DontDestroyOnLoad (gameObject);
	}

	public bool IsLoadOver(){
		m_Singleton[] _Singleton_Arr = GetComponentsInChildren<m_Singleton> ();
		for (int i = 0; i < _Singleton_Arr.Length; i++) {
			if (!_Singleton_Arr [i].IsLoadOver) {
				return false;
			}
		}
		return true;
	}
}
