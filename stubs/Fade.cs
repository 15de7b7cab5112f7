// Replacement for the Fade asset's Initiate: raises the colour's alpha from 0 to 1 over the given
// seconds of EngineHost frames, then loads the scene. Nothing is drawn.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Initiate
{
    public static void Fade(string scene, Color col, float seconds)
    {
        Fader fader = new GameObject("Fader").AddComponent<Fader>();
        fader.scene = scene;
        fader.color = col;
        fader.color.a = 0;
        fader.seconds = seconds;
    }
}

class Fader : MonoBehaviour
{
    internal string scene;
    internal Color color;
    internal float seconds;

    void Update()
    {
        color.a += Time.deltaTime / seconds;
        if (color.a >= 1)
        {
            SceneManager.LoadScene(scene);
            Destroy(gameObject);
        }
    }
}
