using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    /// <summary>
    /// Static flag; this class only declares it.
    /// </summary>
    public static bool restartOption = false;

    // Update is called once per frame
    void Update()
    {
    }
}
