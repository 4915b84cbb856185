/*
 * Holds the BackgroundSceneData that setActiveScene assigns, so camera moves can read the scene's
 * slot positions.
 */
using UnityEngine;
using UnityEngine.UI; 

public class BackgroundSceneScript : MonoBehaviour
{
    BackgroundSceneData data;
    
    public void setData(BackgroundSceneData d)
    {
        data = d;
    }

    public BackgroundSceneData getData()
    {
        return data;
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
