/*
 * Unity component that creates a KenoApp on Start and passes pause, focus and quit events on to it
 * once it exists.
 */
using UnityEngine;

public class KenoMain : MonoBehaviour
{
	KenoApp app;

	void Start()
	{
		app = new KenoApp();
		app.start();
	}

	void OnApplicationPause(bool paused)
	{
		if (app != null)
		{
			app.onApplicationPause(paused);
		}
	}

	void OnApplicationFocus(bool focused)
	{
		if (app != null)
		{
			app.onApplicationFocus(focused);
		}
	}

	void OnApplicationQuit()
	{
		if (app != null)
		{
			app.onApplicationQuit();
		}
	}
}
