/*
 * Loads the scene named by nextScene when the object named Player enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ToNext : MonoBehaviour
{
    public string nextScene;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "Player")
        {
            SceneManager.LoadScene(nextScene);
        }
    }
}
