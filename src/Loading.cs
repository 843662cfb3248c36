/*
 * On start, immediately loads the scene named City in place of the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    public void Start()
    {
        SceneManager.LoadScene("City");
    }
}
