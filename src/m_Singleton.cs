/*
 * Base of the persistent managers under SingletonObject. Each sets IsLoadOver once it has loaded.
 */
using UnityEngine;
public class m_Singleton : MonoBehaviour {
	public bool IsLoadOver;
}
