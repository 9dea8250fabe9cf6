/*
 * Moves the enemy sideways toward the x of the object named Next, at its starting height and
 * depth, and ends the run when the player touches it.
 */
using UnityEngine;
using UnityEngine.UI;
public class Enemy : MonoBehaviour
{
    private Transform enemy;
    private Vector3 end;
    public float speed;
    public GameObject script;
    private Text text;
    private SpriteRenderer playerSprite;
    // Start is called before the first frame update
    void Start()
    {
        enemy = transform;
        end.y = transform.position.y;
        end.z = transform.position.z;
        end.x = GameObject.Find("Next").transform.position.x;
        text = GameObject.Find("Text").GetComponent<Text>();
        playerSprite = GameObject.Find("Player").GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // speed is a step per frame and is not scaled by time, so the pace depends on frame rate;
        // movement stops once the enemy reaches end.
        transform.position=Vector3.MoveTowards(transform.position, end, speed);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name=="Player")
        {
            playerSprite.enabled = false;
            // other is the player's Collider2D, so only that collider component is removed; the
            // GameObject stays, with its sprite hidden above.
            Object.Destroy(other);
            text.text = "<color=red>按~(`)重新开始</color>";
        }
    }
}
