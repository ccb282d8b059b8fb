/*
 * Loads the scene whose name is stored in name when load is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadscene : MonoBehaviour
{
    public string name;
    public void load()
    {
        SceneManager.LoadScene(name);
    }
}
