/*
 * Drives a 2D rigidbody from mouse gestures: holding the left button applies the named horizontal
 * axis to velocity, and releasing it after an upward drag jumps if a Ground-tagged collider has
 * been touched since the last release.
 */
using UnityEngine;
public class PlayerCtrl : MonoBehaviour
{
    public int speed = 1;
    public int jump = 1;
    public int maxSpeed = 10;
    private Rigidbody2D body;
    public Vector2 vec;
    public float mouseTimer;
    private Vector2 startPoint;
    private Vector2 endPoint;
    private Vector2 goingUp;
    public bool canJump = false;
    void Awake()
    {
        body = GetComponent<Rigidbody2D>();
    }
    // Update is called once per frame
    void Update()
    {
        Move();
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            canJump = true;
        }
    }
    private void Move()
    {
        if (Input.GetMouseButtonDown(0))
        {
            startPoint = Input.mousePosition;
            mouseTimer = Time.unscaledTime;
        }
        if (Input.GetMouseButton(0))
        {
            vec = body.velocity;
            // Steering only acts during the first second after the press; axis input against the
            // current motion first zeroes x, so vec.x 3 with axis -1 and speed 1 becomes -1.
            if ((Time.unscaledTime - mouseTimer) <= 1)
            {
                if ((Input.GetAxis("水平移动") * vec.x) < 0)
                {
                    vec.x = 0;
                }
                vec.x = vec.x + Input.GetAxis("水平移动") * speed;
            }
            if (body.velocity.x >= maxSpeed)
            {
                vec.x = maxSpeed;
            }
            if (body.velocity.x <= -maxSpeed)
            {
                vec.x = -maxSpeed;
            }
            body.velocity = vec;
        }
        if ((Input.GetMouseButtonUp(0)) && (canJump == true))
        {
            vec = body.velocity;
            endPoint = Input.mousePosition;
            goingUp = endPoint - startPoint;
            // goingUp is in screen pixels: a drag of (-50, 30) jumps and (100, 40) does not;
            // canJump is cleared on every release, whether or not a jump happens.
            if (goingUp.y > goingUp.x && goingUp.y > 0)
            {
                vec.y = jump;
            }
            body.velocity = vec;
            canJump = false;
        }
    }
}
