/*
 * Each frame, moves the assigned camera object to the player's x and y but keeps the camera's own
 * z, so the view follows the player at the same depth.
 */
using UnityEngine;

public class Camera : MonoBehaviour
{
    public GameObject camera;
    private GameObject player;
    private float x;
    private float y;
    private Vector3 toPlayer;
    void Start()
    {
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        x = player.transform.position.x;
        y = player.transform.position.y;
        toPlayer = new Vector3(x, y, camera.transform.position.z);
        camera.transform.position = toPlayer;
    }
}
