using UnityEngine;

/// <summary>
/// An example of FadePlane usage
/// </summary>
public class DemoScript : MonoBehaviour
{
	/// <summary>
	/// scene name!
	/// </summary>
	public string scene;

	/// <summary>
	/// Next scene fading color
	/// </summary>
	public Color loadToColor = Color.white;

	void OnGUI()
	{
		if (GUI.Button(new Rect(0, 0, 100, 30), "Start"))
		{
            // Loads the scene in the field, fading through loadToColor over 0.5 seconds.
            Initiate.Fade(scene, loadToColor, 0.5f);
		}
	}
}
