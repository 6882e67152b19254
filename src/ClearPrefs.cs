using UnityEngine;

public class ClearPrefs : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void clearPrefs()
    {
        // Deletes every saved PlayerPrefs key, not only ones this scene wrote.
        PlayerPrefs.DeleteAll();
    }
}
