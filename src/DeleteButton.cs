using UnityEngine;

public class DeleteButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void DeleteThis()
    {
        // Destroys the parent, so this button's siblings go with it.
        GameObject.Destroy(transform.parent.gameObject);
    }
}
