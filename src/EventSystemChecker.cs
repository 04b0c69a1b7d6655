/*
 * Makes sure the scene has an EventSystem. On Awake, if none exists, it creates one with a
 * StandaloneInputModule forced active so UI input works.
 */
using UnityEngine;

public class EventSystemChecker : MonoBehaviour
{

	// Use this for initialization
	void Awake ()
	{
	    if (!FindObjectOfType<UnityEngine.EventSystems.EventSystem>())
	    {
	        GameObject eventSystem = new GameObject("EventSystem");
	        eventSystem.AddComponent<UnityEngine.EventSystems.EventSystem>();
	        var standaloneInputModule = eventSystem.AddComponent<UnityEngine.EventSystems.StandaloneInputModule>();
	        standaloneInputModule.forceModuleActive = true;
	    }
	}

}
