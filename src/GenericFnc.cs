using UnityEngine;

/// <summary>
/// Holds button actions to quit the application or open a link.
/// </summary>
public class GenericFncs : MonoBehaviour
{
	public GenericFncs()
	{
           //The constructor body is empty
	}

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
    public void ExitAppFnc()
    {
    	Application.Quit();
    }

    public void OpenUrl(string Url)
    {
    	Application.OpenURL(Url);
    }
}

/// <summary>
/// Same button actions as GenericFncs under a different name, so either can be attached to a
/// button.
/// </summary>
public class ExitApp : MonoBehaviour
{
	public ExitApp ()
	{
           //The constructor body is empty
	}

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
    public void ExitAppFnc()
    {
    	Application.Quit();
    }

    public void OpenUrl(string Url)
    {
    	Application.OpenURL(Url);
    }
}
