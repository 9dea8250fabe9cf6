/*
 * Reloads SampleScene when the restart button is pressed, and disables the assigned PlayerCtrl if
 * one is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour
{
    public PlayerCtrl script;
    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("重新开始"))
        {
            SceneManager.LoadScene("SampleScene");
            if(script!=null)
            {
                script.enabled = false;
            }
        }
    }
}
