using UnityEngine;

// The loading overlay shown while a scene loads. Lives in GameHome and survives into GamePlay.
public class UICanvasLoading : MonoBehaviour
{
    public static UICanvasLoading instance;

    public GameObject panelLoading;

    void Awake()
    {
        // The first instance survives scene loads; a later copy destroys its own GameObject.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
                Destroy(this.gameObject);
        }
    }

    public void StartLoading(string scene)
    {
        panelLoading.SetActive(true);
        Application.LoadLevel(scene);
    }

    // Called by UIGamePlay.Start once the new scene is up.
    public void EndLoading()
    {
        panelLoading.SetActive(false);
    }
}
