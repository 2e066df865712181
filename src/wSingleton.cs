/*
 * Instance returns the cached T, falling back to FindObjectOfType when nothing is cached. Awake
 * registers the first instance and destroys the game object of any later duplicate.
 */
using UnityEngine;

public class wSingleton<T> : MonoBehaviour where T: MonoBehaviour
{

	static T m_instance;
	public static T Instance
	{
		get
		{
			if(m_instance == null)
			{
				m_instance = GameObject.FindObjectOfType<T>();
			}

			return m_instance;
		}
	}

	public virtual void Awake()
	{
		
			if (m_instance == null)
			{
				m_instance = this as T;
			}
			else if (this != m_instance)
			{
				Destroy(this.gameObject);
			}
			

	}
}
